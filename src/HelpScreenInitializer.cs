/*
 * Fills a grid with a single help facet spanning the whole 64 by 36 grid, first clearing all
 * facets if the saved version predates 3.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public class HelpScreenInitializer
{
	/// <summary>
	/// v3: Add topic selection panel
	/// </summary>
	public const int VERSION = 3;

	public static int GetVersion()
	{
		return VERSION;
	}

	public static void InitializeGridContainer(GridContainer grid, int version)
	{
		if (version < 3)
		{
			grid.DestroyAllFacets();
		}
		grid.GetFacetOrAdd<HelpFacetPreset>("[X=0; Y=0; W=64; H=36]");
	}
}
