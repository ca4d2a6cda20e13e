/*
 * Tracks an init phase: IsInInitPhase reports whether it is active, and EndInitPhase ends it.
 */
namespace FenrefenEngine;

public interface IInitializable
{
	bool IsInInitPhase { get; }

	void EndInitPhase();
}
