/*
 * Walks records depth first. Each record's asset is gathered and loaded as a SavedGraph, and the
 * subclass's ProcessRecord hook runs on it. Then each URL node naming a record is filtered through
 * ShouldProcess and CheckIsProcessed and, if it passes, fetched and processed recursively.
 * Children are awaited before the current record is saved, so nested records are saved before
 * their parent. The two abstract Save flags decide whether the graph is re-stored as a local asset
 * and whether the record is saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public abstract class RecursiveRecordProcessor
{
	protected abstract Task ProcessRecord(FenrefenEngine.Store.Record record, SavedGraph graph);
	protected abstract bool SaveProcessedGraphs { get; }
	protected abstract bool SaveProcessedRecords { get; }
	protected abstract bool ShouldProcess(string ownerId, string recordId, bool isLinked);
	public Engine Engine { get; private set; }
	public EngineSkyFrostInterface Cloud => Engine?.Cloud;
	
	/// <summary>
	/// Holds the visited URL paths without their query, which lets the default CheckIsProcessed
	/// stop cycles and repeat visits; access is locked.
	/// </summary>
	private HashSet<string> processedRecords = new HashSet<string>();

	public RecursiveRecordProcessor(Engine engine)
	{
		Engine = engine;
	}

	/// <summary>
	/// Children are awaited one at a time, and a failure on one node is logged and skipped so the
	/// remaining nodes are still handled.
	/// </summary>
	protected async Task ProcessInternal(SavedGraph graph)
	{
		foreach (var urlNode in graph.URLNodes)
		{
			try
			{
				var url = urlNode.TryExtractURL();
				if (Engine.Cloud.Records.ExtractRecordID(url, out var ownerId, out var recordId, out var isLinked))
				{
					// ShouldProcess runs first, so rejected URLs are never added to the processed
					// set or rewritten.
					if (!ShouldProcess(ownerId, recordId, isLinked) || CheckIsProcessed(ownerId, recordId, url, urlNode))
						continue;

					UniLog.Log("Processing internal: " + url);
					await ProcessInternal(url).ConfigureAwait(false);
				}
			}
			catch (Exception e)
			{
				UniLog.Error($"Exception processing URL node saved graph. Node Value: {urlNode.Value}");
			}
		}
	}
	
	protected async Task ProcessInternal(Uri recordURL)
	{
		UniLog.Log("Fetching record: " + recordURL);
		var record = await Engine.RecordManager.FetchRecord(recordURL).ConfigureAwait(false);
		// A failed fetch ends this branch without logging or throwing.
		if (record.IsError)
		{
			return;
		}
		await ProcessInternal(record.Entity).ConfigureAwait(false);
	}

	protected async Task ProcessInternal(FenrefenEngine.Store.Record record)
	{
		UniLog.Log("Requesting gather: " + record.AssetURI);
		var gatherRequest = await Engine.AssetManager.GatherAssetFile(new Uri(record.AssetURI)).ConfigureAwait(false);
		UniLog.Log("Gathered: " + record.AssetURI);
		
		var tree = DataTreeConverter.Load(gatherRequest);
		var graph = new SavedGraph(tree);

		await ProcessRecord(record, graph).ConfigureAwait(false);
		
		// This runs after ProcessRecord and before saving, so node rewrites made by the hook and
		// by CheckIsProcessed end up in the saved graph.
		await ProcessInternal(graph).ConfigureAwait(false);

		if (SaveProcessedGraphs)
		{
			// The graph is written as an LZ4 file and moved into the local DB, and the record's
			// AssetURI then points at that new local asset.
			var tempPath = Engine.LocalDB.GetTempFilePath("lz4bson");
			DataTreeConverter.Save(graph.Root, tempPath, DataTreeConverter.Compression.LZ4);
			Uri assetUrl = await Engine.LocalDB.ImportLocalAssetAsync(tempPath, FenrefenEngine.Store.LocalDB.ImportLocation.Move).ConfigureAwait(false);
			record.AssetURI = assetUrl.ToString();
		}
		
		// Saving the graph also forces a record save, so the new AssetURI is stored.
		if (SaveProcessedRecords || SaveProcessedGraphs)
		{
			var result = await Engine.RecordManager.SaveRecord(record, graph).ConfigureAwait(false);
			if (result.task != null)
			{
				await result.task.Task.ConfigureAwait(false);
			}
		}
	}

	protected virtual bool CheckIsProcessed(string ownerId, string recordId, Uri url, DataTreeValue node)
	{
		lock (processedRecords)
		{
			// HashSet.Add returns false for a duplicate, so the first call for a path returns
			// false (process it) and later calls return true.
			return !processedRecords.Add(url.GetLeftPart(UriPartial.Path));
		}
	}
}
