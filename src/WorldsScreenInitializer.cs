/*
 * Always clears and rebuilds the grid, whatever the version. A full-height 12-wide filter column
 * sits on the left, and a 52 by 33 world list on the right. Above the list, a 38-wide search bar
 * and a 14-wide paging control fill the top three rows.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[DataModelType]
public class WorldsScreenInitializer
{
	/// <summary>
	/// v1: Add widgets
	/// v2: Simplify search panel
	/// v3: Remove widgets
	/// </summary>
	public const int VERSION = 3;

	public static int GetVersion()
	{
		return 3;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		grid.DestroyAllFacets();
		grid.GetFacetOrAdd<WorldListFacetPreset>("[X=12; Y=0; W=52; H=33]");
		grid.GetFacetOrAdd<SearchBarFacetPreset>("[X=12; Y=33; W=38; H=3]");
		grid.GetFacetOrAdd<PagingControlFacetPreset>("[X=50; Y=33; W=14; H=3]");
		grid.GetFacetOrAdd<WorldFilterFacetPreset>("[X=0; Y=0; W=12; H=36]");
	}
}
