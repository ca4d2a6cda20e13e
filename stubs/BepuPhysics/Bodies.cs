// Stands in for the physics engine (BepuPhysics): the store of bodies, named by BodyHandle.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuPhysics.Collidables;

namespace BepuPhysics;

/// <summary>
/// Where a body lives. Set 0 holds awake bodies and set 1 sleeping ones; Index is the body's slot,
/// which in the stand-in equals its handle value.
/// </summary>
public struct BodyMemoryLocation
{
	public int SetIndex;

	public int Index;
}

/// <summary>
/// A set of bodies; the stand-in keeps only its size.
/// </summary>
public struct BodySet
{
	public int Count;
}

public class Bodies
{
	internal struct BodyState
	{
		public RigidPose Pose;

		public BodyVelocity Velocity;

		public BodyInertia LocalInertia;

		public CollidableDescription Collidable;

		public BodyActivityDescription Activity;

		public int StepsUnderThreshold;

		public int BroadPhaseLeaf;

		public bool Exists;
	}

	private readonly Simulation _simulation;

	private readonly Stack<int> _freeHandles = new Stack<int>();

	internal BodyState[] States = new BodyState[64];

	/// <summary>
	/// Indexed by handle value.
	/// </summary>
	public BodyMemoryLocation[] HandleToLocation = new BodyMemoryLocation[64];

	/// <summary>
	/// One past the largest handle value ever handed out.
	/// </summary>
	internal int HandleCount;

	/// <summary>
	/// The awake bodies (set 0).
	/// </summary>
	public BodySet ActiveSet
	{
		get
		{
			int count = 0;
			for (int i = 0; i < HandleCount; i++)
			{
				if (States[i].Exists && HandleToLocation[i].SetIndex == 0)
				{
					count++;
				}
			}
			return new BodySet { Count = count };
		}
	}

	internal Bodies(Simulation simulation)
	{
		_simulation = simulation;
	}

	public BodyHandle Add(in BodyDescription description)
	{
		if (!description.Collidable.Shape.Exists)
		{
			throw new ArgumentException("A body needs a shape.", nameof(description));
		}
		int handle;
		if (_freeHandles.Count > 0)
		{
			handle = _freeHandles.Pop();
		}
		else
		{
			handle = HandleCount++;
			if (handle == States.Length)
			{
				Array.Resize(ref States, handle * 2);
				Array.Resize(ref HandleToLocation, handle * 2);
			}
		}
		ref BodyState state = ref States[handle];
		state = default;
		state.Exists = true;
		HandleToLocation[handle] = new BodyMemoryLocation { SetIndex = 0, Index = handle };
		CopyDescription(ref state, description);
		state.BroadPhaseLeaf = _simulation.BroadPhase.AddActive(new CollidableReference(Mobility(state), handle), Vector3.Zero, Vector3.Zero);
		UpdateBounds(handle);
		return new BodyHandle(handle);
	}

	private static void CopyDescription(ref BodyState state, in BodyDescription description)
	{
		state.Pose = description.Pose;
		state.Velocity = description.Velocity;
		state.LocalInertia = description.LocalInertia;
		state.Collidable = description.Collidable;
		state.Activity = description.Activity;
		state.StepsUnderThreshold = 0;
	}

	internal static CollidableMobility Mobility(in BodyState state)
	{
		return BodyDescription.IsKinematic(state.LocalInertia) ? CollidableMobility.Kinematic : CollidableMobility.Dynamic;
	}

	/// <summary>
	/// Drops free handles at the top of the range so loops over handles end at the last live one,
	/// and orders the rest so the lowest is reused first.
	/// </summary>
	internal void TrimFreeHandles()
	{
		if (_freeHandles.Count == 0)
		{
			return;
		}
		int[] free = _freeHandles.ToArray();
		Array.Sort(free);
		int end = free.Length;
		while (end > 0 && free[end - 1] == HandleCount - 1)
		{
			HandleCount--;
			end--;
		}
		_freeHandles.Clear();
		for (int i = end - 1; i >= 0; i--)
		{
			_freeHandles.Push(free[i]);
		}
	}

	internal ref BodyState GetState(BodyHandle handle)
	{
		if (!BodyExists(handle))
		{
			throw new ArgumentException($"{handle} does not exist.");
		}
		return ref States[handle.Value];
	}

