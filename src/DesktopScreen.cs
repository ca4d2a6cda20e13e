/*
 * Dash screen whose canvas holds one styled panel carrying a DesktopController. It builds that UI
 * on attach, and rebuilds it when loaded data was saved under an older type version.
 */
using System;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class DesktopScreen : RadiantDashScreen
{
	public override int Version => 8;

	protected override void OnAttach()
	{
		base.OnAttach();
		Setup();
	}

	protected override void OnStart()
	{
		base.OnStart();
		ScreenEnabled.Value = !Engine.Config.DisableDesktop;
	}

	private void Setup()
	{
		UIBuilder ui = new UIBuilder(ScreenCanvas);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Panel();
		ui.Root.AttachComponent<DesktopController>();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.GetTypeVersion(GetType()) < Version)
		{
			// Runs once loading completes, so the children restored from saved data are the ones
			// destroyed and replaced by a fresh Setup.
			control.OnLoaded(this, delegate
			{
				ScreenCanvas.Slot.DestroyChildren();
				Setup();
			});
		}
	}
}
