// One dictation the way the app runs it: the microphone (here a WAV file played by the microphone
// stand-in) is recorded in voice chunks, each chunk is transcribed on the cloud route, the chunk
// texts are merged and the result is cleaned up.
// Usage: dotnet run --project example -- <gateway address> <wav file>
using NAudio.Wave;
using Rensalor.Windows.Api;
using Rensalor.Windows.Core;
using Rensalor.Windows.Platform.Audio;

if (args.Length != 2)
{
    Console.Error.WriteLine("Usage: Rensalor.Windows.Example <gateway address> <wav file>");
    return 2;
}

Environment.SetEnvironmentVariable("RENSALOR_MICROPHONE_WAV", Path.GetFullPath(args[1]));
var client = new RensalorApiClient(
    new HttpClient { BaseAddress = new Uri(args[0]) },
    new SignedIn("example@localhost"),
    RensalorClientIdentity.Windows("1.0.0", "1", "example-device", "stable"));
var router = new WindowsTranscriptionRouter(new NoLocalModel(), client);

// The file plays in real time; stopping a little after its end lets the last pause close the chunk.
TimeSpan length;
using (var reader = new WaveFileReader(args[1])) length = reader.TotalTime;
using var stop = new CancellationTokenSource(length + TimeSpan.FromSeconds(1.5));

var texts = new List<string>();
await foreach (var chunk in new WasapiMicrophoneRecorder().RecordChunksAsync(new VoiceRecordingOptions(), stop.Token))
{
    var request = new WindowsCloudTranscriptionRequest(chunk.WavAudio, "en", string.Empty, chunk.Duration, Guid.NewGuid().ToString());
    var result = await router.TranscribeAsync(WindowsTranscriptionRoute.Cloud, localRuntimeSupported: false, request, _ => false, CancellationToken.None);
    Console.WriteLine($"chunk {texts.Count} ({chunk.Duration.TotalSeconds:0.0} s): {result.Text}");
    texts.Add(result.Text);
}

var merged = string.Join(' ', TranscriptMerger.Merge(texts));
var cleaned = await client.CleanUpAsync(merged, "en", [], string.Empty, CancellationToken.None);
Console.WriteLine($"Dictation: {cleaned}");
return 0;

/// <summary>The gateway stand-in takes the bearer token as the signed-in e-mail address.</summary>
sealed class SignedIn(string email) : IAccessTokenProvider
{
    public ValueTask<string?> GetAccessTokenAsync(CancellationToken cancellationToken) => ValueTask.FromResult<string?>(email);

    public ValueTask<string?> ForceRefreshAccessTokenAsync(CancellationToken cancellationToken) => ValueTask.FromResult<string?>(email);
}

/// <summary>There is no local speech model here; the route never asks for one.</summary>
sealed class NoLocalModel : IWindowsLocalTranscriptionEngine
{
    public Task<string> TranscribeAsync(byte[] wavAudio, string language, CancellationToken cancellationToken) =>
        throw new NotSupportedException("No local speech model.");
}
