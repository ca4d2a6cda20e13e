/*
 * Enables or disables a Grabbable on the object the laser hits and sets its Scalable flag from
 * SetScalable. Primary enables it, attaching a Grabbable if none is found; secondary disables one
 * that already exists. Both go through ChangeGrabbable. OnChanges keeps the indicator orange while
 * SetScalable is on and magenta otherwise.
 */
using Elements.Core;

#pragma warning disable CS1591

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.GrabbableSetterTip")]
public class GrabbableSetterTool : BuilderActionTool
{
	[OldName("ScalableState")]
	public readonly Sync<bool> SetScalable;
	protected readonly FieldDrive<colorX> _indicatorColor;
	public override bool UsesLaser => true;
	public override bool UsesSecondary => true;
	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GrabbableSetterPrimary");
	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.GrabbableSetterSecondary");

	protected override void OnAwake()
	{
		base.OnAwake();
		SetScalable.Value = true;
	}

	protected override void OnChanges()
	{
		if (_indicatorColor.Target != null)
		{
			_indicatorColor.Target.Value = (SetScalable ? colorX.Orange : colorX.Magenta);
		}
	}

	public override void OnPrimaryPress()
	{
		ChangeGrabbable(enable: true);
	}

	private void ChangeGrabbable(bool enable)
	{
		RaycastHit? hit = GetHit();
		if (!hit.HasValue)
		{
			return;
		}

		RaycastHit hitInfo = hit.Value;
		Grabbable grabbable;
		// With ApplyToObjectRoot the search walks up the parents, with disabled Grabbables
		// excluded; otherwise only the hit slot itself is checked.
		if (ApplyToObjectRoot)
		{
			grabbable = hitInfo.Collider.Slot.GetComponentInParents<Grabbable>(null, excludeDisabled: true);
		}
		else
		{
			grabbable = hitInfo.Collider.Slot.GetComponent<Grabbable>();
		}

		bool isChanged = false;
		// Secondary never attaches a Grabbable, so a hit with none found changes nothing and gives
		// no feedback.
		if (grabbable == null && enable)
		{
			grabbable = GetHitTarget(hitInfo).AttachComponent<Grabbable>();
			isChanged = true;
		}

		if (grabbable != null)
		{
			// For example, an already enabled, scalable Grabbable hit by primary with SetScalable
			// on leaves isChanged false, so there is no vibration or flash. With SetScalable off,
			// isChanged becomes true.
			isChanged |= (grabbable.Enabled != enable || grabbable.Scalable.Value != SetScalable);
			grabbable.Enabled = enable;
			grabbable.Scalable.Value = SetScalable;
		}

		// isChanged is only set when grabbable is non-null, so grabbable.Slot is reachable here.
		if (isChanged)
		{
			HapticHelper.TryVibrateLong(Slot);
			HighlightHelper.FlashHighlight(grabbable.Slot, null, new colorX(1f, 0.5f, 0.1f, 1f, Renderite.Shared.ColorProfile.sRGB));
		}
	}

	public override void OnSecondaryPress()
	{
		ChangeGrabbable(enable: false);
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddItem("", OfficialAssets.Common.Icons.Resize, colorX.White).SetupToggle(SetScalable, new OptionDescription<bool>(reference: true, "Tools.GrabbableSetter.Scalable".AsLocaleKey(), colorX.Green, OfficialAssets.Graphics.Icons.Tool.SetScalable), new OptionDescription<bool>(reference: true, "Tools.GrabbableSetter.NonScalable".AsLocaleKey(), colorX.Red, OfficialAssets.Graphics.Icons.Tool.SetNotScalable));
	}
}
