using System.Text.RegularExpressions;

namespace Rensalor.Windows.Core;

/// <summary>
/// Replaces personal data in the text fields of one cloud request with placeholders such as
/// "[EMAIL_1]". Within one session the same value always gets the same placeholder, so the fields
/// of a request stay consistent with each other; a new request takes a new session.
/// </summary>
public sealed class WindowsPiiAnonymizationSession
{
    private static readonly TimeSpan MatchTimeout = TimeSpan.FromSeconds(1);

    /// <summary>
    /// Checked in this order, so a URL or e-mail address is taken whole before its digits could
    /// look like a phone number.
    /// </summary>
    private static readonly (WindowsPiiKind Kind, Regex Pattern)[] Detectors =
    [
        (WindowsPiiKind.Url, Create(@"\b(?i:https?://|www\.)[^\s<>""]+[^\s<>"".,;:!?)\]]")),
        (WindowsPiiKind.Email, Create(@"\b[\w.%+-]+@[\w-]+(?:\.[\w-]+)*\.[A-Za-z]{2,}\b")),
        (WindowsPiiKind.Iban, Create(@"\b[A-Z]{2}\d{2}(?: ?[A-Z0-9]{4}){2,7}(?: ?[A-Z0-9]{1,3})?\b")),
        (WindowsPiiKind.CreditCard, Create(@"\b\d{4}(?:[ -]?\d{4}){2}[ -]?\d{1,7}\b")),
        (WindowsPiiKind.Id, Create(@"\b(?:\d{3}-\d{2}-\d{4}|[A-Z]{1,2}\d{6,9})\b")),
        // A reference follows a whole keyword and holds at least one digit.
        (WindowsPiiKind.Reference, Create(
            @"(?<=\b(?i:ref(?:erence)?|invoice|order|ticket|case|booking)\b\s*(?i:no\.?|number|#)?\s*[:#]?\s*)(?=[A-Z-]*\d)[A-Z0-9][A-Z0-9-]{3,}\b")),
        // Grouped or international numbers only, so plain counts and dates are left alone.
        (WindowsPiiKind.Phone, Create(
            @"(?<![\w+])(?!\d{4}([-./])\d\d?\1\d\d?\b|\d\d?([-./])\d\d?\2\d{4}\b)(?=[+(]|\d+[\s.-]\(?\d)\+?\(?\d(?:\)?[\s.-]?\(?\d){6,14}\b")),
        (WindowsPiiKind.Address, Create(
            @"\b\d{1,5}\s+(?:[A-Z][\w'-]*\s+){1,3}(?:(?:Street|Avenue|Road|Boulevard|Lane|Drive|Way|Court|Place|Square)\b|(?:St|Ave|Rd|Blvd|Ln|Dr|Ct|Pl|Sq)\b\.?)")),
    ];

    private readonly Dictionary<(WindowsPiiKind Kind, string Value), string> _placeholders = [];
    private readonly Dictionary<WindowsPiiKind, int> _counts = [];

    public string Anonymize(string text)
    {
        ArgumentNullException.ThrowIfNull(text);
        foreach (var (kind, pattern) in Detectors)
        {
            text = pattern.Replace(text, match => PlaceholderFor(kind, match.Value));
        }

        return text;
    }

    public IReadOnlyList<string> Anonymize(IReadOnlyList<string> texts)
    {
        ArgumentNullException.ThrowIfNull(texts);
        return texts.Select(Anonymize).ToArray();
    }

    private string PlaceholderFor(WindowsPiiKind kind, string value)
    {
        // A card number, IBAN or phone number is the same value however it is grouped.
        var key = kind is WindowsPiiKind.Url or WindowsPiiKind.Email or WindowsPiiKind.Address
            ? value.ToLowerInvariant()
            : Regex.Replace(value, @"[\s().-]", string.Empty).ToUpperInvariant();
        if (!_placeholders.TryGetValue((kind, key), out var placeholder))
        {
            var number = _counts.GetValueOrDefault(kind) + 1;
            _counts[kind] = number;
            placeholder = $"[{ToLabel(kind)}_{number}]";
            _placeholders[(kind, key)] = placeholder;
        }

        return placeholder;
    }

    private static string ToLabel(WindowsPiiKind kind) => kind switch
    {
        WindowsPiiKind.CreditCard => "CARD",
        _ => kind.ToString().ToUpperInvariant()
    };

    private static Regex Create(string pattern) =>
        new(pattern, RegexOptions.CultureInvariant, MatchTimeout);
}
