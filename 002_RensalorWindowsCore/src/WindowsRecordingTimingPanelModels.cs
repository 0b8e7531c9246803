using System;
using System.Collections.Generic;

namespace Rensalor.Windows.Core;

/// <summary>
/// Visual semantic for a timing-panel row or span.
/// </summary>
public enum WindowsRecordingTimingVisualState
{
    /// <summary>The row has completed and succeeded.</summary>
    CompleteAttempted,

    /// <summary>The row is still in progress or did not succeed.</summary>
    Attempting,

    /// <summary>Timing data is missing or not comparable.</summary>
    Unavailable,
}

/// <summary>
/// A single time span shown on the timing panel's horizontal timeline.
/// </summary>
public sealed record WindowsRecordingTimingTimelineSpan(
    TimeSpan StartOffset,
    TimeSpan Duration,
    bool IsOpen,
    string Caption,
    string AccessibleName,
    WindowsRecordingTimingVisualState State);

/// <summary>
/// A horizontal timing-timeline lane with its label and ordered spans.
/// </summary>
public sealed record WindowsRecordingTimingTimelineLane(
    WindowsUiStringKey LabelKey,
    string Label,
    IReadOnlyList<WindowsRecordingTimingTimelineSpan> Spans);

/// <summary>
/// One chunk row in the expandable timing view, showing the chunk's emitted offset,
/// start and end offsets, duration and outcome.
/// </summary>
public sealed record WindowsRecordingTimingChunkRow(
    int Index,
    string IndexText,
    string EmittedOffset,
    string StartOffset,
    string EndOffset,
    string Duration,
    string Outcome,
    WindowsRecordingTimingVisualState State,
    string AccessibleName);

/// <summary>
/// One translation-pass row in the expandable timing view, with separate
/// cleanup and translation durations.
/// </summary>
public sealed record WindowsRecordingTimingPassRow(
    long Version,
    int Attempt,
    int? TriggeringChunkIndex,
    string VersionText,
    string AttemptText,
    string TriggeringChunkText,
    string CleanupDuration,
    string TranslationDuration,
    string Outcome,
    WindowsRecordingTimingVisualState State,
    string AccessibleName);
