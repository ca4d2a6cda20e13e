/*
 * Rebuilds a grid's top-bar layout when its stored version is below VERSION, replacing every facet
 * with five presets on a 32-by-1 grid.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public static class DashTopBarInitializer
{
	public const int VERSION = 4;

	public static int GetVersion()
	{
		return VERSION;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		if (version < VERSION)
		{
			grid.DestroyAllFacets();
			grid.CellSize.Value = null;
			grid.CellCount.Value = new int2(32, 1);
			grid.ClearLastCalculatedData();
			// Widths 14+4+4+5+5 fill all 32 columns with no gaps or overlap.
			grid.AddFacet<VoiceFacetPreset>("[X=0; Y=0; W=14; H=1]");
			grid.AddFacet<TimeFacetPreset>("[X=14; Y=0; W=4; H=1]");
			grid.AddFacet<FPS_FacetPreset>("[X=18; Y=0; W=4; H=1]");
			grid.AddFacet<SyncStatusFacetPreset>("[X=22; Y=0; W=5; H=1]");
			grid.AddFacet<WorldCloseFacetPreset>("[X=27; Y=0; W=5; H=1]");
		}
	}
}
