/*
 * Input group for a context menu with a 2D direction and a select button, at priority -5000 and
 * block mode AlwaysBlock.
 */
using FenrefenEngine.UIX;
using Elements.Core;

#nullable enable

namespace FenrefenEngine;

public class ContextMenuInputs : UnilateralInputGroup
{
	public readonly Analog2DAction SelectDirection;

	public readonly DigitalAction Select;

	public override string Key => "ContextMenu";

	public override string Name => "Context Menu";

	public override string? Description => null;

	protected override int DefaultPriority => -5000;

	protected override InputBlockMode DefaultBlockMode => InputBlockMode.AlwaysBlock;
}
