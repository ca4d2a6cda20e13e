/*
 * Declares an input group keyed "AnchorLocomotion" that exposes two 2D analog axes and two digital
 * actions, with a fixed default priority and block mode.
 */
using System.Numerics;

namespace FenrefenEngine.CommonAvatar;

public class AnchorLocomotionInputs : UnilateralInputGroup
{
	public readonly Analog2DAction PrimaryAxis;

	public readonly Analog2DAction SecondaryAxis;

	public readonly DigitalAction PrimaryAction;

	public readonly DigitalAction SecondaryAction;

	public override string Key => "AnchorLocomotion";

	public override string Name => "Anchor Locomotion";

	public override string Description => null;

	protected override int DefaultPriority => -10;

	/// <summary>
	/// Uses AlwaysBlock, unlike AnchorReleaseInputs' NoBlock; its priority of -10 is numerically
	/// above that group's -100.
	/// </summary>
	protected override InputBlockMode DefaultBlockMode => InputBlockMode.AlwaysBlock;
}
