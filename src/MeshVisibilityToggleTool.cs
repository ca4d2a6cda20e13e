/*
 * A laser-aimed tool that shows (primary press) or hides (secondary press) every MeshRenderer
 * found under the slot it hits. When showing, it can also apply a shadow cast mode chosen from its
 * context menu. Renderers that actually changed get a brief highlight flash, and the tool's holder
 * feels a vibration.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Tools")]
[OldTypeName("FenrefenEngine.MeshVisibilityToggleTip")]
public class MeshVisibilityToggleTool : BuilderActionTool
{
	/// <summary>
	/// Null means each renderer keeps its current shadow mode. The value is applied only when
	/// showing, never when hiding.
	/// </summary>
	public readonly Sync<ShadowCastMode?> SetShadowCastMode;

	public override string PrimaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MeshVisibilityPrimary");

	public override string SecondaryDescription => LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.MeshVisibilitySecondary");

	public override bool UsesLaser => true;

	public override bool UsesSecondary => true;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	public override void OnPrimaryPress()
	{
		SetVisible(enable: true);
	}

	public override void OnSecondaryPress()
	{
		SetVisible(enable: false);
	}

	public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
	{
		base.GenerateMenuItems(tool, menu);
		menu.AddValueSetItems(SetShadowCastMode, colorX.Green, colorX.Red, new ValueSetOption<ShadowCastMode?>("Tools.MeshVisibility.KeepShadow".AsLocaleKey(), null),
			new ValueSetOption<ShadowCastMode?>("Tools.MeshVisibility.ShadowOff".AsLocaleKey(), ShadowCastMode.Off),
			new ValueSetOption<ShadowCastMode?>("Tools.MeshVisibility.ShadowOn".AsLocaleKey(), ShadowCastMode.On),
			new ValueSetOption<ShadowCastMode?>("Tools.MeshVisibility.OnlyShadow".AsLocaleKey(), ShadowCastMode.ShadowOnly),
			new ValueSetOption<ShadowCastMode?>("Tools.MeshVisibility.DoubleSidedShadow".AsLocaleKey(), ShadowCastMode.DoubleSided));
	}

	private void SetVisible(bool enable)
	{
		Slot slot = RaycastObject();
		// A miss does nothing.
		if (slot == null)
		{
			return;
		}
		List<MeshRenderer> renderers = Pool.BorrowList<MeshRenderer>();
		slot.GetComponentsInChildren(renderers);
		if (renderers.Count > 0)
		{
			// Holds only renderers whose Enabled state or shadow mode really changed. Hiding three
			// already-hidden renderers therefore flashes nothing and gives no vibration.
			List<IHighlightable> changedRenderers = Pool.BorrowList<IHighlightable>();
			foreach (MeshRenderer item in renderers)
			{
				bool isChanged = false;
				if (item.Enabled != enable)
				{
					item.Enabled = enable;
					isChanged = true;
				}
				if (enable)
				{
					ShadowCastMode? shadowCastMode = SetShadowCastMode.Value;
					if (shadowCastMode.HasValue && item.ShadowCastMode.Value != shadowCastMode.Value)
					{
						item.ShadowCastMode.Value = shadowCastMode.Value;
						isChanged = true;
					}
				}
				if (isChanged)
				{
					changedRenderers.Add(item);
				}
			}
			if (changedRenderers.Count > 0)
			{
				HighlightHelper.FlashHighlight(changedRenderers, new colorX(0.2f, 0.5f, 0.5f, 1f, ColorProfile.sRGB));
				// Slot here is the tool's own slot, not the hit one.
				HapticHelper.TryVibrateLong(Slot);
			}
			// Both borrowed lists go back to the pool on every path that borrowed them.
			Pool.Return(ref changedRenderers);
		}
		Pool.Return(ref renderers);
	}
}