	public bool BodyExists(BodyHandle handle)
	{
		return handle.Value >= 0 && handle.Value < HandleCount && States[handle.Value].Exists;
	}

	/// <summary>
	/// Removes the body; its shape stays in Shapes.
	/// </summary>
	public void Remove(BodyHandle handle)
	{
		ref BodyState state = ref GetState(handle);
		_simulation.BroadPhase.RemoveActiveAt(state.BroadPhaseLeaf);
		state = default;
		HandleToLocation[handle.Value] = new BodyMemoryLocation { SetIndex = -1, Index = -1 };
		_freeHandles.Push(handle.Value);
	}

	public void ApplyDescription(BodyHandle handle, in BodyDescription description)
	{
		ref BodyState state = ref GetState(handle);
		CopyDescription(ref state, description);
		HandleToLocation[handle.Value].SetIndex = 0;
		_simulation.BroadPhase.SetActiveCollidable(state.BroadPhaseLeaf, new CollidableReference(Mobility(state), handle.Value));
		UpdateBounds(handle.Value);
	}

	public void GetDescription(BodyHandle handle, out BodyDescription description)
	{
		ref BodyState state = ref GetState(handle);
		description = new BodyDescription { Pose = state.Pose, Velocity = state.Velocity, LocalInertia = state.LocalInertia, Collidable = state.Collidable, Activity = state.Activity };
	}

	public BodyReference GetBodyReference(BodyHandle handle)
	{
		return new BodyReference(handle, this);
	}

	/// <summary>
	/// Recomputes the broad phase bounds of the body from its pose, widened by its speculative
	/// margin and by the distance its velocity covers in dt.
	/// </summary>
	internal void UpdateBounds(int handle, float dt = 0f)
	{
		ref BodyState state = ref States[handle];
		_simulation.GetBoundingBox(state.Collidable.Shape, state.Pose, out Vector3 min, out Vector3 max);
		Vector3 sweep = state.Velocity.Linear * dt;
		Vector3 margin = new Vector3(state.Collidable.SpeculativeMargin);
		min = Vector3.Min(min, min + sweep) - margin;
		max = Vector3.Max(max, max + sweep) + margin;
		_simulation.BroadPhase.ActiveTree.UpdateBounds(state.BroadPhaseLeaf, min, max);
	}

	internal void Wake(int handle)
	{
		HandleToLocation[handle].SetIndex = 0;
		States[handle].StepsUnderThreshold = 0;
	}
}

/// <summary>
/// A view of one body's state; the refs stay valid until bodies are added.
/// </summary>
public struct BodyReference
{
	public BodyHandle Handle;

	public Bodies Bodies;

	public BodyReference(BodyHandle handle, Bodies bodies)
	{
		Handle = handle;
		Bodies = bodies;
	}

	public bool Exists => Bodies != null && Bodies.BodyExists(Handle);

	public ref RigidPose Pose => ref Bodies.GetState(Handle).Pose;

	public ref BodyVelocity Velocity => ref Bodies.GetState(Handle).Velocity;

	public ref BodyInertia LocalInertia => ref Bodies.GetState(Handle).LocalInertia;

	public bool Kinematic => BodyDescription.IsKinematic(LocalInertia);

	public CollidableReference CollidableReference => new CollidableReference(Bodies.Mobility(Bodies.GetState(Handle)), Handle.Value);

	/// <summary>
	/// Setting true wakes a sleeping body; setting false puts it to sleep at once.
	/// </summary>
	public bool Awake
	{
		get
		{
			Bodies.GetState(Handle);
			return Bodies.HandleToLocation[Handle.Value].SetIndex == 0;
		}
		set
		{
			Bodies.GetState(Handle);
			if (value)
			{
				Bodies.Wake(Handle.Value);
			}
			else
			{
				Bodies.HandleToLocation[Handle.Value].SetIndex = 1;
			}
		}
	}

	/// <summary>
	/// Brings the broad phase bounds up to date after the pose was changed directly.
	/// </summary>
	public void UpdateBounds()
	{
		Bodies.GetState(Handle);
		Bodies.UpdateBounds(Handle.Value);
	}
}
