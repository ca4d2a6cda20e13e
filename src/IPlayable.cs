/*
 * Playback control with position, normalized position, speed, looping, clip length and state
 * flags, plus play, stop, pause and resume.
 */
namespace FenrefenEngine;

public interface IPlayable : IChangeable, IWorldElement
{
	float Position { get; set; }

	float Speed { get; set; }

	double ClipLength { get; }

	bool IsStreaming { get; }

	bool IsPlaying { get; }

	bool IsFinished { get; }

	float NormalizedPosition { get; set; }

	bool Loop { get; set; }

	void Play();

	void Stop();

	void Pause();

	void Resume();
}
