/*
 * Head-control input group with one analog Crouch action, at default priority -1000 and in NoBlock
 * mode.
 */
namespace FenrefenEngine;

public class HeadInputs : UnilateralInputGroup
{
	public readonly AnalogAction Crouch;

	public override string Key => "HeadControlInputs";

	public override string Name => "Head Controls";

	public override string Description => null;

	protected override int DefaultPriority => -1000;

	protected override InputBlockMode DefaultBlockMode => InputBlockMode.NoBlock;
}
