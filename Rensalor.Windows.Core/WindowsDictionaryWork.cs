/*
 * Lets at most one dictionary operation run at a time and detects results that have gone stale.
 * TryStart hands out a ticket carrying the owner, the current generation and a fresh operation id.
 * Invalidate bumps the generation and frees the busy slot. IsCurrent and TryComplete then reject
 * older tickets. All state is read and written under one lock.
 */
namespace Rensalor.Windows.Core;

public readonly record struct WindowsDictionaryWork(string OwnerId, long Generation, long OperationId);

public sealed class WindowsDictionaryWorkGuard
{
    private readonly object _gate = new();
    private long _generation;
    private long _nextOperationId;
    /// <summary>
    /// Zero means idle, since operation ids start at 1.
    /// </summary>
    private long _busyOperationId;

    public long CurrentGeneration
    {
        get
        {
            lock (_gate)
            {
                return _generation;
            }
        }
    }

    public bool IsBusy
    {
        get
        {
            lock (_gate)
            {
                return _busyOperationId != 0;
            }
        }
    }

    /// <summary>
    /// Example: on a fresh guard the first call yields operation 1 at generation 0; a second call
    /// fails until that operation completes or the guard is invalidated.
    /// </summary>
    public bool TryStart(string ownerId, out WindowsDictionaryWork work)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(ownerId);

        work = default;
        lock (_gate)
        {
            if (_busyOperationId != 0)
            {
                return false;
            }

            var operationId = ++_nextOperationId;
            _busyOperationId = operationId;
            work = new WindowsDictionaryWork(ownerId.Trim(), _generation, operationId);
            return true;
        }
    }

    /// <summary>
    /// After this, a ticket from before the call fails IsCurrent (generation mismatch) and
    /// TryComplete (the busy id is now 0), and a new TryStart can proceed at once.
    /// </summary>
    public long Invalidate()
    {
        lock (_gate)
        {
            _generation++;
            _busyOperationId = 0;
            return _generation;
        }
    }

    public bool IsCurrent(WindowsDictionaryWork work, string? currentOwnerId)
    {
        lock (_gate)
        {
            return work.OperationId != 0 &&
                work.Generation == _generation &&
                !string.IsNullOrWhiteSpace(work.OwnerId) &&
                !string.IsNullOrWhiteSpace(currentOwnerId) &&
                string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Only the ticket that holds the busy slot can release it; a default ticket, whose id is 0, is
    /// always refused.
    /// </summary>
    public bool TryComplete(WindowsDictionaryWork work)
    {
        lock (_gate)
        {
            if (work.OperationId == 0 || _busyOperationId != work.OperationId)
            {
                return false;
            }

            _busyOperationId = 0;
            return true;
        }
    }
}
