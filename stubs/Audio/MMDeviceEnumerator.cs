// Stand-in for NAudio's Windows audio endpoints: one default output (render) endpoint, kept in
// this process, with its master volume and mute, as the output silencing reads and sets them.
namespace NAudio.CoreAudioApi;

public enum DataFlow
{
    Render,
    Capture,
    All
}

public enum Role
{
    Console,
    Multimedia,
    Communications
}

public sealed class MMDeviceEnumerator : IDisposable
{
    private static readonly MMDevice DefaultRender = new("stand-in-speakers", new AudioEndpointVolume());

    public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role) =>
        dataFlow == DataFlow.Render
            ? DefaultRender
            : throw new NotSupportedException("The stand-in has only an output endpoint.");

    public MMDevice GetDevice(string id) =>
        id == DefaultRender.ID ? DefaultRender : throw new ArgumentException($"No audio endpoint '{id}'.", nameof(id));

    public void Dispose()
    {
    }
}

public sealed class MMDevice(string id, AudioEndpointVolume audioEndpointVolume) : IDisposable
{
    public string ID { get; } = id;

    public AudioEndpointVolume AudioEndpointVolume { get; } = audioEndpointVolume;

    public void Dispose()
    {
    }
}

public sealed class AudioEndpointVolume
{
    private float _scalar = 1f;

    public float MasterVolumeLevelScalar
    {
        get => Volatile.Read(ref _scalar);
        set => Volatile.Write(ref _scalar, value is >= 0f and <= 1f ? value : throw new ArgumentOutOfRangeException(nameof(value)));
    }

    public bool Mute { get; set; }
}
