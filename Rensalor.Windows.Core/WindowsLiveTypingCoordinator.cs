/*
 * Runs live typing of partial transcripts as a locked state machine and defines the decisions it
 * hands back to the caller, who does the actual timing, typing and copying. A session calls Start
 * first. ObserveUpdate then returns ArmDebounce, and the caller's timer calls DebounceElapsed,
 * which may return a Dispatch plan. The caller types that plan and reports the result through
 * ReplacementCompleted. Flush ends partial input and picks one path: complete, delegate, wait,
 * replace or copy. CopyFinished closes a copy path. Static helpers check whether work belongs to
 * the current session, and a separate gate resolves the local privacy settings.
 */
namespace Rensalor.Windows.Core;

/// <summary>
/// Kind says what the caller must do next. Plan is set only for DispatchReplacement. CopyText and
/// Outcome are set for CopyOnly, and Outcome may be set for CompleteSession.
/// </summary>
public readonly record struct WindowsLiveTypingDecision(
    WindowsLiveTypingDecisionKind Kind,
    WindowsLiveTypingReplacementPlan? Plan = null,
    string? CopyText = null,
    TextInsertionOutcome? Outcome = null)
{
    public static WindowsLiveTypingDecision None { get; } =
        new(WindowsLiveTypingDecisionKind.None);

    public static WindowsLiveTypingDecision ArmDebounce { get; } =
        new(WindowsLiveTypingDecisionKind.ArmDebounce);

    public static WindowsLiveTypingDecision WaitForInFlight { get; } =
        new(WindowsLiveTypingDecisionKind.WaitForInFlight);

    public static WindowsLiveTypingDecision DelegateToNormalInsertion { get; } =
        new(WindowsLiveTypingDecisionKind.DelegateToNormalInsertion);

    public static WindowsLiveTypingDecision Dispatch(
        WindowsLiveTypingReplacementPlan plan) =>
        new(WindowsLiveTypingDecisionKind.DispatchReplacement, Plan: plan);

    public static WindowsLiveTypingDecision CopyOnly(
        string text,
        TextInsertionOutcome preservedOutcome) =>
        new(WindowsLiveTypingDecisionKind.CopyOnly,
            CopyText: text,
            Outcome: preservedOutcome);

    public static WindowsLiveTypingDecision Complete(
        TextInsertionOutcome? outcome = null) =>
        new(WindowsLiveTypingDecisionKind.CompleteSession, Outcome: outcome);
}

/// <summary>
/// Result of the ordinary final insertion after its debounce window stops. An
/// applicable live prefix returns <see cref="Delegate"/> so the existing final
/// owner/context barrier and replacement safety are preserved.
/// </summary>
public readonly record struct WindowsLiveTypingFlushResult(
    bool DelegateToNormalInsertion,
    TextInsertionOutcome? Outcome)
{
    public static WindowsLiveTypingFlushResult Invalidated { get; } =
        new(false, null);

    public static WindowsLiveTypingFlushResult Delegate { get; } =
        new(true, null);

    public static WindowsLiveTypingFlushResult Completed(
        TextInsertionOutcome outcome) =>
        new(false, outcome);
}

/// <summary>
/// Windows live typing is session-scoped and defaults off. This static type is
/// the testable policy boundary for feature availability and protected delivery.
/// </summary>
public static class WindowsLiveTyping
{
    public static readonly TimeSpan Debounce = TimeSpan.FromMilliseconds(150);

    public const bool DefaultEnabled = false;

    public static WindowsLiveTypingSnapshot Capture(bool enabled) => new(enabled);

    /// <summary>
    /// Only the current owner is trimmed here; work.OwnerId must already match exactly. For
    /// example, work " a" against current "a" fails. An abandoned session or a different recording
    /// generation also fails.
    /// </summary>
    public static bool MayApply(
        WindowsLiveTypingWork work,
        long currentRecordingGeneration,
        string? currentOwnerId,
        bool isAbandoned) =>
        !isAbandoned &&
        work.RecordingGeneration == currentRecordingGeneration &&
        !string.IsNullOrWhiteSpace(work.OwnerId) &&
        !string.IsNullOrWhiteSpace(currentOwnerId) &&
        string.Equals(work.OwnerId, currentOwnerId.Trim(), StringComparison.Ordinal);

