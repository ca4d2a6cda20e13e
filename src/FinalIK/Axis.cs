/*
 * Serializable enum naming the three axes X, Y and Z, numbered 0 to 2.
 */
using System;

namespace FenrefenEngine.FinalIK
{
	[Serializable]
	public enum Axis
	{
		X,
		Y,
		Z
	}
}
