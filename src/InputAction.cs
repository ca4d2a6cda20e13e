/*
 * Non-generic base that lets actions of any value type be stored and driven together. It holds the
 * name, the active flag and the binding-change flag, and declares the per-frame sequence that
 * typed subclasses implement.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public abstract class InputAction
{
	public string Name { get; private set; }

	public bool BindingsChanged { get; protected set; }

	public abstract int BindingCount { get; }

	public bool IsBound => BindingCount > 0;

	public abstract bool HasValue { get; }

	public bool Active = true;

	public bool RegisterBlocks = true;

	public InputAction(string name)
	{
		Name = name;
	}

	/// <summary>
	/// Subclasses set BindingsChanged on add or clear, and it stays set until a caller resets it
	/// here.
	/// </summary>
	public void ClearBindingsChanged()
	{
		BindingsChanged = false;
	}

	public abstract void BeginEvaluation();

	public abstract void Evaluate(InputGroup group, int priority, float deltaTime);

	public abstract void FinishEvaluation(float deltaTime);

	public abstract void ClearBindings();

	public abstract void GetPriorityIndexes(List<int> list);
}
