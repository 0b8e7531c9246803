namespace Rensalor.Windows.Core;

/// <summary>
/// A word diff between the original and the corrected text. IsTruncated marks a diff that was
/// too large to compute and holds the corrected text as one Equal span.
/// </summary>
public sealed record SpellCheckDiff(
    IReadOnlyList<SpellCheckDiffSpan> Spans,
    bool IsTruncated,
    bool HasChanges);

/// <summary>
/// One run of the diff; Removed and Added spans may carry the model's explanation.
/// </summary>
public sealed record SpellCheckDiffSpan(
    SpellCheckDiffSpanKind Kind,
    string Text,
    string? Explanation = null);
