/*
 * Labels each span of a spell-check diff as kept, removed, or added.
 */
namespace Rensalor.Windows.Core;

public enum SpellCheckDiffSpanKind { Equal, Removed, Added }
