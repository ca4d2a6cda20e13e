// Stands in for the physics engine (BepuPhysics): how stiffly a contact pushes penetrating bodies
// apart.
using System;

namespace BepuPhysics.Constraints;

public struct SpringSettings
{
	/// <summary>
	/// Natural frequency in radians per second.
	/// </summary>
	public float AngularFrequency;

	public float TwiceDampingRatio;

	public SpringSettings(float frequency, float dampingRatio)
	{
		AngularFrequency = frequency * 2f * MathF.PI;
		TwiceDampingRatio = dampingRatio * 2f;
	}

	/// <summary>
	/// Share of a position error a spring of these settings removes in one step of length dt.
	/// </summary>
	public float ErrorReductionPerStep(float dt)
	{
		float hw = dt * AngularFrequency;
		return hw / (TwiceDampingRatio + hw);
	}
}
