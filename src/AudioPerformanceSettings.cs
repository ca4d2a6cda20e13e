using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// How the audio is simulated: frames per output buffer, output buffers and the most voices at once.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioPerformanceSettings : SettingComponent<AudioPerformanceSettings>
{
	[SettingProperty]
	[Range(1f, 8f, "0")]
	public readonly Sync<int> SimulationFramesPerBuffer;

	[SettingProperty]
	[Range(1f, 8f, "0")]
	public readonly Sync<int> OutputBufferSize;

	[SettingProperty]
	[Range(8f, 512f, "0")]
	public readonly Sync<int> MaxVoices;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		SimulationFramesPerBuffer.Value = 4;
		OutputBufferSize.Value = 2;
		MaxVoices.Value = 64;
	}
}
