/*
 * Records microphone audio through WASAPI capture and yields it as a stream of WAV chunks. Capture
 * callbacks copy each buffer into a raw-frame channel. A background processor reads those frames,
 * reports a level for each one, and feeds them to a voice chunk assembler. It writes the finished
 * chunks as 16 kHz mono WAV to an output channel, which the iterator yields. Capture runs until
 * the stop token fires, the consumer stops enumerating, or the native side stops; then the raw
 * channel is completed and the processor drains and flushes. A shared lock guards the flag that
 * admits audio and the stop-timeout flag, which decides whether the capture is disposed at once or
 * only after it reports stopped.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using Rensalor.Windows.Core.Audio;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace Rensalor.Windows.Platform.Audio;

public sealed class WasapiMicrophoneRecorder
{
    /// <summary>
    /// Upper bound on waiting for RecordingStopped after StopRecording; on expiry the capture stays
    /// undisposed until it does report.
    /// </summary>
    private static readonly TimeSpan StopCompletionTimeout = TimeSpan.FromSeconds(3);

    /// <summary>
    /// Requires non-null options and a non-negative pre-roll. Because of EnumeratorCancellation, a
    /// token supplied through WithCancellation also arrives as stopToken and ends recording rather
    /// than aborting enumeration.
    /// </summary>
    public async IAsyncEnumerable<RecordedAudio> RecordChunksAsync(
        VoiceRecordingOptions options,
        [EnumeratorCancellation] CancellationToken stopToken,
        Action<float>? onLevel = null)
    {
        ArgumentNullException.ThrowIfNull(options);

        if (options.PreRoll < TimeSpan.Zero)
            throw new ArgumentOutOfRangeException(nameof(options), "Pre-roll must not be negative.");

        var capture = new WasapiCapture();
        // Only dataHandler writes and only the processor reads. Disabling synchronous
        // continuations keeps the reader's work off the native callback thread.
        var rawFrames = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions
        {
            SingleReader = true,
            SingleWriter = true,
            AllowSynchronousContinuations = false,
        });
        var output = Channel.CreateUnbounded<RecordedAudio>(new UnboundedChannelOptions
        {
            SingleReader = true,
            SingleWriter = true,
            AllowSynchronousContinuations = false,
        });
        // Completes with the capture's stop exception or null. It is only ever completed by
        // TrySetResult, so awaiting it never throws.
        var stopped = new TaskCompletionSource<Exception?>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Cleared under sync before the raw channel is completed, so callbacks arriving after that
        // drop their data.
        var acceptAudio = true;
        var captureStarted = false;
        var stopTimedOut = false;
        var sync = new object();
        var waveFormat = capture.WaveFormat;
        EventHandler<WaveInEventArgs> dataHandler = (_, args) =>
        {
            lock (sync)
            {
                if (!acceptAudio || args.BytesRecorded <= 0)
                    return;

                // Copies only the recorded bytes, so the queued frame does not share the event's
                // buffer.
                var frame = args.Buffer.AsSpan(0, args.BytesRecorded).ToArray();
                rawFrames.Writer.TryWrite(frame);
            }
        };
        EventHandler<StoppedEventArgs> recordingStopped = (_, args) => stopped.TrySetResult(args.Exception);

        capture.DataAvailable += dataHandler;
        capture.RecordingStopped += recordingStopped;

        // Starts before capture so frames are consumed as they arrive. CancellationToken.None lets
        // it always run to completion and complete the output channel.
        var processorTask = Task.Run(
            () => ProcessRawFramesAsync(rawFrames.Reader, output.Writer, waveFormat, options, onLevel),
            CancellationToken.None);
        // Runs synchronously up to its first await, so StartRecording happens on the iterator's
        // first MoveNextAsync.
        var captureTask = RunCaptureAsync();

        try
        {
            // Ends when the processor completes the output channel. If it completed with an
            // exception, that exception is rethrown after the buffered chunks. Awaiting
            // captureTask then surfaces start or stop failures.
            await foreach (var recorded in output.Reader.ReadAllAsync(CancellationToken.None).ConfigureAwait(false))
                yield return recorded;

            await captureTask.ConfigureAwait(false);
        }
        finally
        {
            // Reached when the consumer stops enumerating early. Stopping here ends the capture
            // task's wait; if StopRecording throws, the null result releases that wait instead.
            if (captureStarted && !stopped.Task.IsCompleted)
            {
                try
                {
                    capture.StopRecording();
                }
                catch
                {
                    stopped.TrySetResult(null);
                }
            }

            try
            {
                // Failures were already observed by the await after the loop, or the enumeration
                // is being abandoned.
                await captureTask.ConfigureAwait(false);
            }
            catch
            {
            }

            // RecordingStopped stays attached when stop timed out, so the deferred path below can
            // still observe completion.
            capture.DataAvailable -= dataHandler;
            bool disposeCapture;
            lock (sync)
            {
                disposeCapture = !stopTimedOut;
            }

            if (disposeCapture)
            {
                capture.RecordingStopped -= recordingStopped;
                capture.Dispose();
            }
            else
            {
                _ = Task.Run(async () =>
                {
                    // Capture-owned completion path. The caller may stop awaiting
                    // after its timeout, but this path disposes the still-alive
                    // capture once the native capture thread reports completion.
                    try
                    {
                        await stopped.Task.ConfigureAwait(false);
                        capture.RecordingStopped -= recordingStopped;
                        capture.Dispose();
                    }
                    catch
                    {
                    }
                });
            }
        }

        async Task RunCaptureAsync()
        {
            IAsyncDisposable? outputSilence = null;
            try
            {
                // captureStarted is set only after StartRecording returns, so a start failure
                // takes the not-started branch without a stop cue or output silence.
                WindowsRecordingCuePlayback.TryPlayStart();
                capture.StartRecording();
                captureStarted = true;
                outputSilence = WindowsOutputSilenceController.TryAcquire();

                await WaitForUserStopOrNativeStopAsync(stopped.Task, stopToken)
                    .ConfigureAwait(false);
            }
            finally
            {
                // The processor is still shut down and drained here, but its errors are swallowed
                // so the start exception propagates unchanged.
                if (!captureStarted)
                {
                    lock (sync)
                    {
                        acceptAudio = false;
                    }

                    rawFrames.Writer.TryComplete();
                    try
                    {
                        await processorTask.ConfigureAwait(false);
                    }
                    catch
                    {
                        // The original startup failure is the operation result.
                    }
                }
                else
                {
                    // Skipped if the native side already stopped. A StopRecording failure becomes
                    // the stop result so the wait below does not hang.
                    if (!stopped.Task.IsCompleted)
                    {
                        try
                        {
                            capture.StopRecording();
                        }
                        catch (Exception exception)
                        {
                            stopped.TrySetResult(exception);
                        }
                    }

                    Exception? stopException = null;
                    try
                    {
                        // WaitAsync's timeout leaves stopped.Task pending. stopTimedOut, set under
                        // the lock, makes the enumerator's finally defer disposal.
                        stopException = await stopped.Task
                            .WaitAsync(StopCompletionTimeout)
                            .ConfigureAwait(false);
                    }
                    catch (TimeoutException exception)
                    {
                        lock (sync)
                        {
                            stopTimedOut = true;
                        }

                        stopException = new TimeoutException(
                            $"Microphone capture did not stop within {StopCompletionTimeout.TotalSeconds:0} seconds.",
                            exception);
                    }

                    // Audio is refused only after the stop completed or timed out, so frames
                    // delivered before the stop still reach the processor.
                    lock (sync)
                    {
                        acceptAudio = false;
                    }

                    rawFrames.Writer.TryComplete();
                    try
                    {
                        await processorTask.ConfigureAwait(false);
                    }
                    catch (Exception exception)
                    {
                        // A processor failure is reported only when stopping itself succeeded.
                        stopException ??= exception;
                    }

                    // Releases output silence and plays the stop cue before any stop failure is
                    // thrown.
                    await DisposeOutputSilenceAsync(outputSilence).ConfigureAwait(false);

                    WindowsRecordingCuePlayback.TryPlayStop();

                    if (stopException is not null)
                        throw stopException;
                }
            }
        }
    }

    /// <summary>
    /// Returns at once if the token is already cancelled. Otherwise a registration turns
    /// cancellation into a task, and the method returns when that task or the native stop
    /// completes. The registration is disposed on return.
    /// </summary>
    private static async Task WaitForUserStopOrNativeStopAsync(
        Task<Exception?> stoppedTask,
        CancellationToken stopToken)
    {
        if (stopToken.IsCancellationRequested)
            return;

        var cancellationObserved = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        using var registration = stopToken.Register(
            static state => ((TaskCompletionSource)state!).TrySetResult(),
            cancellationObserved);

        var completed = await Task
            .WhenAny(stoppedTask, cancellationObserved.Task)
            .ConfigureAwait(false);
        if (ReferenceEquals(completed, stoppedTask))
            await stoppedTask.ConfigureAwait(false);
    }

    private static async Task ProcessRawFramesAsync(
        ChannelReader<byte[]> reader,
        ChannelWriter<RecordedAudio> writer,
        WaveFormat waveFormat,
        VoiceRecordingOptions options,
        Action<float>? onLevel)
    {
        // The margin allows for clock slack when capping each chunk's byte size.
        var frameMarginBytes = FrameMarginBytes(waveFormat);
        VoiceChunkAssembler? assembler = null;
        try
        {
            // Built inside the try, so options the assembler refuses fail the recording. Each chunk
            // is capped by bytes derived from the native rate; for 48 kHz stereo 16-bit, 192000 B/s
            // over 30 s with a 3840-byte margin.
            assembler = new(
                NativeChunkByteCeiling.FromAverageBytesPerSecond(
                    waveFormat.AverageBytesPerSecond,
                    TimeSpan.FromSeconds(options.VoiceActivity.MaxDurationSeconds),
                    frameMarginBytes),
                options.VoiceActivity,
                options.PreRoll);
            // Runs until the raw channel is completed by the capture task.
            await foreach (var nativePcm in reader.ReadAllAsync(CancellationToken.None).ConfigureAwait(false))
            {
                if (nativePcm.Length == 0)
                    continue;

                var (level, nativeDuration) = Pcm16MonoWavConverter.MeasureLevel(nativePcm, waveFormat);
                // Frames with no measurable duration neither update the level nor reach the
                // assembler.
                if (nativeDuration <= TimeSpan.Zero)
                    continue;

                try
                {
                    // Invoked on the processor's thread for every measured frame.
                    onLevel?.Invoke(level);
                }
                catch
                {
                    // UI telemetry is decoupled from ownership of the native
                    // stream.
                }

                EmitIfPresent(
                    writer,
                    assembler.Process(new CapturedPcmFrame(nativePcm, level, nativeDuration)),
                    waveFormat);
            }

            // Emits the trailing partial chunk, then completes the output so the iterator's loop
            // ends.
            EmitIfPresent(writer, assembler.Flush(), waveFormat);
            writer.TryComplete();
        }
        catch (Exception exception)
        {
            // Do not roll back audio already completed by VAD.
            try
            {
                // assembler is null when its constructor threw, so nothing is flushed then.
                EmitIfPresent(writer, assembler?.Flush(), waveFormat);
            }
            catch
            {
                // Preserve only the original capture/processing failure.
            }

            // The output channel carries the exception to the iterator after the emitted chunks.
            // Rethrowing faults processorTask so the capture task can report it.
            writer.TryComplete(exception);
            throw;
        }
    }

    /// <summary>
    /// Null or empty chunks are skipped. The duration is read back from the converted WAV rather
    /// than from the native PCM.
    /// </summary>
    private static void EmitIfPresent(ChannelWriter<RecordedAudio> writer, byte[]? nativePcm, WaveFormat waveFormat)
    {
        if (nativePcm is null || nativePcm.Length == 0)
            return;

        var wav = Pcm16MonoWavConverter.ConvertToMono16KhzWav(nativePcm, waveFormat);
        writer.TryWrite(new RecordedAudio(wav, Pcm16WavWriter.ReadMono16KhzDuration(wav)));
    }

    /// <summary>
    /// Returns the larger of one block and 20 ms of bytes, computed in long and clamped to int. For
    /// 16 kHz mono 16-bit: 32000 * 20 / 1000 = 640 bytes, against a block of 2, so 640. A negative
    /// rate counts as zero.
    /// </summary>
    private static int FrameMarginBytes(WaveFormat format)
    {
        var blockAlign = Math.Max(1, format.BlockAlign);
        var clockSlack = (int)Math.Min(
            int.MaxValue,
            Math.Max(0L, format.AverageBytesPerSecond) * 20L / 1000L);
        return Math.Max(blockAlign, clockSlack);
    }

    private static async Task DisposeOutputSilenceAsync(IAsyncDisposable? outputSilence)
    {
        // Null when TryAcquire returned nothing or capture never started.
        if (outputSilence is null)
            return;

        try
        {
            await outputSilence.DisposeAsync().ConfigureAwait(false);
        }
        catch
        {
            // Output monitoring is best-effort and must never hide microphone
            // capture success or failure.
        }
    }
}
