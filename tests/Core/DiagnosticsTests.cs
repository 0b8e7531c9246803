using Rensalor.Windows.Core;

namespace Rensalor.Windows.Tests.Core;

public class DiagnosticsTests
{
    [Fact]
    public void ReportListsTheStateWithLatencyAndARedactedLastFailure()
    {
        var latency = new WindowsLatencyTracker();
        foreach (var seconds in new[] { 1.0, 2.0, 3.0, 4.0 }) latency.Record(WindowsLatencyOperation.Transcribe, seconds);
        latency.Record(WindowsLatencyOperation.Tts, TimeSpan.FromMilliseconds(500));
        latency.Record(WindowsLatencyOperation.Tts, double.NaN);

        var report = WindowsDiagnosticReport.Build(new WindowsDiagnosticSnapshot(
            "1.2.3", "45", "Windows 11", "beta", new Uri("https://gateway.example/"), 2, -1,
            @"Upload failed for anna@example.com at C:\Users\anna\AppData token=abc123",
            latency.CompactSummary(),
            new WindowsDefaultCaptureDeviceInfo("  Headset   (bob@example.com) ", 48_000),
            "openai"));

        Assert.Equal(
            """
            Rensalor Diagnostics
            Version: 1.2.3
            Build: 45
            Windows: Windows 11
            Channel: beta
            AI provider: OpenAI (transcription/writing; voice output: Mistral)
            Backend: https://gateway.example/
            Pending encrypted chunks: 2
            Failed encrypted chunks: 0
            Latency: transcribe: p50 2.00s / p95 3.00s (n=4) | tts: p50 0.50s / p95 0.50s (n=1)
            Input: Headset ([redacted email]) (48.0 kHz)
            Last failure: Upload failed for [redacted email] at [user profile]\AppData token=[redacted]
            """.ReplaceLineEndings("\n"), report);

        var bare = WindowsDiagnosticReport.Build(new WindowsDiagnosticSnapshot("1.2.3", "45", "Windows 11", "beta", null, 0, 0, "", "", null, "openai"));
        Assert.Contains("\nBackend: None\n", bare);
    }

    [Fact]
    public void FailureRedactionRemovesSecretsContentAndSignInNoise()
    {
        Assert.Null(WindowsDiagnosticReport.SanitizeLastFailure("HTTP 401 Unauthorized"));
        Assert.Null(WindowsDiagnosticReport.SanitizeLastFailure("   "));
        Assert.Equal("Authorization: [redacted]", WindowsDiagnosticReport.SanitizeLastFailure("Authorization: Bearer eyJhbGciOi.x.y"));
        Assert.Equal("transcript: [redacted content]", WindowsDiagnosticReport.SanitizeLastFailure("transcript: my private words"));
        Assert.Equal("key [redacted base64]", WindowsDiagnosticReport.SanitizeLastFailure("key " + new string('A', 48)));
        Assert.Equal("\"password\": \"[redacted]\"", WindowsDiagnosticReport.SanitizeLastFailure("\"password\": \"hunter2\""));
        Assert.Equal(
            "failed: [redacted private key] while saving settings",
            WindowsDiagnosticReport.SanitizeLastFailure("failed: -----BEGIN PRIVATE KEY----- abc -----END PRIVATE KEY----- while saving settings"));
        var longFailure = WindowsDiagnosticReport.SanitizeLastFailure(string.Join(' ', Enumerable.Repeat("error", 60)))!;
        Assert.Equal(WindowsDiagnosticReport.MaximumFailureLength, longFailure.Length);
        Assert.EndsWith("...", longFailure);
        Assert.Equal("No default input", WindowsDiagnosticInput.Format(null, "No default input", "Unknown input"));
        Assert.Equal("No latency samples yet", new WindowsLatencyTracker().CompactSummary());
    }
}
