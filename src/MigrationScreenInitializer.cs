/*
 * Always clears the grid and lays out a 12-wide migration list beside a 52-wide detail panel, full
 * height.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public class MigrationScreenInitializer
{
	public static int GetVersion()
	{
		return 1;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		grid.DestroyAllFacets();
		grid.GetFacetOrAdd<MigrationListFacetPreset>("[X=0; Y=0; W=12; H=36]");
		grid.GetFacetOrAdd<MigrationDetailFacetPreset>("[X=12; Y=0; W=52; H=36]");
	}
}
