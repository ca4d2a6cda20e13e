using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using SkyFrost.Base;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// Outputs play at the volumes of the audio settings, which every engine of the process shares,
/// so these run one after another with the userspace tests.
/// </summary>
[Collection("Userspace")]
public class AudioTests
{
	private static async Task<(Engine engine, World world, AudioListener listener)> StartAsync()
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }));
		World userspace = Userspace.UserspaceWorld;
		if (userspace.GetGloballyRegisteredComponent<SettingManagersManager>() == null)
		{
			userspace.RunSynchronously(delegate
			{
				userspace.AddSlot("Settings").AttachComponent<SettingManagersManager>();
			});
		}
		// Until this engine's settings are made, the active ones may be an earlier engine's
		for (int i = 0; i < 100 && (Settings.GetActiveSetting<AudioVolumeSettings>()?.World != userspace || Settings.GetActiveSetting<UserRestrictionsSettings>()?.World != userspace); i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
		// This engine's own world manager: Userspace.StartLocal goes to the engine started last in the process
		World world = engine.WorldManager.StartLocal();
		engine.WorldManager.FocusWorld(world);
		AudioListener listener = world.AddSlot("Ear").AttachComponent<AudioListener>();
		return (engine, world, listener);
	}

	/// <summary>
	/// A sine clip played by a clip player through an output at the distance in front of the ear.
	/// </summary>
	private static AudioOutput AddSine(World world, float distance)
	{
		Slot slot = world.AddSlot("Sine");
		slot.GlobalPosition = new float3(0f, 0f, distance);
		SineWaveClip clip = slot.AttachComponent<SineWaveClip>();
		AudioClipPlayer player = slot.AttachComponent<AudioClipPlayer>();
		player.Clip.Target = clip;
		player.Loop = true;
		player.Play();
		AudioOutput output = slot.AttachComponent<AudioOutput>();
		output.Source.Target = player;
		return output;
	}

	/// <summary>
	/// Lets the engine update and the audio thread render a while, then gives the RMS of the
	/// listener's mixed frame.
	/// </summary>
	private static async Task<float> MixedLevel(Engine engine, AudioListener listener)
	{
		for (int i = 0; i < 30; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		StereoSample[] frame = new StereoSample[engine.AudioSystem.SimulationFrameSize];
		listener.Read<StereoSample>(frame, engine.AudioSystem.Simulator);
		double sum = 0;
		foreach (StereoSample sample in frame)
			sum += sample.left * sample.left + sample.right * sample.right;
		return (float)Math.Sqrt(sum / (frame.Length * 2));
	}

	[Fact]
	public async Task PlaybackJob_ClipPlayerIsMixedAtTheListener_QuieterFarByRolloff_SilentWhenDisabled()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		AudioOutput output = AddSine(world, 2f);
		float near = await MixedLevel(engine, listener);
		// Inverse-distance rolloff from 1 to 500: about half the amplitude at 2, a twentieth at 20
		Assert.InRange(near, 0.25f, 0.45f);

		output.Slot.GlobalPosition = new float3(0f, 0f, 20f);
		float far = await MixedLevel(engine, listener);
		Assert.InRange(far / near, 0.05f, 0.15f);

		output.Enabled = false;
		Assert.Equal(0f, await MixedLevel(engine, listener));
		await engine.Shutdown();
	}

	[Fact]
	public async Task PlaybackJob_ADisabledListenerWithNoUserHearsNothing()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		AddSine(world, 2f);
		listener.Enabled = false;
		Assert.Equal(0f, await MixedLevel(engine, listener));
		Assert.False(listener.IsRegistered);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ReverbJob_ListenerEffectLeavesATailAfterTheSourceStops()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		AudioZitaReverb reverb = world.AddSlot("Reverb").AttachComponent<AudioZitaReverb>();
		listener.Effects.Add(reverb);
		AudioOutput output = AddSine(world, 2f);
		float playing = await MixedLevel(engine, listener);
		Assert.True(playing > 0.05f);

		// Dry, the mix is silent as soon as the output stops; the reverb rings on (RT60 1.2 s)
		output.Enabled = false;
		float tail = await MixedLevel(engine, listener);
		Assert.InRange(tail, 1e-3f, playing);
		await engine.Shutdown();
	}

	[Fact]
	public async Task AnalysisJob_VolumeMeterAndVisemesFollowThePlayingSource()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		AudioOutput output = AddSine(world, 2f);
		VolumeMeter meter = output.Slot.AttachComponent<VolumeMeter>();
		VisemeAnalyzer visemes = output.Slot.AttachComponent<VisemeAnalyzer>();
		visemes.AnalyzerEngine.Value = VisemeAnalyzerEngine.OpenLipSync;
		meter.Source.Target = output.Source.Target;
		visemes.Source.Target = output.Source.Target;
		await MixedLevel(engine, listener);
		// A full-scale sine averages 2/pi in magnitude and opens the mouth
		Assert.InRange(meter.Volume.Value, 0.6f, 0.67f);
		Assert.True(visemes.Silence.Value < 0.5f);
		Assert.True(visemes[Viseme.aa].Value > 0f);

		((AudioClipPlayer)output.Source.Target).Stop();
		await MixedLevel(engine, listener);
		Assert.Equal(0f, meter.Volume.Value);
		Assert.Equal(1f, visemes.Silence.Value, 3);
		await engine.Shutdown();
	}

	[Fact]
	public async Task DevicesJob_NoDevicesReported_LocalInputStreamSelectsNoneAndIsSilent()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		Assert.Equal(0, engine.AudioSystem.AudioInputCount);
		Assert.Null(engine.AudioSystem.DefaultAudioInput);
		Assert.Equal(-1, engine.AudioSystem.FindAudioInputIndex(world, "Microphone", false, true));

		Slot slot = world.AddSlot("Microphone");
		LocalAudioDeviceStream stream = slot.AttachComponent<LocalAudioDeviceStream>();
		slot.AttachComponent<AudioOutput>().Source.Target = stream;
		Assert.Equal(0f, await MixedLevel(engine, listener));
		// A failing update would have disabled it
		Assert.True(stream.Enabled);
		await engine.Shutdown();
	}

	[Fact]
	public async Task RecordingJob_InputPassesTheVoiceFiltersIntoTheRecordingFromTheFirstLoudSample()
	{
		(Engine engine, World world, AudioListener listener) = await StartAsync();
		AudioInput input = new AudioInput("Test input", "test", engine.InputInterface, AudioInputType.CaptureDevice, false);
		input.SetSampleRate(engine.AudioSystem.SampleRate);
		AudioInputRecorder recorder = new AudioInputRecorder(input, new WavEncodeSettings(), null, 0.05f);
		recorder.StartRecording(false);

		// 10 ms chunks as a device hands them over: 0.1 s of silence, then 0.5 s of a 0.5 sine
		StereoSample[] chunk = new StereoSample[480];
		double position = 0;
		StereoSample last = default;
		for (int i = 0; i < 60; i++)
		{
			for (int j = 0; j < chunk.Length; j++)
				chunk[j] = StereoSample.FromMono(i < 10 ? 0f : 0.5f * MathF.Sin((i * chunk.Length + j) * 0.0576f));
			input.WriteSamples<StereoSample>(chunk, ref position, ref last);
		}
		AudioX audio = recorder.FinishRecording();

		// The denoiser fades in from silence over one block, so the first loud sample lies within its 128 samples
		Assert.InRange(audio.SampleCount, 50 * 480 - 128, 50 * 480);
		float peak = 0f;
		foreach (float sample in audio.RawSamples.AsSpan(0, audio.SampleCount))
			peak = MathF.Max(peak, MathF.Abs(sample));
		// Normalization raises the voice toward full scale but never past it
		Assert.InRange(peak, 0.8f, 1.0001f);
		await engine.Shutdown();
	}

	[Fact]
	public async Task VoiceJob_AUsersOpusVoiceStreamIsEncodedSentAndDecodedOnTheHost()
	{
		(Engine engine, World host, AudioListener _) = await StartAsync();
		host.AccessLevel = SessionAccessLevel.Anyone;
		LNL_Listener lnl = host.StartSession().Connections.Listener.Listeners.OfType<LNL_Listener>().First();
		World joiner = engine.WorldManager.StartLocal();
		Task<bool> join = Session.JoinSession(joiner, new Uri[1] { new Uri($"lnl://127.0.0.1:{lnl.Port}") });
		OpusStream<MonoSample> voice = null;
		OpusStream<MonoSample> received = null;
		for (int i = 0; i < 1000 && received == null; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
			if (join.IsCompleted && voice == null)
			{
				Assert.True(await join);
				joiner.RunSynchronously(() => voice = CommonAvatarBuilder.GetStreamOrAdd<OpusStream<MonoSample>>(joiner.LocalUser, "Voice", out _));
			}
			if (voice != null)
				received = host.ReferenceController.GetObjectOrNull(voice.ReferenceID) as OpusStream<MonoSample>;
		}
		Assert.NotNull(received);

		// 0.2 s of a half-scale 600 Hz sine, in 10 ms chunks as the input hands them to the stream
		MonoSample[] chunk = new MonoSample[480];
		CircularBufferWriteState<MonoSample> state = default;
		for (int i = 0; i < 20; i++)
		{
			for (int j = 0; j < chunk.Length; j++)
				chunk[j] = new MonoSample(0.5f * MathF.Sin((i * chunk.Length + j) * 2f * MathF.PI * 600f / 48000f));
			voice.Write<MonoSample>(chunk, ref state);
		}
		for (int i = 0; i < 500 && received.Samples < 9600; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		Assert.Equal(9600, received.Samples);
		Assert.Equal(10, received.TotalPacketCount);
		Assert.Equal(0, received.LostPacketCount);

		MonoSample[] decoded = new MonoSample[9600];
		received.Read<MonoSample>(decoded, engine.AudioSystem.Simulator);
		double sum = 0;
		foreach (MonoSample sample in decoded.AsSpan(4800))
			sum += sample.amplitude * sample.amplitude;
		// The sine's RMS is 0.5 / sqrt(2), about 0.35; the lossy codec keeps it near that
		Assert.InRange(Math.Sqrt(sum / 4800), 0.25, 0.45);
		await engine.Shutdown();
	}
}
