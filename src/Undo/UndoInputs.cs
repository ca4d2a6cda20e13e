/*
 * Input group for the undo manager's undo and redo actions, keyed "UndoManager", with no input
 * blocking and a default priority of -1000000.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine.Undo;

public class UndoInputs : UnilateralInputGroup
{
	public readonly DigitalAction Undo;

	public readonly DigitalAction Redo;

	public override string Key => "UndoManager";

	public override string Name => "Undo Actions";

	public override string Description => null;

	protected override InputBlockMode DefaultBlockMode => InputBlockMode.NoBlock;

	protected override int DefaultPriority => -1000000;
}
