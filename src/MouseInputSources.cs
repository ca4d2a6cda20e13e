/*
 * Exposes mouse movement and scroll wheel deltas as float2 input nodes, where Normalized picks the
 * raw or normalized form; the movement node's interface evaluation forwards to its own Evaluate.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class MouseMovementSource : IInputNode<float2>
{
    public bool Normalized { get; set; }

    public MouseMovementSource(bool normalized)
    {
        this.Normalized = normalized;
    }

	public void ResetNode()
	{
	}

	float2? IInputNode<float2>.Evaluate(in InputEvaluationContext context)
	{
		return Evaluate(in context);
	}
}

public class MouseScrollSource : IInputNode<float2>
{
	public bool Normalized { get; set; }

    public MouseScrollSource(bool normalized)
    {
        this.Normalized = normalized;
    }

	public float2? Evaluate(in InputEvaluationContext context)
	{
		var mouse = context.group.InputInterface.Mouse;
		if (mouse is null)
			return null;

		if (context.group.Block.IsBlocked<MouseBlock>((b) => b.IsBlocked(MouseBlock.Block.Scroll)))
            return null;

		// Both raw and normalized deltas are checked, so a block on either form hides the result
		// whichever one Normalized selects.
		if (context.group.Block.IsPropertyBlocked(mouse.ScrollWheelDelta) || context.group.Block.IsPropertyBlocked(mouse.NormalizedScrollWheelDelta))
            return null;

		// Both forms are registered together, independent of Normalized, matching the check above.
		if (context.ShouldRegisterBlocks)
        {
            context.group.Block.RegisterProperty(mouse.ScrollWheelDelta, context.ShouldRegisterGroupBlocks);
            context.group.Block.RegisterProperty(mouse.NormalizedScrollWheelDelta, context.ShouldRegisterGroupBlocks);
        }
            
		return Normalized ? mouse.NormalizedScrollWheelDelta : mouse.ScrollWheelDelta;
	}

	public void ResetNode()
	{
	}
}
