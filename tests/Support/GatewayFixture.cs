using System.Diagnostics;
using Microsoft.AspNetCore.Builder;
using NAudio.Wave;
using Rensalor.Gateway.Stub;
using Rensalor.Windows.Api;
using Rensalor.Windows.Core;
using Rensalor.Windows.Platform.Audio;

namespace Rensalor.Windows.Tests.Support;

/// <summary>Starts the gateway stand-in on 127.0.0.1 for a test class and stops it afterwards.</summary>
public sealed class GatewayFixture : IAsyncLifetime
{
    private WebApplication? _app;

    public Uri BaseAddress { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        _app = GatewayStub.Create(["--urls", "http://127.0.0.1:0"]);
        await _app.StartAsync();
        BaseAddress = new Uri(_app.Urls.First());
    }

    public async Task DisposeAsync() => await _app!.DisposeAsync();

    /// <summary>A client signed in as a new account, its requests seen by <see cref="Requests"/>.</summary>
    public (RensalorApiClient Client, Tokens Tokens, Requests Requests) Client(string? firstToken = null, WindowsLatencyTracker? tracker = null)
    {
        var email = $"user-{Guid.NewGuid():N}@example.com";
        var tokens = new Tokens(firstToken ?? email, email);
        var requests = new Requests();
        var client = new RensalorApiClient(
            new HttpClient(requests) { BaseAddress = BaseAddress },
            tokens,
            new RensalorClientIdentity("windows", "10.0", "1.0.0", "100", "device-1", "stable"),
            tracker);
        return (client, tokens, requests);
    }

    /// <summary>The sign-in the app hands in: a first token, and the token a refresh gives.</summary>
    public sealed class Tokens(string? first, string refreshed) : IAccessTokenProvider
    {
        public string Email => refreshed;
        public int Refreshes { get; private set; }

        public ValueTask<string?> GetAccessTokenAsync(CancellationToken cancellationToken) => ValueTask.FromResult(first);

        public ValueTask<string?> ForceRefreshAccessTokenAsync(CancellationToken cancellationToken)
        {
            Refreshes++;
            first = refreshed;
            return ValueTask.FromResult<string?>(refreshed);
        }
    }

    /// <summary>Keeps each request's path, headers and body on its way to the server.</summary>
    public sealed class Requests() : DelegatingHandler(new HttpClientHandler())
    {
        public List<(string Path, string Client, string Body)> Sent { get; } = [];

        public Func<string, string, string>? RewriteReply { get; set; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content is null ? string.Empty : await request.Content.ReadAsStringAsync(cancellationToken);
            Sent.Add((request.RequestUri!.AbsolutePath, string.Join(' ', request.Headers.GetValues("X-Rensalor-Client")), body));
            var response = await base.SendAsync(request, cancellationToken);
            if (RewriteReply is not null)
                response.Content = new StringContent(RewriteReply(request.RequestUri.AbsolutePath, await response.Content.ReadAsStringAsync(cancellationToken)));
            return response;
        }
    }
}

public static class SpeechWav
{
    /// <summary>Speaks <paramref name="text"/> with espeak-ng into a WAV file in its own format.</summary>
    public static string Speak(string text, string? path = null)
    {
        path ??= Path.Combine(Path.GetTempPath(), $"speech-{Guid.NewGuid():N}.wav");
        var start = new ProcessStartInfo("espeak-ng") { ArgumentList = { "-s", "140", "-w", path, text } };
        using var process = Process.Start(start)!;
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return path;
    }

    /// <summary>Speech as the recorder hands it on: mono 16 kHz PCM WAV.</summary>
    public static byte[] Mono16Khz(string text)
    {
        using var reader = new WaveFileReader(Speak(text));
        var pcm = new byte[reader.Length];
        reader.ReadExactly(pcm);
        return Pcm16MonoWavConverter.ConvertToMono16KhzWav(pcm, reader.WaveFormat);
    }
}
