/*
 * Saves graphs to the local database and moves their assets into permanent storage. Only "local"
 * URLs whose host is another machine's ID are rewritten. Each graph gets a freshly generated local
 * URL. SaveLocally sets saveRoot so the root graph is also written. EnsurePermanentStorage clears
 * it and passes a null root URL, so only nested graphs, which always carry their own URL, are
 * written. UseHeavyCompression selects either the brson format with Brotli or the lz4bson format
 * with LZ4.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.Store;

namespace FenrefenEngine;

public class DataTreeSaver : DataTreeAssetProcessor
{
	private const string LOCAL_FORMAT = "lz4bson";

	private const string HEAVY_FORMAT = "brson";

	public bool UseHeavyCompression;

	/// <summary>
	/// This is set by each entry point before Process runs and read in PostprocessGraph.
	/// </summary>
	private bool saveRoot;

	public Engine Engine { get; private set; }

	public LocalDB LocalDB => Engine.LocalDB;

	public AssetManager AssetManager => Engine.AssetManager;

	private string Format
	{
		get
		{
			if (!UseHeavyCompression)
			{
				return "lz4bson";
			}
			return "brson";
		}
	}

	public DataTreeSaver(Engine engine)
	{
		if (engine == null)
		{
			throw new ArgumentNullException("engine");
		}
		Engine = engine;
	}

	public async Task<Uri> SaveLocally(SavedGraph graph, Uri uri)
	{
		saveRoot = true;
		return await Process(graph, uri).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task EnsurePermanentStorage(SavedGraph graph)
	{
		saveRoot = false;
		await Process(graph, null).ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override async Task<string> Gather(Uri uri)
	{
		// A local database record's path takes precedence; only without one does the asset manager
		// gather the file.
		AssetRecord record = await LocalDB.TryFetchAssetRecordAsync(uri).ConfigureAwait(continueOnCapturedContext: false);
		if (record == null)
		{
			return await AssetManager.GatherAssetFile(uri).ConfigureAwait(continueOnCapturedContext: false);
		}
		return record.path;
	}

	protected override async Task PostprocessGraph(SavedGraph graph, Uri oldGraphUrl, Uri newGraphUrl)
	{
		// Nested graphs always pass a non-null URL and are written. The root is written only when
		// saveRoot is set or its URL is non-null.
		if (!(oldGraphUrl == null) || saveRoot)
		{
			string tempPath = LocalDB.GetTempFilePath(Format);
			DataTreeConverter.Save(graph.Root, tempPath, UseHeavyCompression ? DataTreeConverter.Compression.Brotli : DataTreeConverter.Compression.LZ4);
			// The temporary file is moved into the database under the name taken from the
			// generated URL's path, with the extension removed.
			await LocalDB.ImportLocalAssetAsync(tempPath, LocalDB.ImportLocation.Move, Path.GetFileNameWithoutExtension(newGraphUrl.AbsolutePath));
		}
	}

	protected override async Task<Uri> PreprocessGraph(SavedGraph graph, Uri oldGraphUrl)
	{
		// A new local URL is generated for every graph regardless of the old URL.
		return LocalDB.GenerateLocalURL(Format, null);
	}

	protected override async Task<Uri> ProcessAsset(Uri uri)
	{
		// If the gathered path does not exist, the original URI is returned unchanged.
		if (!File.Exists(await Gather(uri).ConfigureAwait(continueOnCapturedContext: false)))
		{
			UniLog.Warning($"Could not gather {uri}, cannot ensure permanent storage", stackTrace: false);
			return uri;
		}
		return await LocalDB.EnsurePermanentStorageAsync(uri).ConfigureAwait(continueOnCapturedContext: false);
	}

	protected override bool ShouldProcess(Uri uri)
	{
		if (uri.Scheme == "local")
		{
			return uri.Host != LocalDB.MachineID;
		}
		return false;
	}
}
