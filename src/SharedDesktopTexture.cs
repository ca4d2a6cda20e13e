/*
 * Streams one desktop display, optionally with captured audio, from the owning user through FFmpeg
 * to an RTSP path on MediaMTX, while other users get a video texture that plays that stream back.
 * Initialize picks an audio input, records whether audio is included, claims ownership and
 * attaches a desktop capture provider. It then starts RunDesktopStream on a background task. That
 * task builds an ordered list of encoders and restarts FFmpeg in a loop. When the error callback
 * has flagged an encoder failure, the loop moves on to the next encoder. OnDispose cancels the
 * shared token, which ends the FFmpeg run and stops the loop.
 */
using Elements.Assets;
using Elements.Core;
using FFMpegCore;
using FFMpegCore.Arguments;
using FFMpegCore.Enums;
using FFMpegCore.Pipes;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace FenrefenEngine;

public class SharedDesktopTexture : SharedVideoTextureBase
{
    /// <summary>
    /// Synced flag telling every user whether the stream carries audio; CreateStreamingPaths passes
    /// it on when the MediaMTX path is created.
    /// </summary>
    public readonly Sync<bool> IncludesAudio;

    private DesktopTextureProvider? _desktopTexture;
    /// <summary>
    /// One source created in OnAwake; its token cancels the running FFmpeg process and is checked
    /// by the restart loop.
    /// </summary>
    private CancellationTokenSource? _cancellationToken;

    /// <summary>
    /// Set from the FFmpeg error callback during a run and read and cleared in the exception
    /// handler of RunDesktopStream to decide whether to switch encoders.
    /// </summary>
    private bool _encoderFailure;

    /// <summary>
    /// Bundles a codec name with optional extra output arguments and an optional hook that appends
    /// video filters after capture; each Apply method returns the options it was given so the steps
    /// can be chained.
    /// </summary>
    private class EncoderOption
    {
        public readonly string encoderName;
        public readonly string? customArguments;
        public readonly Action<VideoFilterOptions>? filtersOptions;

        public EncoderOption(string name, string? customArguments = null, Action<VideoFilterOptions>? filtersOptions = null)
        {
            this.encoderName = name;
            this.customArguments = customArguments;
            this.filtersOptions = filtersOptions;
        }

        public FFMpegArgumentOptions ApplyCustomArguments(FFMpegArgumentOptions options)
        {
            if (!String.IsNullOrWhiteSpace(this.customArguments))
                options.WithCustomArgument(this.customArguments);

            return options;
        }

        public FFMpegArgumentOptions UseCodec(FFMpegArgumentOptions options)
        {
            options.WithVideoCodec(this.encoderName);
            return options;
        }

        public VideoFilterOptions ApplyFilterOptions(VideoFilterOptions options)
        {
            this.filtersOptions?.Invoke(options);
            return options;
        }

        /// <summary>
        /// Lets a bare codec name be added to an encoder list, creating an option with no custom
        /// arguments and no filters.
        /// </summary>
        public static implicit operator EncoderOption(string name)
        {
            return new EncoderOption(name);
        }
    }

    /// <summary>
    /// Only the world authority creates MediaMTX paths for this texture, so the base class creates
    /// its init gate only there.
    /// </summary>
    protected override bool LocalRequiresMediaMTX => this.World.IsAuthority;

    /// <summary>
    /// Prefers the playback texture that non-owners create in OnAwake and otherwise falls back to
    /// the owner's desktop capture provider, which exists only after Initialize.
    /// </summary>
    protected override ITexture2DProvider ActiveProvider => (ITexture2DProvider?)this._videoTexture ?? (ITexture2DProvider?)this._desktopTexture;

    protected override void OnAwake()
    {
        base.OnAwake();

        this._cancellationToken = new CancellationTokenSource();

        // Workaround to avoid decoding our own stream
        if (!this.IsLocalUserOwner)
            this.CreateVideoTexture();
    }