    /// <summary>
    /// Start has already trimmed identity.OwnerId, so only the work side needs trimming. A blank
    /// owner on either side never matches.
    /// </summary>
    public static bool MatchesSession(
        WindowsLiveTypingSessionIdentity identity,
        WindowsLiveTypingWork work) =>
        !string.IsNullOrWhiteSpace(identity.OwnerId) &&
        !string.IsNullOrWhiteSpace(work.OwnerId) &&
        identity.RecordingGeneration == work.RecordingGeneration &&
        string.Equals(identity.OwnerId, work.OwnerId.Trim(), StringComparison.Ordinal);
}

/// <summary>
/// Deterministic replacement state machine. It owns no timer, clipboard, UIA,
/// or native thread work; callers provide transcript updates and outcomes.
/// Synchronization is serialized internally because native callbacks, timers,
/// and UI cancellation may arrive on different threads.
/// </summary>
public sealed class WindowsLiveTypingCoordinator : IDisposable
{
    /// <summary>
    /// Guards every field below; each public member takes this lock because callbacks may arrive on
    /// different threads.
    /// </summary>
    private readonly object _gate = new();
    private WindowsLiveTypingSessionIdentity _identity;
    private bool _started;
    private bool _active;
    /// <summary>
    /// Set by Flush. After it, partial updates are refused and finishing the in-flight attempt
    /// leads to completion or copy.
    /// </summary>
    private bool _ending;
    /// <summary>
    /// Set when a replacement fails or is cancelled. From then on the session never types again and
    /// can only copy or complete.
    /// </summary>
    private bool _unsafe;
    private bool _abandoned;
    private bool _disposed;
    private bool _inFlight;
    private bool _debounceArmed;
    private bool _hasInserted;
    /// <summary>
    /// Number of text elements in the last committed text. The next plan uses it as the amount of
    /// live prefix to replace.
    /// </summary>
    private int _typedTextElementCount;
    private string _lastText = string.Empty;
    /// <summary>
    /// Latest text waiting for the debounce or for the in-flight attempt to finish. Only the newest
    /// is kept.
    /// </summary>
    private string? _pendingText;
    /// <summary>
    /// Final text recorded by Flush. It is the copy fallback if a later replacement fails.
    /// </summary>
    private string? _pendingFinalText;
    private TextInsertionOutcome? _lastOutcome;

    public bool IsActive { get { lock (_gate) return _active; } }
    public bool IsEnding { get { lock (_gate) return _ending; } }
    public bool IsUnsafe { get { lock (_gate) return _unsafe; } }
    public bool HasInserted { get { lock (_gate) return _hasInserted; } }
    public int TypedTextElementCount { get { lock (_gate) return _typedTextElementCount; } }
    public string LastText { get { lock (_gate) return _lastText; } }
    public bool UseClipboard { get { lock (_gate) return _identity.UseClipboard; } }

    public void Start(WindowsLiveTypingSessionIdentity identity)
    {
        lock (_gate)
        {
            ThrowIfDisposed();
            // A blank owner becomes empty, which makes MatchesSession reject all work, so such a
            // session never types.
            _identity = identity with
            {
                OwnerId = string.IsNullOrWhiteSpace(identity.OwnerId)
                    ? string.Empty
                    : identity.OwnerId.Trim()
            };
            // Resets all state except _disposed, so Start after Abandon begins a fresh session.
            _started = true;
            _active = true;
            _ending = false;
            _unsafe = false;
            _abandoned = false;
            _inFlight = false;
            _debounceArmed = false;
            _hasInserted = false;
            _typedTextElementCount = 0;
            _lastText = string.Empty;
            _pendingText = null;
            _pendingFinalText = null;
            _lastOutcome = null;
        }
    }

