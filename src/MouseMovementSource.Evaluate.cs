using Elements.Core;

namespace FenrefenEngine;

public partial class MouseMovementSource
{
	/// <summary>
	/// The mouse's movement this update: raw device counts, or (Normalized) the window position's
	/// change as a fraction of the window's size. Null without a mouse or while movement is
	/// blocked.
	/// </summary>
	public float2? Evaluate(in InputEvaluationContext context)
	{
		Mouse mouse = context.group.InputInterface?.Mouse;
		if (mouse is null)
		{
			return null;
		}
		InputBlockManager block = context.group.Block;
		Analog2D property = Normalized ? mouse.WindowPosition : mouse.DirectDelta;
		if (block != null)
		{
			if (block.IsBlocked<MouseBlock>((MouseBlock b) => b.IsBlocked(MouseBlock.Block.Movement)) || block.IsPropertyBlocked(property))
			{
				return null;
			}
			if (context.ShouldRegisterBlocks)
			{
				block.RegisterProperty(property, context.ShouldRegisterGroupBlocks);
			}
		}
		if (!Normalized)
		{
			return mouse.DirectDelta.Value;
		}
		float2 size = (float2)context.group.InputInterface.WindowResolution;
		return mouse.WindowPosition.Delta / MathX.Max(size, float2.One);
	}
}