    /// <summary>
    /// Throws before any state changes if the desktop is disabled, the display is null or its
    /// handle is zero. It throws again inside InitializeOwner if a token is already set or the
    /// local user is not the owner.
    /// </summary>
    public void Initialize(PriviledgedResourceToken token, Display display, int verticalResolution, int fps, float bitrateMbps, bool captureAudio)
    {
        if (Engine.Config?.DisableDesktop ?? false)
            throw new InvalidOperationException("Cannot initialize desktop texture - desktop is disabled");

        ArgumentNullException.ThrowIfNull(display);
        if (display.DisplayHandle == 0)
            throw new ArgumentException("Given display does not have a proper handle available");

        AudioInput? captureAudioOutput = null;
        // Audio choice: first an application loopback input; failing that, the input whose
        // DeviceID matches the system default output; otherwise no audio.
        if (captureAudio)
        {
            captureAudioOutput = this.Engine.AudioSystem.AudioInputs.FirstOrDefault(
                d => d.InputType == AudioInputType.ApplicationLoopback);

            if (captureAudioOutput == null)
            {
                UniLog.Log("Could not find application loopback input. Using system default audio device as fallback. Will include Resonite audio.");
                AudioOutputDriver? defInput = this.Engine.AudioSystem.AudioOutputs.FirstOrDefault(o => o.IsSystemDefault);
                if (defInput is not null)
                    captureAudioOutput = this.Engine.AudioSystem.AudioInputs.FirstOrDefault(
                        d => d.InputType == AudioInputType.OutputDevice && d.DeviceID == defInput.DeviceID);
            }
        }

        // Set before streaming starts, because RunDesktopStream creates the MediaMTX path from
        // this value on the authority.
        this.IncludesAudio.Value = captureAudioOutput != null;

        this.InitializeOwner(token);

        UniLog.Log($"Starting desktop streaming: {display}");
        int displayIndex = display.DisplayIndex;
        this._desktopTexture = this.World.LocalSlot.AttachComponent<DesktopTextureProvider>();
        this._desktopTexture.DisplayIndex.Value = displayIndex;
        // The provider gets a derived token that also requires its DisplayIndex to still equal the
        // index captured here.
        this._desktopTexture.AssignToken(new PriviledgedResourceToken(token, () => this._desktopTexture.DisplayIndex.Value == displayIndex));
        this.StartTask(async () => await this.RunDesktopStream(display, verticalResolution, fps, bitrateMbps, captureAudioOutput));
    }

    protected override void OnVideoTextureCreated(VideoTextureProvider provider)
    {
        provider.WrapModeU.Value = TextureWrapMode.Clamp;
        provider.WrapModeV.Value = TextureWrapMode.Clamp;
    }

    /// <summary>
    /// Returns at most one hardware encoder, chosen by a case-insensitive substring match on the
    /// GPU vendor string, followed by the software encoder, which is always last. If the debug
    /// setting forces software encoding, or no vendor matches, the list holds only the software
    /// entry.
    /// </summary>
    private List<EncoderOption> BuildEncoders()
    {
        bool forceSoftwareEncode = Settings.GetActiveSetting<DebugSettings>()?.ForceSoftwareVideoEncoder.Value ?? false; // allows dev to force-test software encode

        List<EncoderOption> encoders = new List<EncoderOption>();

        if (!forceSoftwareEncode)
        {
            string gpuManufacturer = this.Engine.SystemInfo.GPU;

            if (gpuManufacturer.Contains("nvidia", StringComparison.InvariantCultureIgnoreCase))
            {
                encoders.Add(new EncoderOption("h264_nvenc"));
            }
            else if (gpuManufacturer.Contains("amd", StringComparison.InvariantCultureIgnoreCase))
            {
                encoders.Add("h264_amf");
            }
            else if (gpuManufacturer.Contains("intel", StringComparison.InvariantCultureIgnoreCase))
            {
                // This hardware encoder also needs a device initialized and bound to the filter
                // graph through extra global arguments.
                encoders.Add(new EncoderOption("h264_qsv", "-init_hw_device qsv=hw -filter_hw_device hw"));
            }
            else
            {
                UniLog.Warning("Unsupported GPU manufacturer, will use fallback encoder");
            }
        }

        // Fallback to software encoding
        encoders.Add(
            new EncoderOption("libopenh264 -allow_skip_frames 1", null,
                filters =>
                {
                    filters.HardwareDownload();
                    filters.Format("bgra");
                    filters.Format("yuv420p");
                })
        );

        return encoders;
    }