    /// <summary>Observe a non-final partial transcript update.</summary>
    public WindowsLiveTypingDecision ObserveUpdate(string text, WindowsLiveTypingWork work)
    {
        lock (_gate)
        {
            if (!CanAcceptExternalUpdate(work)) return WindowsLiveTypingDecision.None;
            var trimmed = TrimText(text);
            if (trimmed.Length == 0) return WindowsLiveTypingDecision.None;
            // While a replacement is typing, newer text only replaces the pending text;
            // ReplacementCompleted dispatches it afterwards.
            if (_inFlight)
            {
                // Retain only the latest request and never type concurrently.
                _pendingText = trimmed;
                return WindowsLiveTypingDecision.None;
            }
            // Text equal to what is already typed drops the pending text and disarms the debounce,
            // so a timer already running will no-op.
            if (trimmed == _lastText)
            {
                _pendingText = null;
                _debounceArmed = false;
                return WindowsLiveTypingDecision.None;
            }
            // An identical partial while armed returns None, so the running debounce is not
            // restarted. Different text returns ArmDebounce again.
            if (_debounceArmed && trimmed == _pendingText)
                return WindowsLiveTypingDecision.None;
            _pendingText = trimmed;
            _debounceArmed = true;
            return WindowsLiveTypingDecision.ArmDebounce;
        }
    }

    /// <summary>Timer callback. A stale or drifted timer silently no-ops.</summary>
    public WindowsLiveTypingDecision DebounceElapsed(WindowsLiveTypingWork work)
    {
        lock (_gate)
        {
            // Any stale condition also clears the armed flag, so a late timer cannot fire twice.
            if (_disposed || _abandoned || !_started || !_active || _ending || _unsafe ||
                _inFlight || !_debounceArmed)
            {
                _debounceArmed = false;
                return WindowsLiveTypingDecision.None;
            }
            if (!WindowsLiveTyping.MatchesSession(_identity, work))
            {
                _debounceArmed = false;
                return WindowsLiveTypingDecision.None;
            }

            // Pending text is taken and cleared before dispatch, so updates during typing collect
            // fresh pending text.
            _debounceArmed = false;
            var text = _pendingText;
            _pendingText = null;
            if (string.IsNullOrEmpty(text) || text == _lastText)
                return WindowsLiveTypingDecision.None;
            return BeginDispatchUnlocked(text);
        }
    }

    /// <summary>
    /// Stop new partial input and decide whether the already transcribed final
    /// can safely replace/suffix the live prefix. Callers that receive
    /// <see cref="WindowsLiveTypingDecision.DelegateToNormalInsertion"/> must run their normal
    /// final insertion, which includes the existing owner/context barrier.
    /// </summary>
    public WindowsLiveTypingDecision Flush(string finalText, WindowsLiveTypingWork work)
    {
        lock (_gate)
        {
            // A session never started, or one abandoned or disposed, completes with no outcome.
            if (_disposed || _abandoned || !_started)
                return WindowsLiveTypingDecision.Complete();
            // Partial input stops before the session check, so even a mismatched Flush ends the
            // session.
            _active = false;
            _ending = true;
            _debounceArmed = false;
            var trimmed = TrimText(finalText);
            _pendingFinalText = trimmed;
            if (!WindowsLiveTyping.MatchesSession(_identity, work))
            {
                _pendingText = null;
                return WindowsLiveTypingDecision.Complete();
            }
            if (_unsafe)
            {
                _pendingText = null;
                return CopyOnlyUnlocked(trimmed);
            }
            if (_inFlight)
            {
                // The in-flight attempt decides the outcome; ReplacementCompleted later dispatches
                // this final if it differs from what that attempt typed.
                _pendingText = trimmed.Length > 0 ? trimmed : null;
                return WindowsLiveTypingDecision.WaitForInFlight;
            }
            _pendingText = null;
            // With nothing typed yet there is no prefix to replace, so a non-empty final goes to
            // normal insertion.
            if (!_hasInserted)
            {
                return string.IsNullOrEmpty(trimmed)
                    ? WindowsLiveTypingDecision.Complete()
                    : WindowsLiveTypingDecision.DelegateToNormalInsertion;
            }
            // An empty final, or one equal to the typed text, ends the session without typing.
            if (!ShouldReplaceWith(trimmed))
                return WindowsLiveTypingDecision.Complete(_lastOutcome ?? TextInsertionOutcome.Inserted);
            return BeginDispatchUnlocked(trimmed);
        }
    }

