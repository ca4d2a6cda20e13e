using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// The engine's audio: made with the engine (worlds read its time from their first update on),
/// started after input, since a headless engine picks no audio device.
/// </summary>
public partial class Engine
{
	public AudioSystem AudioSystem { get; private set; }

	partial void CreateAudioSystem()
	{
		AudioSystem = new AudioSystem();
	}

	partial void StartAudio(LaunchOptions options, List<Task> tasks)
	{
		SetPhase("Audio");
		tasks.Add(AudioSystem.Initialize(this, options));
	}

	partial void UpdateAudio()
	{
		AudioSystem.Update();
	}
}
