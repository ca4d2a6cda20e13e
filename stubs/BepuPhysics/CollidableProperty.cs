// Stands in for the physics engine (BepuPhysics): a value stored per body and per static, indexed
// by handle.
using System;
using BepuPhysics.Collidables;
using BepuUtilities.Memory;

namespace BepuPhysics;

/// <summary>
/// Storage grows on demand, so reading a collidable that was never written gives a zeroed value.
/// It is a class so every holder of it sees the same storage.
/// </summary>
public class CollidableProperty<T> : IDisposable where T : unmanaged
{
	private Simulation _simulation;

	private BufferPool _pool;

	private Buffer<T> _bodyData;

	private Buffer<T> _staticData;

	/// <summary>
	/// Storage comes from the pool, or from the simulation's pool once Initialize runs.
	/// </summary>
	public CollidableProperty(BufferPool pool = null)
	{
		_pool = pool;
	}

	public CollidableProperty(Simulation simulation, BufferPool pool = null)
	{
		_pool = pool;
		Initialize(simulation);
	}

	/// <summary>
	/// Binds the property to the simulation and makes room for every handle it has handed out.
	/// </summary>
	public void Initialize(Simulation simulation)
	{
		_simulation = simulation;
		_pool ??= simulation.BufferPool;
		Ensure(ref _bodyData, simulation.Bodies.HandleCount - 1);
		Ensure(ref _staticData, simulation.Statics.HandleCount - 1);
	}

	private ref T Ensure(ref Buffer<T> data, int index)
	{
		if (_pool == null)
		{
			throw new InvalidOperationException("The property has no pool; give one or call Initialize first.");
		}
		if (index < 0)
		{
			index = 0;
		}
		if (!data.Allocated || data.Length <= index)
		{
			int oldLength = data.Allocated ? data.Length : 0;
			int newLength = Math.Max(Math.Max(index + 1, oldLength * 2), 64);
			_pool.ResizeToAtLeast(ref data, newLength, oldLength);
			data.Clear(oldLength, newLength - oldLength);
		}
		return ref data[index];
	}

	public ref T this[CollidableReference collidable]
	{
		get
		{
			if (collidable.Mobility == CollidableMobility.Static)
			{
				return ref Ensure(ref _staticData, collidable.RawHandleValue);
			}
			return ref Ensure(ref _bodyData, collidable.RawHandleValue);
		}
	}

	public ref T this[BodyHandle handle] => ref Ensure(ref _bodyData, handle.Value);

	public ref T this[StaticHandle handle] => ref Ensure(ref _staticData, handle.Value);

	/// <summary>
	/// Makes sure the body has a slot and returns it for writing.
	/// </summary>
	public ref T Allocate(BodyHandle handle) => ref Ensure(ref _bodyData, handle.Value);

	public ref T Allocate(StaticHandle handle) => ref Ensure(ref _staticData, handle.Value);

	public void Dispose()
	{
		if (_pool != null)
		{
			_pool.Return(ref _bodyData);
			_pool.Return(ref _staticData);
		}
	}
}
