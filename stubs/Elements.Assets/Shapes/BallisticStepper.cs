// Replacement for Elements.Assets' BallisticStepper: steps a thrown point along its path under gravity and linear drag, by time or by travelled distance.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A point moving under constant gravity, its velocity slowed by Drag (per second, in
	/// proportion to the velocity). Steps integrate velocity first, then position.
	/// </summary>
	public class BallisticStepper
	{
		public float3 Position;

		public float3 Velocity;

		public float3 Gravity;

		public float Drag;

		/// <summary>Moves the point forward by a time; returns how far it moved.</summary>
		public float3 StepTime(float time)
		{
			Velocity += (Gravity - Velocity * Drag) * time;
			float3 displacement = Velocity * time;
			Position += displacement;
			return displacement;
		}

		/// <summary>Moves the point along its path until it has travelled the distance (or nearly: the path bends within a step).</summary>
		public void StepDistance(float distance)
		{
			float remaining = distance;
			for (int i = 0; i < 64 && remaining > distance * 1e-4f; i++)
			{
				float speed = MathF.Max(Velocity.Magnitude, 1e-4f);
				float time = remaining / speed;
				float3 position = Position;
				float3 velocity = Velocity;
				float moved = StepTime(time).Magnitude;
				if (moved > remaining && moved > 0f)
				{
					// The path sped up within the step: it is taken again, shortened to land on the distance.
					Position = position;
					Velocity = velocity;
					moved = StepTime(time * remaining / moved).Magnitude;
				}
				remaining -= moved;
			}
		}
	}
}
