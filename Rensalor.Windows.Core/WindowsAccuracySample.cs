/*
 * Stores one dated accuracy record whose word counts are clamped by Sanitize: no count is
 * negative, and WordsChanged never exceeds OriginalWords. Create builds a record from a metric and
 * generates a new Guid when no id is given.
 */
using System;

namespace Rensalor.Windows.Core;

public sealed record WindowsAccuracySample(
    Guid Id,
    DateTimeOffset Date,
    int OriginalWords,
    int EditedWords,
    int WordsChanged,
    bool IsBaseline)
{
    /// <summary>
    /// Falls back to 0 when the percentage helper returns null.
    /// </summary>
    public int AccuracyPercentage =>
        WindowsAccuracyMath.Percentage(OriginalWords, WordsChanged).GetValueOrDefault();

    public static WindowsAccuracySample Create(
        WindowsAccuracyMetric metric,
        DateTimeOffset recordedAt,
        Guid? id = null,
        bool isBaseline = false) =>
        Sanitize(
            id ?? Guid.NewGuid(),
            recordedAt,
            metric.OriginalWords,
            metric.EditedWords,
            metric.WordsChanged,
            isBaseline);

    public static WindowsAccuracySample Sanitize(
        Guid id,
        DateTimeOffset date,
        int originalWords,
        int editedWords,
        int wordsChanged,
        bool isBaseline)
    {
        // Example: original -3 with changed 5 becomes original 0 and changed 0.
        var original = Math.Max(originalWords, 0);
        return new WindowsAccuracySample(
            id,
            date,
            original,
            Math.Max(editedWords, 0),
            Math.Min(Math.Max(wordsChanged, 0), original),
            isBaseline);
    }
}
