/*
 * Declares an input group with one paste action that never blocks other input.
 */
using Elements.Core;

namespace FenrefenEngine;

public class ClipboardInputs : UnilateralInputGroup
{
	public readonly DigitalAction Paste;

	public override string Key => "ClipboardInputs";

	public override string Name => "Clipboard Import";

	public override string Description => null;

	/// <summary>
	/// Minus one million puts it below any group with a higher default priority.
	/// </summary>
	protected override int DefaultPriority => -1000000;

	protected override InputBlockMode DefaultBlockMode => InputBlockMode.NoBlock;
}
