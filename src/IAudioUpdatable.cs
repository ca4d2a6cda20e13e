/*
 * Declares the audio update hook and the hook for audio configuration changes.
 */
namespace FenrefenEngine;

public interface IAudioUpdatable
{
	void InternalRunAudioUpdate();

	void InternalRunAudioConfigurationChanged();
}
