/*
 * Holds one learned pair; NormalizedKey lowercases both sides and joins them with a 0x1F control
 * character.
 */
namespace Rensalor.Windows.Core;

public sealed record LearnedCorrection(string Original, string Corrected, int Count)
{
    public string NormalizedKey => $"{Original.ToLowerInvariant()}\x1F{Corrected.ToLowerInvariant()}";
}