    /// <summary>
    /// Builds one FFmpeg run. Video is produced by a capture filter on the display handle, so the
    /// only pipe input is the optional raw audio. The output width keeps the display's aspect
    /// ratio: a 1920x1080 display with verticalResolution 720 gives 1.777… × 720 = 1280.
    /// </summary>
    private FFMpegArgumentProcessor BuildArguments(string outputUrl, Display display, int verticalResolution, int fps,
                                                   float bitrateMbps, EncoderOption encoder, RawWriteableAudioPipeSource? audioSource)
    {
        double aspectRatio = (double)display.Resolution.x / display.Resolution.y;
        int horizontalResolution = MathX.RoundToInt(verticalResolution * aspectRatio);

        bool hasAudio = audioSource != null;

        var processor = (
                            hasAudio
                                ? FFMpegArguments.FromPipeInput(audioSource)
                                : FFMpegArguments.FromNoInput())
                       .OutputToUrl(outputUrl, options =>
                        {
                            options.WithTimeout(TimeSpan.FromSeconds(10));
                            encoder.ApplyCustomArguments(options);

                            // With audio, the audio timestamps come from the wall clock at start
                            // plus the sample count. Video PTS is set from RTCTIME further down,
                            // so both streams share a wall-clock base, and copyts with
                            // start_at_zero keep that alignment in the output.
                            if (hasAudio)
                            {
                                options.WithCustomArgument("-muxdelay 0.3 -muxpreload 0.3");
                                options.WithCustomArgument("-af \"asetpts=(RTCSTART/(TB*1000000))+(N/SR/TB)\"");
                            }

                            options.WithVideoFilters(filters =>
                            {
                                filters.CaptureMonitor(
                                    display.DisplayHandle,
                                    new GraphicsCaptureOptions(
                                        size: new Size(horizontalResolution, verticalResolution),
                                        resizeMode: ResizeMode.Stretch,
                                        scaleMode: ScaleMode.Default,
                                        requestedFrameRate: fps,
                                        suppressEdgeborder: true));
                                // Forces a constant output rate after capture; encoder-specific
                                // filters, such as the software download and format conversion,
                                // come after it.
                                filters.ForceFPS(fps);
                                encoder.ApplyFilterOptions(filters);

                                if (hasAudio)
                                {
                                    filters.SetTimebaseToDefault();
                                    filters.SetPTS("RTCTIME/(TB*1000000)");
                                }
                            });

                            encoder.UseCodec(options);
                            // The requested rate is multiplied by 1024 and rounded, so 2.5 becomes
                            // 2560.
                            options.WithVideoBitrate(MathX.RoundToInt(bitrateMbps * 1024));

                            if (hasAudio)
                            {
                                options.WithAudioCodec("aac")
                                       .WithAudioBitrate(AudioQuality.Normal); // 128 kbit

                                options.CopyTimestamps();
                                options.StartAtZero();
                            }

                            // Publishes to the RTSP URL over TCP, with FFmpeg's output format
                            // forced to rtsp.
                            options.WithCustomArgument("-rtsp_transport tcp");
                            options.ForceFormat("rtsp");
                        })
                       .NotifyOnError(OnFFmpegError);

        // also run options
        processor.WithLogLevel(FFMpegLogLevel.Warning);
        processor.NotifyOnOutput(str => UniLog.Log($"[FFMpeg] {str}"));
        // Ties the process to the component's token so disposal ends the run with an
        // OperationCanceledException.
        processor.CancellableThrough(this._cancellationToken!.Token);

        return processor;
    }

    /// <summary>
    /// Every message is logged as an error. Only messages containing one of the listed substrings
    /// set the flag that makes the loop try another encoder.
    /// </summary>
    private void OnFFmpegError(string error)
    {
        if (error.Contains("Error encoding a frame"))
            _encoderFailure = true;
        if (error.Contains("Error while opening encoder"))
            _encoderFailure = true;
        if (error.Contains("Error submitting video frame to the encoder"))
            _encoderFailure = true;
        if (error.Contains("Error encoding a frame"))
            _encoderFailure = true;
        if (error.Contains("Driver does not support the required nvenc API version"))
            _encoderFailure = true;
        if (error.Contains("SubmitInput() failed with error 18"))
            _encoderFailure = true;
        if (error.Contains("Could not open encoder before EOF"))
            _encoderFailure = true;

        UniLog.Error($"[FFMpeg] {error}");
    }

