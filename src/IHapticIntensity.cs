/*
 * Computes a float intensity from a haptic sampler and a list of string hints.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IHapticIntensity
{
	float ComputeIntensity(HapticSampler sampler, List<string> hints);
}
