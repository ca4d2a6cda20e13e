namespace FenrefenEngine;

/// <summary>
/// The names under which the dual controller binding generator asks each controller to fill in a
/// shared node (IDualBindingController.BindNodeActions): the controllers bind their own inputs for
/// the name they are given.
/// </summary>
public static class DualControllerNodeGroup
{
	public const string Jump = nameof(Jump);

	public const string Align = nameof(Align);

	public const string ReleaseStrength = nameof(ReleaseStrength);

	public const string AnchorAxis = nameof(AnchorAxis);

	public const string AnchorAction = nameof(AnchorAction);
}