    /// <summary>
    /// Complete the active replacement. Successful typed text becomes the live
    /// prefix before copying/waiting for a pending final. Ambiguous or failed
    /// attempts never retype.
    /// </summary>
    public WindowsLiveTypingDecision ReplacementCompleted(
        TextInsertionOutcome outcome,
        string attemptedText,
        bool cancelled = false)
    {
        lock (_gate)
        {
            // Cleared first so that even an abandoned session is not left in flight.
            _inFlight = false;
            if (_disposed || _abandoned)
                return WindowsLiveTypingDecision.Complete();
            if (cancelled || outcome != TextInsertionOutcome.Inserted)
            {
                _unsafe = true;
                _pendingText = null;
                // A cancelled attempt that reports Inserted is recorded as CopiedToClipboard.
                // Failed outcomes such as PermissionDenied are kept as they are.
                _lastOutcome = cancelled && outcome == TextInsertionOutcome.Inserted
                    ? TextInsertionOutcome.CopiedToClipboard
                    : outcome;
                // When ending, the stored final is copied. The trimmed attempted text is used only
                // if no final was recorded.
                return _ending
                    ? CopyOnlyUnlocked(_pendingFinalText ?? TrimText(attemptedText))
                    : WindowsLiveTypingDecision.None;
            }

            // The successful text becomes the new prefix, and its element count is what the next
            // dispatch will replace.
            var committed = attemptedText ?? string.Empty;
            _lastText = committed;
            _typedTextElementCount = WindowsUnicodeTextElements.Count(committed);
            _hasInserted = true;
            _lastOutcome = TextInsertionOutcome.Inserted;
            var pending = _pendingText;
            // A pending text that differs from what was just typed is dispatched at once. This
            // covers a final that arrived during typing.
            if (pending is not null && pending != _lastText)
            {
                if (_unsafe)
                    return _ending ? CopyOnlyUnlocked(_pendingFinalText ?? pending)
                                   : WindowsLiveTypingDecision.None;
                _pendingText = null;
                return BeginDispatchUnlocked(pending);
            }

            _pendingText = null;
            // Once ending with nothing left to type, the session completes as Inserted. Otherwise
            // it waits for further updates.
            return _ending
                ? WindowsLiveTypingDecision.Complete(_lastOutcome)
                : WindowsLiveTypingDecision.None;
        }
    }

    public WindowsLiveTypingDecision CopyFinished(TextInsertionOutcome copyOutcome)
    {
        lock (_gate)
        {
            _ending = false;
            _active = false;
            _inFlight = false;
            // PermissionDenied and RecordingOwnershipChanged outrank the copy result. For example,
            // PermissionDenied followed by a successful copy still completes as PermissionDenied.
            if (_lastOutcome is TextInsertionOutcome.PermissionDenied
                or TextInsertionOutcome.RecordingOwnershipChanged)
                return WindowsLiveTypingDecision.Complete(_lastOutcome);
            _lastOutcome = copyOutcome;
            return WindowsLiveTypingDecision.Complete(copyOutcome);
        }
    }

    public void Abandon()
    {
        lock (_gate)
        {
            // _inFlight is left set so that ReplacementCompleted can still clear it, after which
            // it returns Complete.
            if (_abandoned) return;
            _abandoned = true;
            _active = false;
            _debounceArmed = false;
            _pendingText = null;
        }
    }

