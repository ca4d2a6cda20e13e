using System.Collections.Generic;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class TutorialScreen
{
	/// <summary>
	/// The settings a new user most likely wants before the tutorial: how to turn, how to move and
	/// how tall they are (for the avatar's scale), each stored in its setting at once.
	/// </summary>
	private void BuildBasicSettingsScreen(UIBuilder ui)
	{
		ui.VerticalLayout(16f);
		ui.Style.MinHeight = 160f;
		BuildMiniSetting<bool, MovementSettings>(ui, "Tutorial.Welcome.Turning".AsLocaleKey(), nameof(MovementSettings.UseSmoothTurn), defaultValue: false,
			("Tutorial.Welcome.SnapTurn".AsLocaleKey(), "Tutorial.Welcome.SnapTurnDescription".AsLocaleKey(), false),
			("Tutorial.Welcome.SmoothTurn".AsLocaleKey(), "Tutorial.Welcome.SmoothTurnDescription".AsLocaleKey(), true));
		BuildMiniSetting<LocomotionArchetype, LocomotionSettings>(ui, "Tutorial.Welcome.Locomotion".AsLocaleKey(), nameof(LocomotionSettings.PreferredArchetype), LocomotionArchetype.Teleport,
			("Tutorial.Welcome.Teleport".AsLocaleKey(), "Tutorial.Welcome.TeleportDescription".AsLocaleKey(), LocomotionArchetype.Teleport),
			("Tutorial.Welcome.Walk".AsLocaleKey(), "Tutorial.Welcome.WalkDescription".AsLocaleKey(), LocomotionArchetype.Walk));
		BeginMiniSettingPanel(ui);
		List<RectTransform> split = CreateMiniSettingSplit(ui, 1f, 3.5f);
		ui.ForceNext = split[0];
		ui.Text("Tutorial.Welcome.Height".AsLocaleKey());
		ui.ForceNext = split[1];
		QuantityTextEditorParser<Distance, float> height = ui.QuantityField<Distance, float>(new Distance(0.5), new Distance(2.5));
		height.DefaultUnit.Value = "m";
		height.FormatNumber.Value = "0.00";
		height.ParsedValue.SyncWithSetting<float, UserMetricsSettings>(nameof(UserMetricsSettings.UserHeight));
		_heightField.Target = height;
		ui.NestOut();
	}

	/// <summary>
	/// The screen is done: the dash goes on to its first other screen and this one goes away (its
	/// OnDestroy hands the dash back).
	/// </summary>
	private void CloseContainer()
	{
		RadiantDash dash = Dash;
		if (dash != null && dash.CurrentScreen.Target == this)
		{
			List<RadiantDashScreen> screens = new List<RadiantDashScreen>();
			dash.GetScreens(screens);
			dash.CurrentScreen.Target = screens.Find((RadiantDashScreen s) => s != this && s.ScreenEnabled.Value);
		}
		Slot.Destroy();
	}
}
