/*
 * Supplies six built-in sample actions, each with a fixed id, name, instruction text and emoji,
 * plus a way to copy one under a fresh id.
 */
namespace Rensalor.Windows.Core;

/// <summary>Mac <c>CustomActionExamples</c>.</summary>
public static class WindowsCustomActionExamples
{
    /// <summary>Create a new stable identity without changing the display template.</summary>
    public static WindowsPersonalizationAction CopyWithNewId(WindowsPersonalizationAction example)
    {
        ArgumentNullException.ThrowIfNull(example);
        // Only Id changes. Guid format "N" gives 32 hex digits without hyphens, so each copy of
        // the same sample gets a distinct id while its name, prompt and emoji stay as listed.
        return example with { Id = Guid.NewGuid().ToString("N") };
    }

    /// <summary>
    /// Built once on first use of the type, and the fixed "example-" ids are shared by every
    /// caller. A caller that needs its own entry passes the sample through CopyWithNewId.
    /// </summary>
    public static IReadOnlyList<WindowsPersonalizationAction> All { get; } =
    [
        new WindowsPersonalizationAction(
            "example-make-email",
            "Make Email",
            "Rewrite this text as a professional email. Add an appropriate greeting and sign-off.",
            "📧"),
        new WindowsPersonalizationAction(
            "example-action-items",
            "Action Items",
            "Extract all action items, tasks, and to-dos from this text. Output as a bullet list.",
            "✅"),
        new WindowsPersonalizationAction(
            "example-simplify",
            "Simplify",
            "Rewrite this text in simpler language. Use short sentences. Aim for a 5th-grade reading level.",
            "💡"),
        new WindowsPersonalizationAction(
            "example-fix-grammar",
            "Fix Grammar",
            "Fix all grammar, spelling, and punctuation errors. Keep the original tone and meaning.",
            "📝"),
        new WindowsPersonalizationAction(
            "example-bullet-points",
            "Bullet Points",
            "Convert this text into concise bullet points. Group related ideas together.",
            "📋"),
        new WindowsPersonalizationAction(
            "example-expand",
            "Expand",
            "Expand this text with more detail and explanation. Keep the same tone and style.",
            "💬"),
    ];
}
