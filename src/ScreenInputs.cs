/*
 * Screen-mode input group with digital actions for first/third-person toggle, freeform camera
 * toggle, focus and unfocus.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class ScreenInputs : UnilateralInputGroup
{
	public readonly DigitalAction ToggleFirstAndThirdPerson;

	public readonly DigitalAction ToggleFreeformCamera;

	public readonly DigitalAction Focus;

	public readonly DigitalAction Unfocus;

	public override string Key => "ScreenInputs";

	public override string Name => "Screen";

	public override string Description => null;

	/// <summary>
	/// Far below HeadInputs' -1000 default priority.
	/// </summary>
	protected override int DefaultPriority => -10000000;
}
