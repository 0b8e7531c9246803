namespace Rensalor.Windows.Core;

/// Where the user heard about Rensalor. Five discrete options. `null` (no selection) means the
/// user dismissed or skipped the prompt.
public enum HeardAboutSource { Reddit, LinkedIn, Google, Friend, Other }
