/*
 * Builds and upgrades the home screen grid from a stored layout version. A negative version places
 * the full default set of facets at fixed cells and returns, so no upgrade step runs on a fresh
 * layout. Any other version inserts only the facets added since then, each step guarded by its
 * version number. Version 4 has no step here.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[DataModelType]
public static class HomeScreenInitializer
{
	/// <summary>
	/// v1: Add paste url panel
	/// v2: Add toggle nameplates panel
	/// v3: Open home
	/// v4: Migrate to presets
	/// v5: Add nameplate style
	/// v6: Add video streaming
	/// </summary>
	public const int VERSION = 6;

	public static int GetVersion()
	{
		return VERSION;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		if (version < 0)
		{
			// The right column sits at X=53 with width 11, ending at the grid's 64-cell edge. The
			// bottom row widths 28 + 13 + 15 + 8 also add up to 64.
			grid.AddFacet<SimpleProfileFacetPreset>("[X=0; Y=28; W=20; H=8]");
			grid.AddFacet<OnlineStatusFacetPreset>("[X=20; Y=28; W=10; H=8]");
			grid.AddFacet<NameplateStyleFacetPreset>("[X=53; Y=25; W=11; H=3]");
			grid.AddFacet<NameplateVisibilityFacetPreset>("[X=53; Y=22; W=11; H=3]");
			grid.AddFacet<ClipboardPasteFacetPreset>("[X=53; Y=16; W=11; H=3]");
			grid.AddFacet<SeatedModeFacetPreset>("[X=53; Y=13; W=11; H=3]");
			grid.AddFacet<FreeformDashFacetPreset>("[X=53; Y=10; W=11; H=3]");
			grid.AddFacet<Setup2FAFacetPreset>("[X=53; Y=7; W=11; H=3]");
			grid.AddFacet<OpenDebugFacetPreset>("[X=53; Y=4; W=11; H=3]");
			grid.AddFacet<FullBodyCalibratorFacetPreset>("[X=0; Y=25; W=11; H=3]");
			grid.AddFacet<AvatarCreatorFacetPreset>("[X=0; Y=22; W=11; H=3]");
			grid.AddFacet<StreamingCameraFacetPreset>("[X=0; Y=19; W=11; H=3]");
			grid.AddFacet<StreamAudioFacetPreset>("[X=0; Y=16; W=11; H=3]");
			grid.AddFacet<StreamVideoFacetPreset>("[X=0; Y=13; W=11; H=3]");
			grid.AddFacet<NewWorldFacetPreset>("[X=0; Y=7; W=11; H=3]");
			grid.AddFacet<OpenHomeFacetPreset>("[X=0; Y=4; W=11; H=3]");
			grid.AddFacet<VersionNumberFacetPreset>("[X=56; Y=0; W=8; H=4]");
			grid.AddFacet<OnlineUserCountFacetPreset>("[X=41; Y=0; W=15; H=4]");
			grid.AddFacet<ServerStatusFacetPreset>("[X=28; Y=0; W=13; H=4]");
			grid.AddFacet<StorageIndicatorFacetPreset>("[X=0; Y=0; W=28; H=4]");
		}
		if (version < 0)
		{
			return;
		}
		if (version < 1)
		{
			// Upgrade inserts place each facet wherever TryInsertFacet finds room, using the given
			// direction, wrap flag and size: 12 by 3 here and 11 by 3 for video streaming.
			grid.TryInsertFacet<ClipboardPasteFacetPreset>(new float2(1f, 0f), new int2(-1, 1), wrap: false, new int2(12, 3));
		}
		if (version < 2)
		{
			grid.TryInsertFacet<NameplateVisibilityFacetPreset>(new float2(1f, 0f), new int2(-1, 1), wrap: false, new int2(12, 3));
		}
		if (version < 3)
		{
			grid.TryInsertFacet<OpenHomeFacetPreset>(new float2(0f, 1f), new int2(1, -1), wrap: true, new int2(12, 3));
			// Placeholders left by facet presets that can no longer be loaded are removed together
			// with the version 3 change.
			CleanupLegacyFacets(grid);
		}
		if (version < 5)
		{
			grid.TryInsertFacet<NameplateStyleFacetPreset>(new float2(1f, 0f), new int2(-1, 1), wrap: false, new int2(12, 3));
		}
		if (version < 6)
		{
			grid.TryInsertFacet<StreamVideoFacetPreset>(new float2(0f, 1f), new int2(1, -1), wrap: true, new int2(11, 3));
		}
	}

	public static void CleanupLegacyFacets(GridContainer grid)
	{
		grid.RunSynchronously(delegate
		{
			// Only the facets root is scanned for missing components whose type name contains
			// "FacetPreset". The nested canvas scan covers the whole grid slot and removes any
			// canvas with no target canvas.
			foreach (MissingComponent missing in grid.FacetsRoot.Target.GetComponentsInChildren((MissingComponent m) => m.Type.Value.Contains("FacetPreset")))
			{
				missing.Slot.Destroy();
			}
			foreach (NestedCanvas canvas in grid.Slot.GetComponentsInChildren((NestedCanvas c) => c.TargetCanvas.Target == null))
			{
				canvas.Slot.Destroy();
			}
		}, false);
	}
}
