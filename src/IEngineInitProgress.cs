/*
 * Declares progress reporting for engine startup: fixed phases, subphases that can be forced to
 * show, and a ready call.
 */
namespace FenrefenEngine;

public interface IEngineInitProgress
{
	int FixedPhaseIndex { get; }

	void SetFixedPhase(string phase);

	void SetSubphase(string subphase, bool alwaysShow = false);

	void EngineReady();
}
