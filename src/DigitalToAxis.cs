/*
 * Exposes four boolean inputs as a float2 node; interface evaluation forwards to the class's own
 * Evaluate, and ResetNode resets each assigned input.
 */
using Elements.Core;

namespace FenrefenEngine;

public partial class DigitalToAxis : IInputNode<float2>, IInputNode
{
	public IInputNode<bool> Left;

	public IInputNode<bool> Right;

	public IInputNode<bool> Up;

	public IInputNode<bool> Down;

	float2? IInputNode<float2>.Evaluate(in InputEvaluationContext context)
	{
		return Evaluate(in context);
	}

	public void ResetNode()
	{
		Left?.ResetNode();
		Right?.ResetNode();
		Up?.ResetNode();
		Down?.ResetNode();
	}
}