    /// <summary>
    /// Runs off the main thread until the component is removed, cancelled or the engine shuts down.
    /// The authority first sets up MediaMTX and publishes to port 8554; any other owner publishes
    /// through the tunnel port from ListenerPort.
    /// </summary>
    private async Task RunDesktopStream(Display display, int verticalResolution, int fps, float bitrateMbps,
                                        AudioInput? captureAudio)
    {
        List<EncoderOption> encoders = this.BuildEncoders();
        int encoder_index = 0;
        await default(ToBackground);

        try
        {
            int port;
            if (this.World.IsAuthority)
            {
                await this.InitializeMediaMTX();
                port = 8554;
            }
            else
                port = this.ListenerPort;

            string outputUrl = $"rtsp://127.0.0.1:{port}/{RTSP_Path}";

            // Each pass builds a fresh audio pipe, subscribes it to the input and runs FFmpeg. A
            // normal exit or an error without the encoder flag retries the same encoder.
            do
            {
                AudioSamplesHandler? pipeCallback = null;

                try
                {
                    RawWriteableAudioPipeSource? audioSource = null;
                    if (captureAudio != null)
                    {
                        // Stereo at the engine's sample rate, stamped with wall-clock time so the
                        // audio lines up with the RTCTIME-based video timestamps.
                        audioSource = new RawWriteableAudioPipeSource(16384)
                        {
                            Channels = 2,
                            SampleRate = (uint)this.Engine.AudioSystem.SampleRate,
                            UseWallClock = true
                        };
                        pipeCallback = (buffer) =>
                        {
                            audioSource.WriteAudioData(buffer.AsSampleBuffer());
                        };
                        captureAudio.NewRawSamples += pipeCallback;
                    }

                    FFMpegArgumentProcessor? processor = this.BuildArguments(outputUrl, display, verticalResolution, fps, bitrateMbps, encoders[encoder_index], audioSource);

                    UniLog.Log("FFmpeg start arguments: " + processor.Arguments);


                    UniLog.Log("Starting desktop streaming to URL: " + outputUrl);

                    await processor.ProcessAsynchronously().ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    UniLog.Log("Stopped FFmpeg for desktop stream " + outputUrl);
                }
                catch (Exception e)
                {
                    UniLog.Error($"Exception running desktop stream:\n{e}", true);

                    if (this._encoderFailure)
                    {
                        UniLog.Log("Detected encoder failure, switching to next encoder");
                        // Wraps around: with a list of two, a failure at index 1 moves to 2, which
                        // is reset to 0.
                        encoder_index++;
                        if (encoder_index >= encoders.Count) encoder_index = 0; // Reset to the first encoder if we run out
                        this._encoderFailure = false;
                    }
                }
                finally
                {
                    if (captureAudio != null)
                    {
                        // Unsubscribed on every exit from the pass so restarts never leave old
                        // pipes attached to the input.
                        captureAudio.NewRawSamples -= pipeCallback;
                    }
                }


            }
            while (!this.IsRemoved && !this._cancellationToken!.IsCancellationRequested && !this.Engine.IsShuttingDown);
        }
        catch (Exception e)
        {
            UniLog.Error($"Exception running desktop stream:\n{e}", true);
        }
    }

    /// <summary>
    /// Creates one offline-capable path under the shared RTSP_Path, marked with audio when
    /// IncludesAudio is set and fed by a publisher.
    /// </summary>
    protected override async Task<List<MediaMTX_Path>> CreateStreamingPaths()
    {
        List<MediaMTX_Path> paths = new List<MediaMTX_Path>();

        paths.Add(await this.Engine.MultimediaServices.MediaMTX!
                        .CreateVideoStreamingPath(this.RTSP_Path, this.IncludesAudio, offlineStream: true, MediaMTX_PublisherSource.Instance));
        return paths;
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        // Cancelling first stops FFmpeg and the restart loop before the capture provider is
        // destroyed.
        this._cancellationToken!.Cancel();
        this._cancellationToken.Dispose();

        this._desktopTexture?.Destroy();
        this._desktopTexture = null;
    }
}
