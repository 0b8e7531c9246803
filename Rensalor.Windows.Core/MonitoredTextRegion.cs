using System;

namespace Rensalor.Windows.Core;

// Re-bases on the visible text around the last pasted occurrence so BOTH baseline
// word counting AND correction learning ignore clipboard-history text; TryCreate
// returns null when the paste no longer appears in the field, so callers fall back
// to the whole field. Value-equality readonly struct — prefix/suffix compare by
// value via string equality, matching Swift `==`.
public readonly struct MonitoredTextRegion : IEquatable<MonitoredTextRegion>
{
    private readonly string _prefix;
    private readonly string _suffix;

    private MonitoredTextRegion(string prefix, string suffix) =>
        (_prefix, _suffix) = (prefix, suffix);

    public static MonitoredTextRegion? TryCreate(string pastedText, string fullText)
    {
        // The last occurrence is used because the newest paste is taken to be the final copy. For
        // example, pasting "hi" into "hi there " gives the prefix "hi there " and an empty suffix.
        var start = fullText.LastIndexOf(pastedText, StringComparison.Ordinal);
        if (start < 0) return null;
        return new MonitoredTextRegion(
            fullText[..start],
            fullText[(start + pastedText.Length)..]);
    }

    public string? InsertedText(string fullText)
    {
        // An emptied field counts as the user deleting the insertion, so it returns empty rather
        // than null.
        if (fullText.Length == 0) return string.Empty;
        if (!fullText.StartsWith(_prefix, StringComparison.Ordinal) ||
            !fullText.EndsWith(_suffix, StringComparison.Ordinal) ||
            _prefix.Length + _suffix.Length > fullText.Length)
        {
            return null;
        }

        var length = fullText.Length - _prefix.Length - _suffix.Length;
        return length >= 0 ? fullText.Substring(_prefix.Length, length) : null;
    }

    public bool Equals(MonitoredTextRegion other) =>
        _prefix == other._prefix && _suffix == other._suffix;

    public override bool Equals(object? obj) => obj is MonitoredTextRegion other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(_prefix, _suffix);

    public static bool operator ==(MonitoredTextRegion left, MonitoredTextRegion right) => left.Equals(right);

    public static bool operator !=(MonitoredTextRegion left, MonitoredTextRegion right) => !left.Equals(right);
}
