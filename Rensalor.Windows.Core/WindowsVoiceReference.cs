namespace Rensalor.Windows.Core;

/// <summary>
/// Immutable value proving which settings owner's exact rolling WAV bytes were captured when a
/// settings change occurred. It contains encoded audio intentionally and therefore must never be logged or
/// persisted.
/// </summary>
public readonly record struct WindowsVoiceReferenceSnapshot(string OwnerId, string Base64Audio)
{
    /// <summary>
    /// Only the character count is printed so the encoded audio never reaches logs through string
    /// formatting.
    /// </summary>
    public override string ToString() =>
        $"{nameof(WindowsVoiceReferenceSnapshot)} {{ OwnerId = {OwnerId}, Base64Chars = {Base64Audio?.Length ?? 0} }}";
}

/// <summary>
/// Pure capture, ownership and replay predicates for the Windows transient voice-reference value. The caller
/// owns an immutable capacity buffer; the producer either publishes a complete owner snapshot or clears the
/// reference. No file, route, microphone, keychain or WebSocket dependency participates in these rules.
/// </summary>
public static class WindowsVoiceReference
{
    /// <summary>
    /// Current convention correlated with the server: 3,000,000 Base64 characters correspond to 2,250,000
    /// raw bytes and 140 seconds at 128 kbps. The Windows buffer uses this exact bound rather than silently
    /// retaining twice as much audio for a single push-to-talk conversation.
    /// </summary>
    public const int MaxBase64Chars = 3_000_000;

    /// <summary>Exact byte-padded Base64 width of the given raw byte count.</summary>
    public static long EncodedBase64CharCount(int rawByteCount)
    {
        // Long arithmetic keeps the sum from overflowing near int.MaxValue.
        ArgumentOutOfRangeException.ThrowIfNegative(rawByteCount);
        // Each started 3-byte group takes 4 characters with padding; 2,250,000 bytes gives
        // 3,000,000 and 2,250,001 gives 3,000,004.
        return 4L * ((rawByteCount + 2L) / 3L);
    }

    /// <summary>
    /// Pure backend-limit permission for a current capacity buffer. It is stricter than retention: a full
    /// 2,250,000-byte ring is usable, while another valid byte would exceed the 3,000,000-character wire
    /// convention and must not be captured or sent.
    /// </summary>
    public static bool FitsBackendLimit(int rawByteCount) =>
        rawByteCount > 0 && EncodedBase64CharCount(rawByteCount) <= MaxBase64Chars;

    /// <summary>
    /// Last independent transmission gate. It intentionally does not parse WAV chunks or infer sample
    /// alignment—upstream audio production/replay remains exactly byte-for-byte unchanged.
    /// </summary>
    public static bool IsTransmittable(string? base64Audio) =>
        !string.IsNullOrWhiteSpace(base64Audio) && base64Audio.Length <= MaxBase64Chars;

    /// <summary>
    /// Encode a newly extracted capacity-buffer WAV. Existing state and consumers replace this value only
    /// when captured raw bytes are non-empty and the Base64 text respects the backend limit.
    /// </summary>
    public static WindowsVoiceReferenceSnapshot? FromLiveWav(string ownerId, byte[] wavAudio)
    {
        // Empty audio fails the backend check, so a zero-byte capture produces no snapshot.
        if (string.IsNullOrWhiteSpace(ownerId) ||
            wavAudio == null ||
            !FitsBackendLimit(wavAudio.Length))
        {
            return null;
        }

        // The owner is stored trimmed because ownership checks compare against the trimmed current
        // owner ordinally.
        return new WindowsVoiceReferenceSnapshot(ownerId.Trim(), Convert.ToBase64String(wavAudio));
    }

    /// <summary>
    /// Deterministic current-generation capture: only the snapshot belonging to the exact normalized active
    /// owner may replay. Nil ownership, missing bytes and oversized captures all become authoritative
    /// stateless WebSocket payload <c>null</c>.
    /// </summary>
    public static string? CaptureForOwner(WindowsVoiceReferenceSnapshot? snapshot, string ownerId) =>
        snapshot is { } captured &&
        !string.IsNullOrWhiteSpace(ownerId) &&
        string.Equals(captured.OwnerId, ownerId.Trim(), StringComparison.Ordinal) &&
        IsTransmittable(captured.Base64Audio)
            ? captured.Base64Audio
            : null;
}
