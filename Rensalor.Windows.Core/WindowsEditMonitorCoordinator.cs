/*
 * Tracks one pasted block of text in another window and reports how the user edits it afterwards.
 * TryCapture has to succeed first: it stores the pasted text and a region that can later find the
 * inserted span inside a fresh full-text read. Observe is then called repeatedly and moves through
 * Unchanged and Changing until two reads in a row agree on an edited text. At that point it
 * reports Stabilized once, with corrections and an accuracy figure. ObserveFinal ends the session
 * with only an accuracy figure, and the shared _reported flag makes every later call return
 * AlreadyReported.
 */
namespace Rensalor.Windows.Core;

public sealed class WindowsEditMonitorCoordinator
{
    public const int MaxCaptureAttempts = 6;

    public static readonly TimeSpan CaptureRetryDelay = TimeSpan.FromMilliseconds(250);

    public static readonly TimeSpan InitialDelay = TimeSpan.FromSeconds(1);

    /// <summary>
    /// Public timing values for callers; this class never reads them itself. At the 2-second
    /// interval, 15 polls span 30 seconds.
    /// </summary>
    public const int MaxPolls = 15;

    public static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);

    private string? _originalText;
    private MonitoredTextRegion? _region;
    private string? _previousText;
    /// <summary>
    /// Set once a Stabilized or final result has been given, so each capture reports at most once.
    /// </summary>
    private bool _reported;

    /// <summary>
    /// If the read or the region lookup fails, the earlier capture and its state are kept. Only a
    /// successful capture replaces them and clears the previous read and the reported flag.
    /// </summary>
    public bool TryCapture(string pastedText, IInsertedTextSource source)
    {
        ArgumentNullException.ThrowIfNull(source);

        var window = source.TryCaptureFullText();
        if (window is null)
        {
            return false;
        }

        var region = MonitoredTextRegion.TryCreate(pastedText, window);
        if (!region.HasValue)
        {
            return false;
        }

        _originalText = pastedText;
        _region = region;
        _previousText = null;
        _reported = false;
        return true;
    }

    public void Reset()
    {
        _originalText = null;
        _region = null;
        _previousText = null;
        _reported = false;
    }

    public WindowsEditMonitorObserveResult Observe(IInsertedTextSource source)
    {
        ArgumentNullException.ThrowIfNull(source);

        if (_reported)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.AlreadyReported, [], null);
        }

        // Reached when nothing has been captured yet or after Reset.
        if (_region is not { } region || _originalText is null)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Unreadable, [], null);
        }

        var window = source.TryReadFullText();
        if (window is null)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Unreadable, [], null);
        }

        var inserted = region.InsertedText(window);
        if (inserted is null)
        {
            // The region could not find the inserted span, which the status treats as the text
            // around it having changed.
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.SurroundingsChanged, [], null);
        }

        var insertedText = inserted.Trim();
        var originalText = _originalText.Trim();
        // Both sides are trimmed, so edits that only add or remove outer whitespace count as
        // unchanged.
        if (insertedText == originalText)
        {
            // Storing the original here means a first differing read cannot match _previousText,
            // so it yields Changing rather than Stabilized.
            _previousText = insertedText;
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Unchanged, [], null);
        }

        // An edit is accepted only after two reads in a row give the same text. For example, with
        // the original "helo world", the reads "helo world", "hello world", "hello world" give
        // Unchanged, Changing, Stabilized.
        if (_previousText is not null && insertedText == _previousText)
        {
            _reported = true;
            var corrections = CorrectionLearner.Corrections(originalText, insertedText);
            var accuracy = WindowsAccuracyMath.Measure(original: originalText, edited: insertedText);
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Stabilized, corrections, accuracy);
        }

        _previousText = insertedText;
        return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Changing, [], null);
    }

    public WindowsEditMonitorObserveResult ObserveFinal(IInsertedTextSource source)
    {
        ArgumentNullException.ThrowIfNull(source);

        if (_reported)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.AlreadyReported, [], null);
        }

        // The flag is set before any read, so a failed final read still closes the session.
        _reported = true;

        if (_region is not { } region || _originalText is null)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Unreadable, [], null);
        }

        var window = source.TryReadFullText();
        if (window is null)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Unreadable, [], null);
        }

        var inserted = region.InsertedText(window);
        if (inserted is null)
        {
            return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.SurroundingsChanged, [], null);
        }

        var insertedText = inserted.Trim();
        var originalText = _originalText.Trim();
        // Unlike Stabilized, the final result carries no corrections, and it is returned even when
        // the text matches the original.
        var accuracy = WindowsAccuracyMath.Measure(original: originalText, edited: insertedText);
        return new WindowsEditMonitorObserveResult(WindowsEditMonitorObserveStatus.Final, [], accuracy);
    }
}
