/*
 * Local provider for a point render buffer whose data steps all do nothing. Creation, clearing,
 * data updates and upload are empty, and the asynchronous data update throws
 * NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LocalPointRenderBufferProvider : LocalAssetProvider<PointRenderBuffer>
{
	protected override void AssetCreated(PointRenderBuffer asset)
	{
	}

	protected override void ClearAsset()
	{
	}

	protected override void UpdateAssetData(PointRenderBuffer asset)
	{
	}

	protected override ValueTask UpdateAssetDataAsync(PointRenderBuffer asset)
	{
		throw new NotSupportedException();
	}

	protected override void UploadAssetData(AssetIntegrated integratedCallback)
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	// Fixed index order 0 to 3 of the inherited sync members; any other index throws
	// ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HighPriorityIntegration, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static LocalPointRenderBufferProvider __New()
	{
		return new LocalPointRenderBufferProvider();
	}
}
