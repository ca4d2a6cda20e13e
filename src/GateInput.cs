using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Passes its source through only while all of its gates are true. The gates are read without
/// claiming their inputs. A closed gate yields the default value when ReturnResult is set (so the
/// action still has a value), else null. With LockOnPress, a gate that opened stays open until
/// every gate input is released.
/// </summary>
public class GateInput<T> : IInputNode<T>, IInputNode where T : struct
{
	public IInputNode<T> Source;

	public readonly List<IInputNode<bool>> Gates = new List<IInputNode<bool>>();

	public bool LockOnPress { get; set; }

	public bool ReturnResult { get; set; }

	private bool _open;

	public GateInput(IInputNode<T> source, bool lockOnPress, bool returnResult, params IInputNode<bool>[] gates)
	{
		Source = source;
		LockOnPress = lockOnPress;
		ReturnResult = returnResult;
		Gates.AddRange(gates);
	}

	public T? Evaluate(in InputEvaluationContext context)
	{
		InputEvaluationContext gateContext = context.NoBlocks();
		bool all = true;
		bool any = false;
		foreach (IInputNode<bool> gate in Gates)
		{
			bool value = gate?.Evaluate(in gateContext) ?? false;
			all &= value;
			any |= value;
		}
		_open = LockOnPress && _open ? any : all;
		if (!_open)
		{
			// The source is still evaluated without claims, so its stateful nodes keep up.
			Source?.Evaluate(in gateContext);
			return ReturnResult ? default(T) : null;
		}
		return Source?.Evaluate(in context);
	}

	public void ResetNode()
	{
		_open = false;
		Source?.ResetNode();
		foreach (IInputNode<bool> gate in Gates)
		{
			gate?.ResetNode();
		}
	}
}
