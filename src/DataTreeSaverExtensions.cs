/*
 * Saves a graph into the local database through a DataTreeSaver, passing a null root URL.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using SkyFrost.Base.Models;

namespace FenrefenEngine;

public static class DataTreeSaverExtensions
{
	public static async Task<Uri> SaveAssetAsync(this LocalDB db, SavedGraph graph, Engine engine, bool useLZMA = false)
	{
		db.CheckValid();
		// Setting useLZMA selects the brson format with Brotli compression. SaveLocally still
		// writes the root because saveRoot is set.
		DataTreeSaver saver = new DataTreeSaver(engine)
		{
			UseHeavyCompression = useLZMA
		};
		return await saver.SaveLocally(graph, null);
	}
}
