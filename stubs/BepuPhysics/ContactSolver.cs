// Stands in for the physics engine (BepuPhysics): pushes touching bodies apart along their contact
// normals.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.CollisionDetection;

namespace BepuPhysics;

/// <summary>
/// Sequential impulses on linear velocity only: each contact stops its bodies approaching along the
/// normal, pushes overlapping bodies apart at a speed set by the pair's spring and capped by its
/// maximum recovery velocity, and limits sliding by the friction coefficient. Contacts last one step.
/// </summary>
public class ContactSolver
{
	private struct ContactConstraint
	{
		public int BodyA;

		public int BodyB;

		public float InverseMassA;

		public float InverseMassB;

		public Vector3 Normal;

		public float Depth;

		public PairMaterialProperties Material;

		public float NormalImpulse;
	}

	private readonly Simulation _simulation;

	private readonly int _iterationCount;

	private readonly List<ContactConstraint> _constraints = new List<ContactConstraint>();

	private int _lastConstraintCount;

	/// <summary>
	/// The contact constraints the last solve resolved.
	/// </summary>
	public int CountConstraints() => _lastConstraintCount;

	internal ContactSolver(Simulation simulation, int iterationCount)
	{
		_simulation = simulation;
		_iterationCount = iterationCount;
	}

	/// <summary>
	/// Keeps the manifold's deepest contact if at least one side is a dynamic body.
	/// </summary>
	public void Add(CollidablePair pair, in ConvexContactManifold manifold, in PairMaterialProperties material)
	{
		ContactConstraint constraint = new ContactConstraint { BodyA = -1, BodyB = -1, Normal = manifold.Normal, Depth = manifold.Contact0.Depth, Material = material };
		Setup(pair.A, ref constraint.BodyA, ref constraint.InverseMassA);
		Setup(pair.B, ref constraint.BodyB, ref constraint.InverseMassB);
		if (constraint.InverseMassA + constraint.InverseMassB > 0f)
		{
			_constraints.Add(constraint);
		}
	}

	private void Setup(CollidableReference collidable, ref int body, ref float inverseMass)
	{
		if (collidable.Mobility == CollidableMobility.Static)
		{
			return;
		}
		body = collidable.RawHandleValue;
		// Sleeping bodies hold still until woken, so they push back like kinematic ones.
		bool movable = collidable.Mobility == CollidableMobility.Dynamic && _simulation.Bodies.HandleToLocation[body].SetIndex == 0;
		inverseMass = movable ? _simulation.Bodies.States[body].LocalInertia.InverseMass : 0f;
	}

	private ref Vector3 Velocity(int body, ref Vector3 none)
	{
		if (body < 0)
		{
			return ref none;
		}
		return ref _simulation.Bodies.States[body].Velocity.Linear;
	}

	public void Solve(float dt)
	{
		Vector3 noneA = default;
		Vector3 noneB = default;
		for (int iteration = 0; iteration < _iterationCount; iteration++)
		{
			for (int i = 0; i < _constraints.Count; i++)
			{
				ContactConstraint c = _constraints[i];
				noneA = noneB = Vector3.Zero;
				ref Vector3 velocityA = ref Velocity(c.BodyA, ref noneA);
				ref Vector3 velocityB = ref Velocity(c.BodyB, ref noneB);
				// The normal points from B toward A, so a positive relative speed along it separates.
				Vector3 relative = velocityA - velocityB;
				float normalSpeed = Vector3.Dot(relative, c.Normal);
				float target;
				if (c.Depth > 0f)
				{
					target = MathF.Min(c.Depth * c.Material.SpringSettings.ErrorReductionPerStep(dt) / dt, c.Material.MaximumRecoveryVelocity);
				}
				else
				{
					// Still apart: the bodies may close the remaining gap in this step, no faster.
					target = c.Depth / dt;
				}
				float effectiveMass = 1f / (c.InverseMassA + c.InverseMassB);
				float impulse = (target - normalSpeed) * effectiveMass;
				float accumulated = MathF.Max(0f, c.NormalImpulse + impulse);
				impulse = accumulated - c.NormalImpulse;
				c.NormalImpulse = accumulated;
				Vector3 tangent = relative - normalSpeed * c.Normal;
				Vector3 friction = -tangent * effectiveMass;
				float frictionLimit = c.Material.FrictionCoefficient * accumulated;
				float frictionLength = friction.Length();
				if (frictionLength > frictionLimit)
				{
					friction *= frictionLength > 0f ? frictionLimit / frictionLength : 0f;
				}
				Vector3 total = c.Normal * impulse + friction;
				velocityA += total * c.InverseMassA;
				velocityB -= total * c.InverseMassB;
				_constraints[i] = c;
			}
		}
		_lastConstraintCount = _constraints.Count;
		_constraints.Clear();
	}
}
