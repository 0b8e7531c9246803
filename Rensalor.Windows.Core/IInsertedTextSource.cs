namespace Rensalor.Windows.Core;

/// <summary>
/// Source of truth for what's actually in the focused editable control. Returns
/// null when no writable source is available so the caller can fall back
/// to its own recording — that keeps regular Chrome/Notion textboxes working unchanged.
/// </summary>
public interface IInsertedTextSource
{
    /// <summary>Captures the post-insertion full text for later comparison reads.
    /// May return a value-pattern enumeration/call failure sentinel when neither
    /// writable value nor absence of that pattern could be established. Do not
    /// treat failure as empty text.</summary>
    string? TryCaptureFullText();
    /// <summary>
    /// Like the capture call, this returns null when no writable source is available, and callers
    /// then fall back to their own record.
    /// </summary>
    string? TryReadFullText();
}
