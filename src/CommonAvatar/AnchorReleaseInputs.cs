/*
 * Declares the input group that AvatarAnchorLocomotionRelease creates while anchored, exposing a
 * digital Release and an analog ReleaseStrength.
 */
using System.Numerics;

namespace FenrefenEngine.CommonAvatar;

public class AnchorReleaseInputs : UnilateralInputGroup
{
	public readonly DigitalAction Release;

	public readonly AnalogAction ReleaseStrength;

	public override string Key => "AnchorRelease";

	public override string Name => "Anchor Release";

	public override string Description => null;

	/// <summary>
	/// Defaults to NoBlock with priority -100, the lowest of the two anchor input groups shown.
	/// </summary>
	protected override InputBlockMode DefaultBlockMode => InputBlockMode.NoBlock;

	protected override int DefaultPriority => -100;
}
