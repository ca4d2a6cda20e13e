using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Whether a keyboard key is held (Shift, Control and Alt stand for either of their keys). Keys
/// blocked by a keyboard block or read by an earlier blocking group yield null.
/// </summary>
public class KeyInputSource : IInputNode<bool>, IInputNode
{
	public Key Key { get; private set; }

	/// <summary>
	/// Reads the key's repeat instead: true on the press and at the key repeat rate while held.
	/// </summary>
	public bool Repeat { get; private set; }

	public KeyInputSource(Key key, bool repeat = false)
	{
		Key = key;
		Repeat = repeat;
	}

	public bool? Evaluate(in InputEvaluationContext context)
	{
		InputInterface input = context.group.InputInterface;
		if (input == null)
		{
			return null;
		}
		ControllerProperty property = Repeat ? input.GetKeyRepeatProperty(Key) : input.GetKeyProperty(Key);
		if (property == null)
		{
			return null;
		}
		InputBlockManager block = context.group.Block;
		if (block != null)
		{
			Key key = Key;
			if (block.IsBlocked<KeyboardBlock>((KeyboardBlock b) => b.IsBlocked(key)) || block.IsPropertyBlocked(property))
			{
				return null;
			}
			if (context.ShouldRegisterBlocks)
			{
				block.RegisterProperty(property, context.ShouldRegisterGroupBlocks);
			}
		}
		return Repeat ? ((RepeatDigital)property).RepeatPressed : ((Digital)property).Held;
	}

	public void ResetNode()
	{
	}
}
