/*
 * Builds a plain-text diagnostics report from a snapshot and cleans the last failure message
 * before it is shown. Build lays out one field per line, with fallbacks for missing values, and
 * gets the failure text from SanitizeLastFailure. SanitizeLastFailure runs a fixed chain of regex
 * replacements, where each pass sees the output of the one before it. Every regex shares a 250 ms
 * match timeout. A timeout throws RegexMatchTimeoutException, which nothing here catches.
 */
using System.Text.RegularExpressions;

namespace Rensalor.Windows.Core;

public static class WindowsDiagnosticReport
{
    /// <summary>
    /// Applies to every pattern below, so a pathological input fails fast with an exception instead
    /// of stalling report generation.
    /// </summary>
    private static readonly TimeSpan MatchTimeout = TimeSpan.FromMilliseconds(250);
    /// <summary>
    /// A match on any alternative (an HTTP 401 status, "unauthorized", a refresh token mention)
    /// drops the whole failure rather than redacting part of it.
    /// </summary>
    private static readonly Regex SuppressedFailureRegex = new(
        @"(?:\bhttp(?:/\d(?:\.\d)?)?(?:\s+status)?\s*[:=]?\s*401\b" +
        @"|[\""']?\bstatus(?:\s+code)?\b[\""']?\s*[:=]\s*401\b" +
        @"|\b401\s+unauthorized\b" +
        @"|\bunauthorized\b" +
        @"|\brefresh[\s_-]*token\b)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex WhitespaceRegex = new(
        @"\s+",
        RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex BearerRegex = new(
        @"\bbearer\s+[^\s,;]+",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    /// <summary>
    /// Consumes the scheme and everything after it to the end of the string, keeping only the
    /// "authorization:" prefix.
    /// </summary>
    private static readonly Regex AuthorizationCredentialRegex = new(
        @"(?<prefix>[\""']?\bauthorization\b[\""']?\s*[:=]\s*)(?:basic|digest|bearer)\s+.+$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    /// <summary>
    /// Replaces a content field's value through to the end of the string; newlines are already
    /// collapsed by then, so this swallows the rest of the message.
    /// </summary>
    private static readonly Regex ContentFieldRegex = new(
        @"(?<prefix>[\""']?(?:transcript(?:[-_ ]?(?:text|content))?|audio(?:[-_ ]?(?:data|content|base64))?|dictionary(?:[-_ ]?(?:words|context))?|(?:system[-_ ]?)?prompt|(?:owner|account|user|device)[-_ ]?id)[\""']?\s*[:=]\s*).+$",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex PrivateKeyRegex = new(
        @"-----BEGIN\s+(?:[A-Z0-9]+\s+)?PRIVATE\s+KEY-----.*?(?:-----END\s+(?:[A-Z0-9]+\s+)?PRIVATE\s+KEY-----|$)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex QuotedSecretRegex = new(
        @"(?<prefix>[\""']?(?:api[-_ ]?key|access[-_ ]?token|authorization|auth[-_ ]?token|token|client[-_ ]?secret|private[-_ ]?key|password|passwd|pwd|secret)[\""']?\s*[:=]\s*)(?<quote>[\""'])(?<value>[^\""']*)(?:\k<quote>)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    /// <summary>
    /// The negative lookahead skips values that earlier passes already turned into "[redacted...]"
    /// markers, so they are not rewritten.
    /// </summary>
    private static readonly Regex UnquotedSecretRegex = new(
        @"(?<prefix>\b(?:api[-_ ]?key|access[-_ ]?token|authorization|auth[-_ ]?token|token|client[-_ ]?secret|private[-_ ]?key|password|passwd|pwd|secret)\b\s*[:=]\s*)(?<value>(?!\[redacted)[^\s\""',;&}\]]+)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex EmailRegex = new(
        @"\b[A-Z0-9._%+\-]+@[A-Z0-9.\-]+\.[A-Z]{2,}\b",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    private static readonly Regex UserProfilePathRegex = new(
        @"(?:\b[A-Z]:)?[\\/]+(?:Users|Documents and Settings)[\\/]+[^\\/]+",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);
    /// <summary>
    /// Forty or more characters between matching quotes are treated as sensitive, whatever key
    /// precedes them.
    /// </summary>
    private static readonly Regex LongQuotedValueRegex = new(
        @"(?<quote>[\""'])(?<value>(?:(?!\k<quote>).){40,})(?:\k<quote>)",
        RegexOptions.CultureInvariant,
        MatchTimeout);
    /// <summary>
    /// The lookarounds require the 40+ character run to stand alone, so a long token inside a
    /// larger identifier-like run is not split.
    /// </summary>
    private static readonly Regex LongBase64Regex = new(
        @"(?<![A-Z0-9+/_-])[A-Z0-9+/_-]{40,}={0,2}(?![A-Z0-9+/_=-])",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant,
        MatchTimeout);

    public const int MaximumFailureLength = 180;

    /// <summary>
    /// Joins the lines with "\n". Negative chunk counts are clamped to 0, a null backend prints
    /// "None", and a blank latency summary gets a placeholder.
    /// </summary>
    public static string Build(WindowsDiagnosticSnapshot snapshot)
    {
        ArgumentNullException.ThrowIfNull(snapshot);

        var sanitizedLastFailure = SanitizeLastFailure(snapshot.RawLastFailure) ?? "None";
        var latency = string.IsNullOrWhiteSpace(snapshot.LatencySummary)
            ? "No latency samples yet"
            : snapshot.LatencySummary;
        var input = WindowsDiagnosticInput.FormatForReport(snapshot.DefaultInput, "No default input", "Unknown input");
        return string.Join(
            "\n",
            "Rensalor Diagnostics",
            $"Version: {snapshot.AppVersion}",
            $"Build: {snapshot.AppBuild}",
            $"Windows: {snapshot.OperatingSystem}",
            $"Channel: {snapshot.Channel}",
            FormatAiProvider(snapshot.AiProvider),
            $"Backend: {snapshot.Backend?.AbsoluteUri ?? "None"}",
            $"Pending encrypted chunks: {Math.Max(0, snapshot.PendingEncryptedChunks)}",
            $"Failed encrypted chunks: {Math.Max(0, snapshot.FailedEncryptedChunks)}",
            $"Latency: {latency}",
            $"Input: {input}",
            $"Last failure: {sanitizedLastFailure}");
    }

    /// <summary>
    /// Any stored value that WindowsAiProviders.Parse does not map to OpenAi is shown as Mistral;
    /// voice output is always reported as Mistral.
    /// </summary>
    public static string FormatAiProvider(string persistedValue)
    {
        var provider = WindowsAiProviders.Parse(persistedValue) == WindowsAiProviderKind.OpenAi
            ? "OpenAI"
            : "Mistral";
        return $"AI provider: {provider} (transcription/writing; voice output: Mistral)";
    }

    /// <summary>
    /// Runs only the email and user-profile passes, email first. For example,
    /// "C:\Users\someone\log.txt" becomes "[user profile]\log.txt", because the path pattern
    /// consumes the drive, the Users folder and one segment.
    /// </summary>
    internal static string RedactEmailAndUserProfile(string value)
    {
        ArgumentNullException.ThrowIfNull(value);

        var emailRedacted = EmailRegex.Replace(value, "[redacted email]");
        return UserProfilePathRegex.Replace(emailRedacted, "[user profile]");
    }

    /// <summary>
    /// Returns null for blank input or for suppressed authentication failures, which makes Build
    /// print "None".
    /// </summary>
    public static string? SanitizeLastFailure(string? rawFailure)
    {
        if (string.IsNullOrWhiteSpace(rawFailure))
        {
            return null;
        }

        // Collapsing newlines into single spaces first lets the "$"-anchored patterns and the
        // private-key pattern treat the whole message as one line.
        var sanitized = WhitespaceRegex.Replace(rawFailure, " ").Trim();
        // Runs on the whitespace-normalized text but before any redaction, so suppression depends
        // on the raw wording.
        if (SuppressedFailureRegex.IsMatch(sanitized))
        {
            return null;
        }

        sanitized = UserProfilePathRegex.Replace(sanitized, "[user profile]");
        // Runs before BearerRegex so that a full "Authorization: Bearer x" header loses its scheme
        // too, not only the token.
        sanitized = AuthorizationCredentialRegex.Replace(sanitized, match => $"{match.Groups["prefix"].Value}[redacted]");
        sanitized = BearerRegex.Replace(sanitized, "Bearer [redacted]");
        sanitized = ContentFieldRegex.Replace(sanitized, match => $"{match.Groups["prefix"].Value}[redacted content]");
        sanitized = PrivateKeyRegex.Replace(sanitized, "[redacted private key]");
        sanitized = QuotedSecretRegex.Replace(
            sanitized,
            match => $"{match.Groups["prefix"].Value}{match.Groups["quote"].Value}[redacted]{match.Groups["quote"].Value}");
        sanitized = UnquotedSecretRegex.Replace(sanitized, match => $"{match.Groups["prefix"].Value}[redacted]");
        sanitized = EmailRegex.Replace(sanitized, "[redacted email]");
        sanitized = LongQuotedValueRegex.Replace(
            sanitized,
            match => $"{match.Groups["quote"].Value}[redacted quoted value]{match.Groups["quote"].Value}");
        sanitized = LongBase64Regex.Replace(sanitized, "[redacted base64]");
        // Replacements can leave extra or edge spaces, so the text is normalized again, which lets
        // the length limit count the final text.
        sanitized = WhitespaceRegex.Replace(sanitized, " ").Trim();
        if (sanitized.Length <= MaximumFailureLength)
        {
            return sanitized;
        }

        // Keeps 177 characters and appends "..." for exactly 180. For example, a 200-character
        // result is cut to 177 characters plus "...".
        return sanitized[..(MaximumFailureLength - 3)] + "...";
    }
}
