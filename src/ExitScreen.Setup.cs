using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class ExitScreen
{
	/// <summary>
	/// Builds the screen: the farewell message, the buttons that exit with and without saving the
	/// worlds, the sponsor and the shoutouts (filled in once the screen starts).
	/// </summary>
	private void Setup()
	{
		UIBuilder ui = new UIBuilder(ScreenCanvas);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		BuildBackground(ui, nest: true);
		ui.VerticalLayout(16f, 64f);
		ui.Style.MinHeight = 96f;
		_exitMessage.Target = ui.Text("Dash.Exit.ThankYou".AsLocaleKey());
		_exitMessage.Target.Enabled = false;
		ui.Style.MinHeight = 128f;
		ui.HorizontalLayout(16f);
		AddButton(ui, OfficialAssets.Graphics.Icons.Dash.SaveWorld, "Dash.Exit.SaveAndExit".AsLocaleKey(), OnExitAndSave);
		AddButton(ui, OfficialAssets.Graphics.Icons.Dash.ExitApp, "Dash.Exit.ExitWithoutSaving".AsLocaleKey(), OnExitAndDiscard);
		ui.NestOut();
		ui.Style.MinHeight = 48f;
		ui.HorizontalLayout(8f);
		ui.Style.MinWidth = 48f;
		Image icon = ui.Image(colorX.White);
		SpriteProvider sprite = icon.Slot.AttachComponent<SpriteProvider>();
		_sponsorIcon.Target = icon.Slot.AttachComponent<StaticTexture2D>();
		sprite.Texture.Target = _sponsorIcon.Target;
		icon.Sprite.Target = sprite;
		ui.Style.MinWidth = -1f;
		ui.Style.FlexibleWidth = 1f;
		_sponsorName.Value = "";
		ui.Text("").Content.DriveFrom(_sponsorName);
		ui.NestOut();
		ui.Style.FlexibleHeight = 1f;
		_shoutouts.Target = ui.Text("", bestFit: true);
	}
}
