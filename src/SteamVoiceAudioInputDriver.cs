using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Steamworks;

namespace FenrefenEngine;

/// <summary>
/// Steam's voice chat microphone as an audio input (used in place of the system's one during
/// Remote Play). While the input is active Steam records; the recorded voice is decompressed at
/// the engine's sample rate (16-bit mono) and written to the input every 10 ms.
/// </summary>
public class SteamVoiceAudioInputDriver
{
	private AudioInput _input;

	private bool _recording;

	private byte[] _compressed = new byte[8192];

	private byte[] _decompressed = new byte[65536];

	private float[] _samples = new float[32768];

	private double _position;

	private MonoSample _lastSample;

	public void Initialize(SteamConnector connector)
	{
		Engine engine = connector.Engine;
		_input = new AudioInput(SteamConnector.VOICE_DEVICE_NAME, SteamConnector.VOICE_DEVICE_ID, engine.InputInterface, AudioInputType.CaptureDevice, isDefault: false);
		_input.SetSampleRate(engine.AudioSystem.SampleRate);
		_input.ActiveChanged += OnActiveChanged;
		_input.Connected();
		engine.AudioSystem.RegisterAudioInput(_input);
	}

	private void OnActiveChanged(AudioInput input, bool active)
	{
		if (active == _recording)
		{
			return;
		}
		_recording = active;
		if (active)
		{
			SteamUser.StartVoiceRecording();
			Task.Run(RecordLoop);
		}
		else
		{
			SteamUser.StopVoiceRecording();
		}
	}

	private async Task RecordLoop()
	{
		uint sampleRate = (uint)_input.SampleRate;
		while (_recording)
		{
			if (SteamUser.GetAvailableVoice(out uint available) == EVoiceResult.k_EVoiceResultOK && available > 0 && SteamUser.GetVoice(true, _compressed, (uint)_compressed.Length, out uint compressedSize) == EVoiceResult.k_EVoiceResultOK && SteamUser.DecompressVoice(_compressed, compressedSize, _decompressed, (uint)_decompressed.Length, out uint size, sampleRate) == EVoiceResult.k_EVoiceResultOK)
			{
				int count = (int)size / 2;
				for (int i = 0; i < count; i++)
				{
					_samples[i] = BitConverter.ToInt16(_decompressed, i * 2) / 32768f;
				}
				_input.WriteSamples<MonoSample>(_samples.AsSpan(0, count).AsMonoBuffer(), ref _position, ref _lastSample);
			}
			await Task.Delay(10).ConfigureAwait(false);
		}
	}
}