    public void Dispose()
    {
        lock (_gate)
        {
            if (_disposed) return;
            _disposed = true;
            // Marking the session abandoned makes every later entry point return None or Complete.
            // Only Start throws.
            _abandoned = true;
            _active = false;
            _ending = false;
            _debounceArmed = false;
            _pendingText = null;
        }
    }

    private bool CanAcceptExternalUpdate(WindowsLiveTypingWork work) =>
        !_disposed && !_abandoned && _started && _active && !_ending && !_unsafe &&
        WindowsLiveTyping.MatchesSession(_identity, work);

    /// <summary>
    /// The Unlocked suffix means the caller already holds _gate. Before the first insertion, the
    /// plan replaces zero elements.
    /// </summary>
    private WindowsLiveTypingDecision BeginDispatchUnlocked(string text)
    {
        _inFlight = true;
        _debounceArmed = false;
        return WindowsLiveTypingDecision.Dispatch(new WindowsLiveTypingReplacementPlan(
            text,
            _hasInserted ? _typedTextElementCount : 0,
            _identity.UseClipboard));
    }

    private WindowsLiveTypingDecision CopyOnlyUnlocked(string text)
    {
        if (string.IsNullOrEmpty(text))
            // An AEC-empty Final means there is nothing to replace or copy.
            // Preserve delivered partial text exactly; do not invent an error
            // state or place an empty final on the clipboard.
            return WindowsLiveTypingDecision.Complete(
                _lastOutcome ?? TextInsertionOutcome.CopiedToClipboard);
        // Any earlier outcome other than the two kept here becomes CopiedToClipboard. For example,
        // a Failed attempt followed by copying the final reports CopiedToClipboard.
        var outcome = _lastOutcome is TextInsertionOutcome.PermissionDenied
            or TextInsertionOutcome.RecordingOwnershipChanged
                ? _lastOutcome.Value
                : TextInsertionOutcome.CopiedToClipboard;
        _lastOutcome = outcome;
        return WindowsLiveTypingDecision.CopyOnly(text, outcome);
    }

    private bool ShouldReplaceWith(string trimmed) => trimmed.Length > 0 && trimmed != _lastText;

    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);

    /// <summary>
    /// Null and whitespace-only text both become empty, which the callers treat as having nothing
    /// to type.
    /// </summary>
    private static string TrimText(string? text) => string.IsNullOrWhiteSpace(text) ? string.Empty : text.Trim();
}

/// <summary>
/// Privacy gating policy for the Windows privacy toggles. This value is the
/// single pure decision for which local privacy features are enabled for a session.
/// </summary>
public readonly record struct WindowsLocalPrivacyFeatureSettings(
    bool IsAvailable,
    bool LocalTranscriptionEnabled,
    bool AudioPrivacyEnabled);

public static class WindowsLocalPrivacyFeatureGate
{
    /// <summary>
    /// The features are available only on the Beta channel and only where local transcription is
    /// supported.
    /// </summary>
    public static bool IsAvailable(
        WindowsUpdateChannel channel,
        bool isLocalTranscriptionSupported) =>
        channel == WindowsUpdateChannel.Beta && isLocalTranscriptionSupported;

    public static WindowsLocalPrivacyFeatureSettings ResolvedSettings(
        WindowsUpdateChannel channel,
        bool isLocalTranscriptionSupported,
        bool storedLocalTranscriptionEnabled,
        bool storedAudioPrivacyEnabled)
    {
        if (!IsAvailable(channel, isLocalTranscriptionSupported))
            return new WindowsLocalPrivacyFeatureSettings(false, false, false);

        // Audio privacy turns local transcription on as well. For example, stored (false, true)
        // resolves to (true, true, true).
        return new WindowsLocalPrivacyFeatureSettings(
            true,
            storedLocalTranscriptionEnabled || storedAudioPrivacyEnabled,
            storedAudioPrivacyEnabled);
    }
}
