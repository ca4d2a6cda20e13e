/*
 * Moves records reachable from a root record or saved graph to a target owner by giving each one a
 * new record URL under that owner. The base RecursiveRecordProcessor drives the walk, and both the
 * rewritten graphs and the records are saved. Each source URL path maps once to a freshly
 * generated target URL in a locked dictionary. Repeated references to the same record therefore
 * resolve to the same new URL, with their own query string reattached. ShouldTransfer picks which
 * referenced records move. When the target is a machine owner, locally stored asset URLs in each
 * graph are also switched to permanent storage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class RecordOwnerTransferer : RecursiveRecordProcessor
{
	/// <summary>
	/// Keys are a source URL up to its path, and values are the target URL up to its path; queries
	/// are left out so variants of one record share a mapping.
	/// </summary>
	private Dictionary<string, string> _transferedRecords = new Dictionary<string, string>();

	public string SourceRootOwnerID { get; private set; }
	public OwnerType SourceRootOwnerType { get; private set; }
	public string TargetOwnerID { get; private set; }
	public OwnerType TargetOwnerType { get; private set; }

	/// <summary>
	/// Owner types are derived once here from the IDs, and ShouldTransfer compares against them.
	/// </summary>
	public RecordOwnerTransferer(Engine engine, string targetOwnerID, string sourceRootOwnerID = null) : base(engine)
	{
		TargetOwnerID = targetOwnerID;
		TargetOwnerType = IdUtil.GetOwnerType(targetOwnerID);
		SourceRootOwnerID = sourceRootOwnerID;
		SourceRootOwnerType = IdUtil.GetOwnerType(sourceRootOwnerID);
	}

	/// <summary>
	/// Starts from a graph with no root record, so only referenced records that pass ShouldTransfer
	/// are moved.
	/// </summary>
	public async Task EnsureOwnerId(SavedGraph graph)
	{
		await ProcessInternal(graph);
	}

	public async Task TransferOwner(Uri recordUri)
	{
		await ProcessInternal(recordUri);
	}

	public async Task TransferOwner(FenrefenEngine.Store.Record record)
	{
		await ProcessInternal(record);
	}

	protected override bool SaveProcessedGraphs => true;

	protected override bool SaveProcessedRecords => true;

	protected override async Task ProcessRecord(FenrefenEngine.Store.Record record, SavedGraph graph)
	{
		// process the record itself even though it does not participate as a URL node
		var transferedUrl = GetTransferedRecordURL(record.GetUrl(Engine.Cloud.Platform), out bool isAlreadyTransfered);
		
		// The new URL is registered in the map, so graph nodes met later that point at this record
		// reuse it.
		record.SetUrl(Engine.Cloud.Platform, transferedUrl);

		// keep locally stored assets in permanent storage
		if (IdUtil.GetOwnerType(TargetOwnerID) == OwnerType.Machine)
		{
			// Only nodes with an http, https or asset-DB scheme that also have a local asset
			// record are rewritten; all other nodes keep their value.
			foreach (DataTreeValue url in graph.URLNodes)
			{
				Uri assetUrl = url.Extract<Uri>();
				if ((assetUrl.Scheme == "http" || assetUrl.Scheme == "https" || assetUrl.Scheme == Engine.Cloud.Assets.DBScheme)
				    && await Engine.LocalDB.TryFetchAssetRecordAsync(assetUrl) != null)
				{
					var target = url;
					Uri permanentUrl = await Engine.LocalDB.EnsurePermanentStorageAsync(assetUrl);
					target.UpdateValue(permanentUrl);
				}
			}
		}
	}

	protected override bool ShouldProcess(string ownerId, string recordId, bool isLinked)
	{
		return ShouldTransfer(ownerId, isLinked);
	}

	/// <summary>
	/// The node is rewritten to its target URL in every case, but only the first sighting, which
	/// creates the mapping, returns false so the base class recurses into that record.
	/// </summary>
	protected override bool CheckIsProcessed(string ownerId, string recordId, Uri url, DataTreeValue node)
	{
		var transferUrl = GetTransferedRecordURL(url, out bool isAlreadyTransfered);
		node.UpdateValue(transferUrl);
		return isAlreadyTransfered;
	}

	/// <summary>
	/// Read-only lookup that never creates a mapping; it returns null when the path has not been
	/// transferred.
	/// </summary>
	public Uri GetTransferedRecordURL(Uri source)
	{
		lock (_transferedRecords)
		{
			string leftPart = source.GetLeftPart(UriPartial.Path);
			if (_transferedRecords.TryGetValue(leftPart, out var transferredPath))
			{
				return new Uri(transferredPath + source.Query);
			}
		}

		return null;
	}

	/// <summary>
	/// Example: the first call with ".../R-1?x=1" generates a new ID under TargetOwnerID, stores
	/// its path under ".../R-1" and returns that URL with "?x=1". A later ".../R-1?y=2" hits the
	/// map and returns the stored path plus "?y=2".
	/// </summary>
	private Uri GetTransferedRecordURL(Uri source, out bool isAlreadyTransfered)
	{
		lock (_transferedRecords)
		{
			string leftPart = source.GetLeftPart(UriPartial.Path);
			if (_transferedRecords.TryGetValue(leftPart, out var transferredPath))
			{
				isAlreadyTransfered = true;
				return new Uri(transferredPath + source.Query);
			}
			isAlreadyTransfered = false;
			
			var transferUrl = Cloud.Platform.GetRecordUri(TargetOwnerID, RecordHelper.GenerateRecordID()); 
			_transferedRecords.Add(leftPart, transferUrl.GetLeftPart(UriPartial.Path));
			return new Uri(transferUrl, source.Query);
		}
	}

	/// <summary>
	/// Checked in order: records already owned by the target never move, and linked records of the
	/// source root owner always move. Otherwise a record moves only when it is machine-owned and
	/// the target is not; for example, a user target and a machine-owned record give true.
	/// </summary>
	private bool ShouldTransfer(string ownerId, bool isLinked)
	{
		if (ownerId == TargetOwnerID)
		{
			return false;
		}

		if (ownerId == SourceRootOwnerID && isLinked)
		{
			return true;
		}

		var recordOwnerType = IdUtil.GetOwnerType(ownerId);
		if (TargetOwnerType != OwnerType.Machine && recordOwnerType == OwnerType.Machine)
		{
			return true;
		}
		return false; 
	}
}
