using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public class SettingsScreenInitializer
{
	/// <summary>
	/// v1: Add toggle UI building mode
	/// v2: Restructure settings framework
	/// v3: Revamped visuals and settings categories
	/// </summary>
	public const int VERSION = 3;

	public static int GetVersion()
	{
		return VERSION;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		// A single panel covers the whole 64 by 36 grid.
		grid.GetFacetOrAdd<SettingsFacetPreset>("[X=0; Y=0; W=64; H=36]");
		// Editing of this screen follows the AllowReplacingSettings dash setting.
		grid.Slot.GetComponent<UserInterfaceEditModeSync>().EnabledField.SyncWithSetting<bool, DashSettings>("AllowReplacingSettings");
	}
}
