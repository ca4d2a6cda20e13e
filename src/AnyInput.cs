using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// True when any of its inputs is true. Every input is evaluated (so stateful ones keep up); null
/// only when none of them has a value.
/// </summary>
public class AnyInput : IInputNode<bool>, IInputNode
{
	public readonly List<IInputNode<bool>> Inputs = new List<IInputNode<bool>>();

	public AnyInput(params IInputNode<bool>[] inputs)
	{
		Inputs.AddRange(inputs);
	}

	public bool? Evaluate(in InputEvaluationContext context)
	{
		bool? result = null;
		foreach (IInputNode<bool> input in Inputs)
		{
			bool? value = input?.Evaluate(in context);
			if (value.HasValue)
			{
				result = (result ?? false) | value.Value;
			}
		}
		return result;
	}

	public void ResetNode()
	{
		foreach (IInputNode<bool> input in Inputs)
		{
			input?.ResetNode();
		}
	}
}
