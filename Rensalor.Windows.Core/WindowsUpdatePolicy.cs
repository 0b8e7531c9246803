/*
 * Normalizes the persisted update-channel setting when JSON is read or written. It also validates
 * the updater's feed URLs and signing key into an immutable WindowsUpdateConfiguration, which only
 * TryCreate can construct.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Rensalor.Windows.Core;

public sealed class WindowsUpdateChannelJsonConverter : JsonConverter<string>
{
    /// <summary>
    /// Set so that a JSON null reaches Read and becomes stable instead of a null string.
    /// </summary>
    public override bool HandleNull => true;

    /// <summary>
    /// String tokens are normalized through Parse and ToPersistedValue; any other token, such as
    /// null, a number or a boolean, becomes stable.
    /// </summary>
    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
        {
            return WindowsUpdatePolicy.ToPersistedValue(WindowsUpdatePolicy.Parse(reader.GetString()));
        }

        if (reader.TokenType is JsonTokenType.StartObject or JsonTokenType.StartArray)
        {
            // Skip moves the reader past the whole object or array, so reading of the surrounding
            // JSON resumes at the next token.
            reader.Skip();
        }

        return "stable";
    }

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(WindowsUpdatePolicy.ToPersistedValue(WindowsUpdatePolicy.Parse(value)));
    }
}

public sealed class WindowsUpdateConfiguration
{
    private WindowsUpdateConfiguration(Uri stableFeedUrl, Uri betaFeedUrl, string edDsaPublicKey)
    {
        StableFeedUrl = stableFeedUrl;
        BetaFeedUrl = betaFeedUrl;
        EdDsaPublicKey = edDsaPublicKey;
    }

    public Uri StableFeedUrl { get; }

    public Uri BetaFeedUrl { get; }

    public string EdDsaPublicKey { get; }

    /// <summary>
    /// Fails unless both feeds are absolute https URLs with a host, they differ when compared
    /// case-insensitively, and the key decodes to exactly 32 bytes. The out value stays null on
    /// failure.
    /// </summary>
    public static bool TryCreate(
        string? stableFeedUrl,
        string? betaFeedUrl,
        string? edDsaPublicKey,
        out WindowsUpdateConfiguration? configuration)
    {
        configuration = null;

        if (!TryHttpsUrl(stableFeedUrl, out Uri? stable)
            || !TryHttpsUrl(betaFeedUrl, out Uri? beta)
            || !TryEd25519PublicKey(edDsaPublicKey, out string key))
        {
            return false;
        }

        if (string.Equals(stable!.AbsoluteUri, beta!.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        configuration = new WindowsUpdateConfiguration(stable, beta, key);
        return true;
    }

    private static bool TryHttpsUrl(string? value, out Uri? url)
    {
        url = null;
        if (string.IsNullOrWhiteSpace(value) ||
            !Uri.TryCreate(value.Trim(), UriKind.Absolute, out Uri? candidate) ||
            !string.Equals(candidate.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) ||
            string.IsNullOrWhiteSpace(candidate.Host))
        {
            return false;
        }

        url = candidate;
        return true;
    }

    private static bool TryEd25519PublicKey(string? value, out string key)
    {
        key = string.Empty;
        if (string.IsNullOrWhiteSpace(value)) return false;

        string normalized = value.Trim();
        // The buffer is larger than a key needs, so inputs of up to 64 bytes still decode and are
        // rejected by the count check, while longer ones fail to decode. Example: 32 bytes take 44
        // base64 characters ending in one padding character. The key is kept as the trimmed text,
        // not as bytes.
        Span<byte> decoded = stackalloc byte[64];
        if (!Convert.TryFromBase64String(normalized, decoded, out int byteCount) || byteCount != 32)
        {
            return false;
        }

        key = normalized;
        return true;
    }
}
