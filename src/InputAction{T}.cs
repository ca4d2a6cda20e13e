/*
 * Supplies the binding list and per-pass scratch state for typed actions. Subclasses fold binding
 * results into _intermediateResult during Evaluate and publish it in FinishEvaluation.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public abstract class InputAction<T> : InputAction where T : struct
{
	protected List<InputBinding<T>> _bindings = new List<InputBinding<T>>();

	/// <summary>
	/// One-shot value from outside the bindings; the subclasses shown set it back to null once
	/// folded in.
	/// </summary>
	public T? ExternalInput;

	protected bool _hasValue;

	protected T _intermediateResult;

	public override bool HasValue => _hasValue;

	public abstract T CurrentValue { get; }

	public override int BindingCount => _bindings.Count;

	public InputAction(string name)
		: base(name)
	{
	}

	public void AddBinding(IInputNode<T> node, IInputDevice implicitDevice = null, string name = null, int priority = 0)
	{
		_bindings.Add(new InputBinding<T>(node, implicitDevice, name, priority));
		BindingsChanged = true;
	}

	public override void BeginEvaluation()
	{
		_hasValue = false;
		_intermediateResult = default(T);
	}

	public override void ClearBindings()
	{
		_bindings.Clear();
		BindingsChanged = true;
	}

	/// <summary>
	/// Appends to the caller's list without clearing it, so priorities from several actions can be
	/// gathered into one list.
	/// </summary>
	public override void GetPriorityIndexes(List<int> list)
	{
		foreach (InputBinding<T> binding in _bindings)
		{
			list.AddUnique(binding.Priority);
		}
	}
}
