using System;
using System.IO;
using System.Threading;
using Elements.Core;
using Elements.Assets;

namespace FenrefenEngine;

/// <summary>
/// Each constructor sets exactly one source: an in-memory asset, a file path or an asset URI.
/// ToString checks them in that order.
/// </summary>
public readonly partial struct ImportItem
{
	public readonly string itemName;

	public readonly string filePath;

	public readonly Uri assetUri;

	public readonly object inMemoryAsset;

	/// <summary>
	/// Only the file path constructor sets an extension.
	/// </summary>
	public readonly string? extension;

	public ImportItem(object? inMemoryAsset, string? itemName)
	{
		this.inMemoryAsset = inMemoryAsset;
		this.itemName = itemName;
		assetUri = null;
		filePath = null;
		extension = null;
	}

	public ImportItem(string? filePath)
	{
		// The path is trimmed before the name and extension are taken from it. A null path leaves
		// both null.
		this.filePath = filePath?.Trim();
		itemName = Path.GetFileName(this.filePath);
		extension = Path.GetExtension(this.filePath);
		assetUri = null;
		inMemoryAsset = null;
	}

	public ImportItem(Uri assetUri, string itemName)
	{
		this.assetUri = assetUri;
		this.itemName = itemName;
		filePath = null;
		inMemoryAsset = null;
		extension = null;
	}

	/// <summary>
	/// Waits, up to ten seconds, until the item's file can be opened for reading, as while another
	/// program is still writing it. Returns at once for items without a file or whose file is gone.
	/// </summary>
	public void WaitForFile()
	{
		for (int tries = 0; filePath != null && tries < 100; tries++)
		{
			try
			{
				using (File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					return;
				}
			}
			catch (IOException)
			{
				if (!File.Exists(filePath))
				{
					return;
				}
				Thread.Sleep(100);
			}
		}
	}

	public override string ToString()
	{
		if (inMemoryAsset != null)
		{
			return $"Item {itemName}, Asset: {inMemoryAsset}";
		}
		if (filePath != null)
		{
			return "Item " + itemName + ", Path: " + filePath;
		}
		return $"Item {itemName}, URI: {assetUri}";
	}
}
