/*
 * Dash screen labelled Close with a red active color, whose TargetWorld reads and writes a
 * WorldCloseDialog attached to its canvas in OnAttach.
 */
using Elements.Core;

namespace FenrefenEngine;

public class WorldCloseScreen : RadiantDashScreen
{
	protected readonly SyncRef<WorldCloseDialog> _closeDialog;

	public World TargetWorld
	{
		get
		{
			return _closeDialog.Target.TargetWorld;
		}
		set
		{
			_closeDialog.Target.TargetWorld = value;
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Icon.Value = OfficialAssets.Graphics.Icons.Dash.CloseWorld;
		Label.Value = "Close";
		ActiveColor.Value = new colorX(1f, 0.2f, 0.2f);
		_closeDialog.Target = ScreenCanvas.Slot.AttachComponent<WorldCloseDialog>();
	}
}
