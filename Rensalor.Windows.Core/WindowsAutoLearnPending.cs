namespace Rensalor.Windows.Core;

/// <summary>
/// One act's bounded in-memory retry queue for automatic learning. Generation
/// and normalized user identity are both part of the key: an unchanged identity
/// after Off then On must not reclaim an older pass. The queue is intentionally
/// not persisted so no pending content survives beyond its dictation act.
/// </summary>
public sealed class WindowsAutoLearnPending
{
    private readonly object _gate = new();
    private string? _ownerId;
    private long _generation;
    private List<LearnedCorrection> _corrections = [];

    /// <summary>
    /// Whitespace-only owners throw; input that normalizes to nothing returns early without
    /// touching or resetting the existing queue.
    /// </summary>
    public void Enqueue(
        string ownerId,
        long generation,
        IEnumerable<LearnedCorrection> corrections)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(ownerId);
        var normalized = LearnedCorrectionHistory.Normalize(corrections);
        if (normalized.Count == 0)
        {
            return;
        }

        lock (_gate)
        {
            // The owner is compared and stored trimmed, so padded and unpadded forms of the same
            // identity share one queue.
            var normalizedOwner = ownerId.Trim();
            // A different owner or generation discards earlier corrections instead of merging, so
            // a new pass never inherits an older one's content.
            if (_ownerId is null
                || _generation != generation
                || !string.Equals(_ownerId, normalizedOwner, StringComparison.Ordinal))
            {
                _ownerId = normalizedOwner;
                _generation = generation;
                _corrections = [];
            }

            _corrections = LearnedCorrectionHistory.Adding(normalized, _corrections).ToList();
        }
    }

    /// <summary>
    /// Returns the queued corrections and empties the queue; a stale generation or owner clears
    /// everything and returns false.
    /// </summary>
    public bool TryTake(
        string currentOwnerId,
        long currentGeneration,
        out IReadOnlyList<LearnedCorrection> corrections)
    {
        lock (_gate)
        {
            if (_corrections.Count == 0)
            {
                corrections = Array.Empty<LearnedCorrection>();
                return false;
            }

            if (_generation != currentGeneration ||
                !WindowsDictionaryState.IsCurrentOwner(_ownerId ?? string.Empty, currentOwnerId))
            {
                // Stale content is dropped rather than kept, so a later matching call cannot
                // revive it.
                ClearUnlocked();
                corrections = Array.Empty<LearnedCorrection>();
                return false;
            }

            // A copy is handed out so the caller's list is unaffected by later enqueues.
            corrections = _corrections.ToArray();
            _corrections = [];
            return true;
        }
    }

    public void Clear()
    {
        lock (_gate)
        {
            ClearUnlocked();
        }
    }

    private void ClearUnlocked()
    {
        // The generation is left as is; a null owner alone forces the next Enqueue to start fresh.
        _ownerId = null;
        _corrections = [];
    }
}
