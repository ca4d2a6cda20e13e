// Stands in for the physics engine (BepuPhysics): integrates body velocities through the engine's
// callbacks and moves bodies by their velocities.
using System;
using System.Numerics;
using BepuUtilities;

namespace BepuPhysics;

public abstract class PoseIntegrator
{
	internal readonly Simulation Simulation;

	internal PoseIntegrator(Simulation simulation)
	{
		Simulation = simulation;
	}

	internal abstract AngularIntegrationMode AngularMode { get; }

	internal abstract void IntegrateVelocities(float dt);

	/// <summary>
	/// Moves and turns every awake body by its velocity over dt. With ConserveMomentum the angular
	/// velocity is then recomputed so the world angular momentum is unchanged by the turn.
	/// </summary>
	internal void IntegratePoses(float dt)
	{
		Bodies bodies = Simulation.Bodies;
		bool conserve = AngularMode == AngularIntegrationMode.ConserveMomentum;
		for (int i = 0; i < bodies.HandleCount; i++)
		{
			ref Bodies.BodyState state = ref bodies.States[i];
			if (!state.Exists || bodies.HandleToLocation[i].SetIndex != 0)
			{
				continue;
			}
			state.Pose.Position += state.Velocity.Linear * dt;
			Vector3 angular = state.Velocity.Angular;
			float speed = angular.Length();
			if (speed <= 1e-9f || !float.IsFinite(speed))
			{
				continue;
			}
			Quaternion previous = state.Pose.Orientation;
			Quaternion turn = Quaternion.CreateFromAxisAngle(angular / speed, speed * dt);
			state.Pose.Orientation = Quaternion.Normalize(Quaternion.Concatenate(previous, turn));
			if (conserve && !BodyDescription.IsKinematic(state.LocalInertia))
			{
				Symmetric3x3.RotationSandwich(previous, state.LocalInertia.InverseInertiaTensor, out Symmetric3x3 oldInverse);
				Symmetric3x3.Invert(oldInverse, out Symmetric3x3 oldInertia);
				if (oldInertia.XX == 0f && oldInertia.YY == 0f && oldInertia.ZZ == 0f)
				{
					continue;
				}
				Vector3 momentum = Symmetric3x3.Transform(angular, oldInertia);
				Symmetric3x3.RotationSandwich(state.Pose.Orientation, state.LocalInertia.InverseInertiaTensor, out Symmetric3x3 newInverse);
				state.Velocity.Angular = Symmetric3x3.Transform(momentum, newInverse);
			}
		}
	}
}

public class PoseIntegrator<TCallbacks> : PoseIntegrator where TCallbacks : struct, IPoseIntegratorCallbacks
{
	public TCallbacks Callbacks;

	internal PoseIntegrator(Simulation simulation, TCallbacks callbacks)
		: base(simulation)
	{
		Callbacks = callbacks;
	}

	internal override AngularIntegrationMode AngularMode => Callbacks.AngularIntegrationMode;

	/// <summary>
	/// Calls PrepareForIntegration once, then IntegrateVelocity for each awake dynamic body with its
	/// handle value as body index.
	/// </summary>
	internal override void IntegrateVelocities(float dt)
	{
		Callbacks.PrepareForIntegration(dt);
		Bodies bodies = Simulation.Bodies;
		for (int i = 0; i < bodies.HandleCount; i++)
		{
			ref Bodies.BodyState state = ref bodies.States[i];
			if (state.Exists && bodies.HandleToLocation[i].SetIndex == 0 && !BodyDescription.IsKinematic(state.LocalInertia))
			{
				Callbacks.IntegrateVelocity(i, state.Pose, state.LocalInertia, 0, ref state.Velocity);
			}
		}
	}
}
