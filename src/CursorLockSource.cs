/*
 * Input source reporting whether the group's input interface currently has the cursor locked.
 */
namespace FenrefenEngine;

public class CursorLockSource : IInputNode<bool>, IInputNode
{
	public bool? Evaluate(in InputEvaluationContext context)
	{
		return context.group.InputInterface.IsCursorLocked;
	}

	public void ResetNode()
	{
	}
}
