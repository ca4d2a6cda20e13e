// Stands in for the physics engine (BepuPhysics): the store of statics, named by StaticHandle.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuPhysics.Collidables;
using BepuPhysics.Trees;

namespace BepuPhysics;

public class Statics
{
	internal struct StaticState
	{
		public RigidPose Pose;

		public CollidableDescription Collidable;

		public int BroadPhaseLeaf;

		public bool Exists;
	}

	/// <summary>
	/// Wakes every sleeping body it is shown, for changes made without a filter.
	/// </summary>
	private struct WakeAll : IStaticChangeAwakeningFilter
	{
		public bool AllowAwakening => true;

		public bool ShouldAwaken(BodyReference body) => true;
	}

	private readonly Simulation _simulation;

	private readonly Stack<int> _freeHandles = new Stack<int>();

	internal StaticState[] States = new StaticState[64];

	internal int HandleCount;

	/// <summary>
	/// How many statics exist.
	/// </summary>
	public int Count
	{
		get
		{
			int count = 0;
			for (int i = 0; i < HandleCount; i++)
			{
				if (States[i].Exists)
				{
					count++;
				}
			}
			return count;
		}
	}

	internal Statics(Simulation simulation)
	{
		_simulation = simulation;
	}

	public bool StaticExists(StaticHandle handle)
	{
		return handle.Value >= 0 && handle.Value < HandleCount && States[handle.Value].Exists;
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

	internal ref StaticState GetState(StaticHandle handle)
	{
		if (!StaticExists(handle))
		{
			throw new ArgumentException($"{handle} does not exist.");
		}
		return ref States[handle.Value];
	}

	public StaticHandle Add(in StaticDescription description)
	{
		WakeAll filter = default;
		return Add(description, ref filter);
	}

	/// <summary>
	/// Adds the static and wakes the sleeping bodies its bounds overlap that the filter allows.
	/// </summary>
	public StaticHandle Add<TFilter>(in StaticDescription description, ref TFilter filter) where TFilter : struct, IStaticChangeAwakeningFilter
	{
		if (!description.Collidable.Shape.Exists)
		{
			throw new ArgumentException("A static needs a shape.", nameof(description));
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
			}
		}
		ref StaticState state = ref States[handle];
		state.Pose = description.Pose;
		state.Collidable = description.Collidable;
		state.Exists = true;
		ComputeBounds(state, out Vector3 min, out Vector3 max);
		state.BroadPhaseLeaf = _simulation.BroadPhase.AddStatic(new CollidableReference(new StaticHandle(handle)), min, max);
		WakeOverlapping(min, max, ref filter);
		return new StaticHandle(handle);
	}

	public void Remove(StaticHandle handle)
	{
		WakeAll filter = default;
		Remove(handle, ref filter);
	}

	public void Remove<TFilter>(StaticHandle handle, ref TFilter filter) where TFilter : struct, IStaticChangeAwakeningFilter
	{
		ref StaticState state = ref GetState(handle);
		_simulation.BroadPhase.StaticTree.GetBounds(state.BroadPhaseLeaf, out Vector3 min, out Vector3 max);
		_simulation.BroadPhase.RemoveStaticAt(state.BroadPhaseLeaf);
		state = default;
		_freeHandles.Push(handle.Value);
		WakeOverlapping(min, max, ref filter);
	}

	public void ApplyDescription(StaticHandle handle, in StaticDescription description)
	{
		WakeAll filter = default;
		ApplyDescription(handle, description, ref filter);
	}

	/// <summary>
	/// Moves or reshapes the static, waking allowed sleeping bodies around its old and new place.
	/// </summary>
	public void ApplyDescription<TFilter>(StaticHandle handle, in StaticDescription description, ref TFilter filter) where TFilter : struct, IStaticChangeAwakeningFilter
	{
		if (!description.Collidable.Shape.Exists)
		{
			throw new ArgumentException("A static needs a shape.", nameof(description));
		}
		ref StaticState state = ref GetState(handle);
		_simulation.BroadPhase.StaticTree.GetBounds(state.BroadPhaseLeaf, out Vector3 oldMin, out Vector3 oldMax);
		state.Pose = description.Pose;
		state.Collidable = description.Collidable;
		ComputeBounds(state, out Vector3 min, out Vector3 max);
		_simulation.BroadPhase.StaticTree.UpdateBounds(state.BroadPhaseLeaf, min, max);
		WakeOverlapping(Vector3.Min(oldMin, min), Vector3.Max(oldMax, max), ref filter);
	}

	public void GetDescription(StaticHandle handle, out StaticDescription description)
	{
		ref StaticState state = ref GetState(handle);
		description = new StaticDescription(state.Pose, state.Collidable);
	}

	private void ComputeBounds(in StaticState state, out Vector3 min, out Vector3 max)
	{
		_simulation.GetBoundingBox(state.Collidable.Shape, state.Pose, out min, out max);
		Vector3 margin = new Vector3(state.Collidable.SpeculativeMargin);
		min -= margin;
		max += margin;
	}

	private void WakeOverlapping<TFilter>(Vector3 min, Vector3 max, ref TFilter filter) where TFilter : struct, IStaticChangeAwakeningFilter
	{
		if (!filter.AllowAwakening)
		{
			return;
		}
		Bodies bodies = _simulation.Bodies;
		for (int i = 0; i < bodies.HandleCount; i++)
		{
			// This stub tests only bodies in inactive set 1, so sleeping bodies in higher-numbered
			// sets are never woken here. BepuPhysics wakes allowed sleeping bodies of any inactive
			// set whose bounds overlap.
			if (bodies.States[i].Exists && bodies.HandleToLocation[i].SetIndex == 1)
			{
				_simulation.BroadPhase.ActiveTree.GetBounds(bodies.States[i].BroadPhaseLeaf, out Vector3 bodyMin, out Vector3 bodyMax);
				if (Tree.Intersects(min, max, bodyMin, bodyMax) && filter.ShouldAwaken(bodies.GetBodyReference(new BodyHandle(i))))
				{
					bodies.Wake(i);
				}
			}
		}
	}
}
