/*
 * Haptic source that is told when samplers register or unregister, and that exposes its last
 * global impact time.
 */
using System;

namespace FenrefenEngine;

public interface IHapticSource : IWorldElement
{
	DateTime LastGlobalImpactTime { get; }

	void InformRegistered(HapticSampler sampler);

	void InformUnregistered(HapticSampler sampler);
}
