using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// What this machine's tracking devices give, as a joiner tells the host of it.
/// </summary>
public partial class InputInterface
{
	/// <summary>
	/// Whether any eye device tracks the eyes, and whether one tracks the pupils as well.
	/// </summary>
	public void GetEyeTracking(out bool eyeTracking, out bool pupilTracking)
	{
		eyeTracking = false;
		pupilTracking = false;
		foreach (Eyes eyes in GetDevices<Eyes>())
		{
			eyeTracking = true;
			pupilTracking |= eyes.SupportsPupilTracking;
		}
	}

	/// <summary>
	/// The mouth parameter groups that the mouth devices give.
	/// </summary>
	public HashSet<MouthParameterGroup> GetMouthTrackingParameters()
	{
		HashSet<MouthParameterGroup> groups = new HashSet<MouthParameterGroup>();
		foreach (Mouth mouth in GetDevices<Mouth>())
		{
			groups.UnionWith(mouth.SupportedParameters);
		}
		return groups;
	}
}
