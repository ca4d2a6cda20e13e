/*
 * Holds one shared MiniAudioEngine and keeps the audio system's SoundFlow capture and playback
 * devices in step with what that engine reports. Initialize stores the input interface, registers
 * InitializeDevices as the audio refresh callback and runs it once. Format, AudioSystem and the
 * device constructors all read that stored interface, so Initialize must come first. Each
 * enumeration pass creates and registers devices it has not seen before, and reconnects known
 * devices that are disconnected. It disconnects registered devices that the engine no longer
 * lists, then logs a summary of the changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Elements.Assets;
using Elements.Core;
using SoundFlow.Backends.MiniAudio;
using SoundFlow.Structs;

namespace FenrefenEngine;

/// <summary>
/// Core driver for the SoundFlow backend.
/// </summary>
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable")]
public static class SoundFlowAudioDriver
{
    /// <summary>
    /// Set on the first Initialize call, so any later call returns at once and the refresh callback
    /// is registered only once.
    /// </summary>
    private static bool _initialized;

    /// <summary>
    /// Every playback and capture device is initialized through this engine, both when streaming
    /// and when briefly opened to read its settings.
    /// </summary>
    internal static readonly MiniAudioEngine engine;

    [AllowNull]
    internal static InputInterface inputInterface;

    static SoundFlowAudioDriver()
    {
        engine = new MiniAudioEngine();
    }

    /// <summary>
    /// A new format object is built on each access: two channels of 32-bit float at the audio
    /// system's current sample rate.
    /// </summary>
    internal static AudioFormat Format =>
        new AudioFormat()
        {
            Channels = 2,
            Format = SoundFlow.Enums.SampleFormat.F32,
            // Since both record and play devices are kind of stitched together
            // we have to pick something neither will complain about.
            SampleRate = AudioSystem.SampleRate,
        };

    internal static AudioSystem AudioSystem => inputInterface.Engine.AudioSystem;

    /// <summary>
    /// Initializes the driver for the given input interface.
    /// </summary>
    public static void Initialize(InputInterface inputInterface)
    {
        if (_initialized)
        {
            return;
        }
        _initialized = true;

        SoundFlowAudioDriver.inputInterface = inputInterface;
        // The callback is registered before the first pass, so later audio refreshes run the same
        // enumeration again.
        AudioSystem.RegisterAudioRefresh(InitializeDevices);
        InitializeDevices();
    }

    private static void InitializeDevices()
    {
        UniLog.Log("Enumerating audio devices:\n");
        engine.UpdateDevicesInfo();
        // The device lists are copied into arrays, so every comparison in this pass uses the same
        // snapshot.
        DeviceInfo[] captureDevices = [.. engine.CaptureDevices];
        DeviceInfo[] playbackDevices = [.. engine.PlaybackDevices];
        // These queries are lazy and are evaluated again on each enumeration. Devices registered
        // in the loops below therefore show up in later lookups. They are never disconnected here,
        // because they are in the snapshot.
        IEnumerable<SoundFlowRecordingDevice> registeredCaptures =
#pragma warning disable CA1859 // Use concrete types when possible for improved performance
            AudioSystem.AudioInputs.Where(input => input is SoundFlowRecordingDevice).Cast<SoundFlowRecordingDevice>();
#pragma warning restore CA1859 // Use concrete types when possible for improved performance
        IEnumerable<SoundFlowPlaybackDevice> registeredPlaybacks =
#pragma warning disable CA1859 // Use concrete types when possible for improved performance
            AudioSystem.AudioOutputs.Where(output => output is SoundFlowPlaybackDevice).Cast<SoundFlowPlaybackDevice>();
#pragma warning restore CA1859 // Use concrete types when possible for improved performance

        StringBuilder connectedInputStr = new StringBuilder();
        StringBuilder connectedOutputStr = new StringBuilder();
        StringBuilder discInputStr = new StringBuilder();
        StringBuilder discOutputStr = new StringBuilder();

        foreach (DeviceInfo device in captureDevices)
        {
            // Capture devices are matched by comparing the engine's device name with the
            // registered input's DeviceID.
            var input = registeredCaptures.FirstOrDefault(input => device.Name == input.DeviceID);
            if (input == null)
            {
                input = new SoundFlowRecordingDevice(device);
                AudioSystem.RegisterAudioInput(input);
            }
            else if (input.IsConnected)
            {
                // A device that is already connected is skipped before logging, so only new or
                // reconnected devices are listed.
                continue;
            }
            else
            {
                input.Connected(device);
            }
            connectedInputStr.AppendLine($"+ {device}");
        }

        foreach (DeviceInfo device in playbackDevices)
        {
            var output = registeredPlaybacks.FirstOrDefault(output => device.Name == output.Name);
            if (output == null)
            {
                output = new SoundFlowPlaybackDevice(device);
                AudioSystem.RegisterAudioOutput(output);
            }
            else if (output.IsConnected)
            {
                continue;
            }
            else
            {
                output.Connected(device);
            }
            connectedOutputStr.AppendLine($"+ {device}");
        }

        foreach (SoundFlowRecordingDevice input in registeredCaptures)
        {
            // A device is disconnected only if it is missing from the snapshot and still
            // connected, so each removal is logged once.
            if (!captureDevices.Any(device => device.Name == input.DeviceID) && input.IsConnected)
            {
                input.Disconnected();
                discInputStr.AppendLine($"- {input.Info}");
            }
        }

        foreach (SoundFlowPlaybackDevice output in registeredPlaybacks)
        {
            if (!playbackDevices.Any(device => device.Name == output.DeviceID) && output.IsConnected)
            {
                output.Disconnected();
                discOutputStr.AppendLine($"- {output.Info}");
            }
        }

        // Disconnections also set this flag, so the "no changes" line appears only when nothing
        // was added, reconnected or removed.
        var anyNewDevs = false;
        if (connectedInputStr.Length > 0)
        {
            UniLog.Log($"CONNECTED input device(s):\n{connectedInputStr}");
            anyNewDevs = true;
        }
        if (connectedOutputStr.Length > 0)
        {
            UniLog.Log($"CONNECTED output device(s):\n{connectedOutputStr}");
            anyNewDevs = true;
        }
        if (discInputStr.Length > 0)
        {
            UniLog.Log($"DISCONNECTED input device(s):\n{discInputStr}");
            anyNewDevs = true;
        }
        if (discOutputStr.Length > 0)
        {
            UniLog.Log($"DISCONNECTED output device(s):\n{discOutputStr}");
            anyNewDevs = true;
        }
        if (!anyNewDevs)
        {
            UniLog.Log("No changes to connected audio devices. :)\n");
        }
    }
}
