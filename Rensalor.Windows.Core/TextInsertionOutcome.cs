/*
 * Possible results of inserting text, including clipboard fallbacks and two failure cases.
 */
namespace Rensalor.Windows.Core;

public enum TextInsertionOutcome
{
    Inserted,
    CopiedToClipboard,
    PartiallyInsertedAndCopied,
    PermissionDenied,
    RecordingOwnershipChanged
}
