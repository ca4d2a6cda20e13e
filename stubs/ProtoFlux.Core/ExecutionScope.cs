// Replacement for ProtoFlux.Runtimes.Execution: the scope that holds the state of a node group's
// nodes (their stores) across executions, and the stores themselves.
using System;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public class ExecutionScope
{
	private class Cell<T>
	{
		public T Value;
	}

	private object[] _cells = Array.Empty<object>();

	public NodeRuntime Runtime { get; }

	public ExecutionScope(NodeRuntime runtime)
	{
		Runtime = runtime;
	}

	public T ReadGlobal<T>(GlobalRef<T> globalRef)
	{
		return globalRef.Target;
	}

	internal ref T Access<T>(int slot)
	{
		if (slot >= _cells.Length)
		{
			Array.Resize(ref _cells, Math.Max(slot + 1, Runtime?.StoreSlotCount ?? 0));
		}
		if (_cells[slot] is not Cell<T> cell)
		{
			cell = new Cell<T>();
			_cells[slot] = cell;
		}
		return ref cell.Value;
	}

	internal T Read<T>(int slot)
	{
		return slot < _cells.Length && _cells[slot] is Cell<T> cell ? cell.Value : default;
	}

	internal void Clear(int slot)
	{
		if (slot < _cells.Length)
		{
			_cells[slot] = null;
		}
	}
}

public interface IStore<T>
{
	T Read(ExecutionContext context);

	void Write(T value, ExecutionContext context);

	void Clear(ExecutionContext context);
}

/// <summary>
/// Common part of the stores: a slot the runtime gives the store when its node is added, in the
/// scope of the context used.
/// </summary>
public struct StoreSlot
{
	private int _slot;

	internal StoreSlot(int slot)
	{
		_slot = slot + 1;
	}

	public int Slot => _slot - 1;

	internal int Checked
	{
		get
		{
			if (_slot == 0)
			{
				throw new InvalidOperationException("The store's node has not been added to a runtime");
			}
			return _slot - 1;
		}
	}
}

/// <summary>Holds an object per scope.</summary>
public struct ObjectStore<T> : IStore<T>, IStoreElement
{
	private StoreSlot _slot;

	public int Slot => _slot.Slot;

	public IStoreElement Allocate(int slot)
	{
		return new ObjectStore<T> { _slot = new StoreSlot(slot) };
	}

	public T Read(ExecutionContext context)
	{
		return context.CurrentScope.Read<T>(_slot.Checked);
	}

	public void Write(T value, ExecutionContext context)
	{
		context.CurrentScope.Access<T>(_slot.Checked) = value;
	}

	public void Clear(ExecutionContext context)
	{
		context.CurrentScope.Clear(_slot.Checked);
	}
}

/// <summary>Holds an unmanaged value per scope, which can also be changed in place.</summary>
public struct ValueStore<T> : IStore<T>, IStoreElement where T : unmanaged
{
	private StoreSlot _slot;

	public int Slot => _slot.Slot;

	public IStoreElement Allocate(int slot)
	{
		return new ValueStore<T> { _slot = new StoreSlot(slot) };
	}

	public ref T Access(ExecutionContext context)
	{
		return ref context.CurrentScope.Access<T>(_slot.Checked);
	}

	public T Read(ExecutionContext context)
	{
		return context.CurrentScope.Read<T>(_slot.Checked);
	}

	public void Write(T value, ExecutionContext context)
	{
		context.CurrentScope.Access<T>(_slot.Checked) = value;
	}

	public void Clear(ExecutionContext context)
	{
		context.CurrentScope.Clear(_slot.Checked);
	}
}

public static class StoreHelpers
{
	public static void Clear<T>(IStore<T> store, ExecutionContext context)
	{
		store.Clear(context);
	}
}
