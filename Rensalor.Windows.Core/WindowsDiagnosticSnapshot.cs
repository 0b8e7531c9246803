namespace Rensalor.Windows.Core;

/// <summary>
/// Settings Diagnostics model. The presenter can capture it quickly,
/// redact it on its background worker, and publish it without reaching into
/// platform-specific clients or capture subsystems.
/// </summary>
public sealed record WindowsDiagnosticSnapshot(
    string AppVersion,
    string AppBuild,
    string OperatingSystem,
    string Channel,
    Uri? Backend,
    int PendingEncryptedChunks,
    int FailedEncryptedChunks,
    string RawLastFailure,
    string LatencySummary,
    WindowsDefaultCaptureDeviceInfo? DefaultInput,
    string? AiProvider = null);
