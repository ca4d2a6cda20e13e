/*
 * Defines twelve fixed settings categories as static properties, each pairing an icon from the
 * official asset graphics with a distinct integer. The integers run from 0 to 11 in declaration
 * order.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public static class SettingCategoryDefinitions
{
	/// <summary>
	/// Each getter builds a new SettingCategoryInfo on every read, so two reads return separate
	/// objects. The second argument is unique per category.
	/// </summary>
	public static SettingCategoryInfo Audio => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Audio, 0);

	public static SettingCategoryInfo Controls => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Controls, 1);

	public static SettingCategoryInfo UserInterface => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.UserInterface, 2);

	public static SettingCategoryInfo Devices => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Devices, 3);

	public static SettingCategoryInfo Profile => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Profile, 4);

	public static SettingCategoryInfo Graphics => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Graphics, 5);

	public static SettingCategoryInfo Privacy => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Privacy, 6);

	public static SettingCategoryInfo Security => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Security, 7);

	public static SettingCategoryInfo Networking => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Network, 8);

	/// <summary>
	/// This entry and Integrations take their icons from the Dash icon set, unlike the others,
	/// which use the Settings graphics.
	/// </summary>
	public static SettingCategoryInfo InteractiveCamera => new SettingCategoryInfo(OfficialAssets.Graphics.Icons.Dash.Camera, 9);

	public static SettingCategoryInfo Integrations => new SettingCategoryInfo(OfficialAssets.Graphics.Icons.Dash.ContentHub, 10);

	/// <summary>
	/// Misc takes the highest number, 11.
	/// </summary>
	public static SettingCategoryInfo Misc => new SettingCategoryInfo(OfficialAssets.Graphics.Settings.Misc, 11);
}
