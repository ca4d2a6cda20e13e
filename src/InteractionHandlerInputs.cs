/*
 * Per-side input group keyed InteractionHandler, holding the hand's basic controls. These are
 * digital actions for interacting, grabbing, menus, UI focus and mode toggles, plus an analog
 * strength and two 2D axes. Its default priority, -10, is the highest of the groups here.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class InteractionHandlerInputs : SidedInputGroup
{
	public override string Key => "InteractionHandler";

	public override string Name => "Common Interactions";

	public override string Description => null;

	protected override int DefaultPriority => -10;

	public readonly DigitalAction Interact;

	public readonly DigitalAction Secondary;

	public readonly DigitalAction Grab;

	public readonly DigitalAction Menu;

	public readonly DigitalAction UserspaceToggle;

	public readonly AnalogAction Strength;

	public readonly Analog2DAction Axis;

	public readonly Analog2DAction TouchAxis;

	public readonly DigitalAction FocusUI;

	public readonly DigitalAction ToggleEditMode;

	public InteractionHandlerInputs(Chirality side)
		: base(side)
	{
	}
}
