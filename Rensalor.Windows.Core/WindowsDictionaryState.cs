/*
 * Holds the in-memory dictionary: words, user context and learned corrections. Updates that come
 * from asynchronous work go through Try methods, which apply only while the captured owner id
 * still equals the current one. ApplyRemote and ApplyLocalSave skip that check. Each update
 * replaces whole fields and never merges.
 */
namespace Rensalor.Windows.Core;

public sealed class WindowsDictionaryState
{
    private readonly List<string> _words = new();
    private string _userContext = string.Empty;
    private IReadOnlyList<LearnedCorrection> _corrections = Array.Empty<LearnedCorrection>();

    /// <summary>
    /// Exposes the live backing list, so its contents change with later updates; use CaptureWords
    /// for a stable copy.
    /// </summary>
    public IReadOnlyList<string> Words => _words;

    public string UserContext => _userContext;

    public IReadOnlyList<LearnedCorrection> Corrections => _corrections;

    public bool TryApplyRemote(
        string capturedOwnerId,
        string? currentOwnerId,
        IEnumerable<string> words,
        string userContext,
        IEnumerable<LearnedCorrection> corrections)
    {
        if (!IsCurrentOwner(capturedOwnerId, currentOwnerId))
        {
            return false;
        }

        ApplyRemote(words, userContext, corrections);
        return true;
    }

    /// <summary>
    /// Replaces all three fields without an owner check. A null user context becomes empty, and
    /// corrections pass through LearnedCorrectionHistory.Normalize.
    /// </summary>
    public void ApplyRemote(
        IEnumerable<string> words,
        string userContext,
        IEnumerable<LearnedCorrection> corrections)
    {
        ReplaceWords(words);
        _userContext = userContext ?? string.Empty;
        _corrections = LearnedCorrectionHistory.Normalize(corrections);
    }

    /// <summary>
    /// Leaves corrections untouched, so a local save keeps previously learned corrections.
    /// </summary>
    public void ApplyLocalSave(IEnumerable<string> words, string userContext)
    {
        ReplaceWords(words);
        _userContext = userContext ?? string.Empty;
    }

    /// <summary>
    /// Changes only corrections; words and user context stay as they were.
    /// </summary>
    public bool TryApplyCorrections(
        string capturedOwnerId,
        string? currentOwnerId,
        IEnumerable<LearnedCorrection> corrections)
    {
        if (!IsCurrentOwner(capturedOwnerId, currentOwnerId))
        {
            return false;
        }

        _corrections = LearnedCorrectionHistory.Normalize(corrections);
        return true;
    }

    /// <summary>
    /// Replaces words and corrections but keeps the current user context.
    /// </summary>
    public bool TryApplyLearned(
        string capturedOwnerId,
        string? currentOwnerId,
        IEnumerable<string> words,
        IEnumerable<LearnedCorrection> corrections)
    {
        if (!IsCurrentOwner(capturedOwnerId, currentOwnerId))
        {
            return false;
        }

        ReplaceWords(words);
        _corrections = LearnedCorrectionHistory.Normalize(corrections);
        return true;
    }

    public void Clear()
    {
        _words.Clear();
        _userContext = string.Empty;
        _corrections = Array.Empty<LearnedCorrection>();
    }

    public IReadOnlyList<string> CaptureWords() => [.. _words];

    public IReadOnlyList<LearnedCorrection> CaptureCorrections() => LearnedCorrectionHistory.Capture(_corrections);

    /// <summary>
    /// Compares the ids exactly, without trimming, unlike the edit monitor and work guard checks;
    /// blank on either side is never current.
    /// </summary>
    public static bool IsCurrentOwner(string? capturedOwnerId, string? currentOwnerId) =>
        !string.IsNullOrWhiteSpace(capturedOwnerId)
        && !string.IsNullOrWhiteSpace(currentOwnerId)
        && string.Equals(capturedOwnerId, currentOwnerId, StringComparison.Ordinal);

    /// <summary>
    /// Clears before adding, so the list ends up holding exactly the given words in their given
    /// order.
    /// </summary>
    private void ReplaceWords(IEnumerable<string> words)
    {
        _words.Clear();
        _words.AddRange(words);
    }
}
