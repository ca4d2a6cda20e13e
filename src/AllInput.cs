using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// True when all of its inputs are true; an input without a value counts as false. Null when none
/// of them has a value.
/// </summary>
public class AllInput : IInputNode<bool>, IInputNode
{
	public readonly List<IInputNode<bool>> Inputs = new List<IInputNode<bool>>();

	public AllInput(params IInputNode<bool>[] inputs)
	{
		Inputs.AddRange(inputs);
	}

	public bool? Evaluate(in InputEvaluationContext context)
	{
		bool all = true;
		bool anyValue = false;
		foreach (IInputNode<bool> input in Inputs)
		{
			bool? value = input?.Evaluate(in context);
			anyValue |= value.HasValue;
			all &= value ?? false;
		}
		return anyValue ? all : null;
	}

	public void ResetNode()
	{
		foreach (IInputNode<bool> input in Inputs)
		{
			input?.ResetNode();
		}
	}
}
