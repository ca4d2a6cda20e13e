using System;
using Elements.Core;

namespace FenrefenEngine;

public static class LegacyRadiantScreenWrapperHelper
{
	/// <summary>
	/// Adds a dash screen that shows the component T. The scale shrinks the screen's resolution, so
	/// the older dialogs, made for smaller canvases, show larger; extraSidePadding narrows them.
	/// </summary>
	public static LegacyRadiantScreenWrapper<T> AddLegacyScreen<T>(RadiantDash dash, string name, colorX? color, Uri icon, float scale, float extraSidePadding, Action<T> initialize, Action<RadiantDashButton> buttonGenerated) where T : Component, new()
	{
		LegacyRadiantScreenWrapper<T> screen = dash.AttachScreen<LegacyRadiantScreenWrapper<T>>(name, color, icon);
		screen.BaseResolution.Value = RadiantDashScreen.DEFAULT_RESOLUTION * scale;
		screen.ExtraSidePadding.Value = extraSidePadding;
		screen.InitializeComponent.Target = initialize;
		screen.ButtonGenerated.Target = buttonGenerated;
		return screen;
	}
}
