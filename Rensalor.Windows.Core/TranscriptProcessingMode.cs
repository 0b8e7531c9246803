/*
 * Names the two transcript processing modes, Fast and Clean.
 */
namespace Rensalor.Windows.Core;

public enum TranscriptProcessingMode
{
    Fast,
    Clean
}
