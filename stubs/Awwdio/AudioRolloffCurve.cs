// Replacement for Awwdio's AudioRolloffCurve: how an output's loudness falls off between its
// minimum and maximum distance.
namespace Awwdio;

public enum AudioRolloffCurve
{
	/// <summary>
	/// Falls with the inverse of the distance, as sound does in open air, reaching silence at the
	/// maximum distance.
	/// </summary>
	Exponential,

	/// <summary>
	/// Falls in a straight line from full at the minimum distance to silence at the maximum.
	/// </summary>
	Linear
}
