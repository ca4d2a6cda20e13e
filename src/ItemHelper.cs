/*
 * Saves a slot hierarchy as an inventory item. SaveItemInternal checks permissions and may attach
 * a temporary InventoryItem to record the slot's transform. It then gathers the name and tags,
 * serializes the graph, produces a thumbnail, and stores the graph and thumbnail in the local
 * database. SaveItem runs this through the slot's StartTask. SaveItemAndSync turns the result into
 * a record for the current cloud user and saves that record through the record manager.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public static partial class ItemHelper
{
	/// <summary>
	/// Asset and Thumbnail hold the local database URIs returned by SaveAssetAsync.
	/// </summary>
	public class SavedItem
	{
		public string Name;

		public Uri Asset;

		public Uri Thumbnail;

		public HashSet<string> Tags;
	}

	/// <summary>
	/// Pairs the created record with the upload task returned by SaveRecord.
	/// </summary>
	public class ItemUploadTask
	{
		public FenrefenEngine.Store.Record Record;

		public EngineRecordUploadTask UploadTask;
	}

	public static string THUMBNAIL_FORMAT => "webp";

	public static int THUMBNAIL_QUALITY => 85;

	/// <summary>
	/// The size of the thumbnails made for saved items, in pixels.
	/// </summary>
	public static int2 THUMBNAIL_SIZE => new int2(256, 256);

	/// <summary>
	/// Returns null when saving was not allowed or the thumbnail render failed. The returned task
	/// covers the asset upload; the record is already saved locally.
	/// </summary>
	public static async Task<ItemUploadTask> SaveItemAndSync(Slot root, bool saveRoot = true, Action<FenrefenEngine.Store.Record> recordPostprocess = null)
	{
		SavedItem savedItem = await SaveItem(root, saveRoot).ConfigureAwait(continueOnCapturedContext: false);
		if (savedItem == null)
		{
			return null;
		}
		Engine engine = root.Engine;
		EngineSkyFrostInterface cloud = engine.Cloud;
		FenrefenEngine.Store.Record record = RecordHelper.CreateForObject<FenrefenEngine.Store.Record>(savedItem.Name, cloud.CurrentUserID, savedItem.Asset.ToString(), savedItem.Thumbnail.ToString(), null);
		record.Tags = savedItem.Tags;
		// The post-process step runs before SaveRecord, so any changes it makes are included in
		// the saved record.
		recordPostprocess?.Invoke(record);
		RecordManager.RecordSaveResult recordSaveResult = await engine.RecordManager.SaveRecord(record).ConfigureAwait(continueOnCapturedContext: false);
		return new ItemUploadTask
		{
			Record = record,
			UploadTask = recordSaveResult.task
		};
	}

	public static Task<SavedItem> SaveItem(Slot root, bool saveRoot = true)
	{
		return root.StartTask(async () => await SaveItemInternal(root, saveRoot).ConfigureAwait(continueOnCapturedContext: false));
	}

	/// <summary>
	/// Recursive check: the slot's IItemPermissions.CanSave check must pass, and every child must
	/// pass too, except a child that is an active user's root slot.
	/// </summary>
	public static bool CanSave(Slot root)
	{
		if (!root.ForeachComponent((IItemPermissions p) => p.CanSave, includeDisabled: false, excludeDisabled: false))
		{
			return false;
		}
		foreach (Slot child in root.Children)
		{
			if (child.ActiveUserRoot?.Slot != child && !CanSave(child))
			{
				return false;
			}
		}
		return true;
	}

	private static async Task<SavedItem> SaveItemInternal(Slot itemSlot, bool saveRoot)
	{
		// Moves onto the world before any slot is read or changed.
		await default(ToWorld);
		SavedItem item = new SavedItem();
		SaveProxy saveProxy = itemSlot.GetComponentInChildren<SaveProxy>();
		// A SaveProxy redirects the save to its target and forces saveRoot, so no wrapper
		// component is attached.
		if (saveProxy != null)
		{
			itemSlot = saveProxy.Target.Target;
			saveRoot = true;
		}
		if (!CanSave(itemSlot))
		{
			return null;
		}
		// When the root is not saved and has children, the name comes from the first child; for
		// example, a root holding "Chair" as child 0 is saved as "Chair".
		Slot nameSlot = ((!saveRoot && itemSlot.ChildrenCount != 0) ? itemSlot[0] : itemSlot);
		InventoryItem inventoryItem = null;
		// This InventoryItem is temporary; it becomes part of the serialized graph and is
		// destroyed right afterwards.
		if (!saveRoot)
		{
			inventoryItem = itemSlot.AttachComponent<InventoryItem>();
			if (itemSlot.ActiveUserRoot != null)
			{
				inventoryItem.RelativeToUserRoot.Value = true;
				Slot slot = itemSlot.ActiveUserRoot.Slot;
				inventoryItem.SavedRotation.Value = slot.SpaceRotationToLocal(itemSlot.LocalRotation, itemSlot.Parent);
				inventoryItem.SavedScale.Value = slot.SpaceScaleToLocal(itemSlot.LocalScale, itemSlot.Parent);
			}
			else
			{
				inventoryItem.RelativeToUserRoot.Value = false;
				inventoryItem.SavedRotation.Value = itemSlot.GlobalRotation;
				inventoryItem.SavedScale.Value = itemSlot.GlobalScale;
			}
		}
		item.Name = nameSlot.Name;
		item.Tags = new HashSet<string>();
		SlotHelper.GenerateTags(itemSlot, item.Tags);
		if (itemSlot.GetComponentInChildren<IAvatarObject>() != null)
		{
			item.Tags.Add(RecordTags.CommonAvatar);
		}
		// Only metadata sources on persistent, active slots count; every one adds tags, but only
		// one on nameSlot may replace the name.
		foreach (IItemMetadataSource componentsInChild in itemSlot.GetComponentsInChildren((IItemMetadataSource c) => c.Slot.PersistentSelf && c.Slot.IsActive, includeLocal: true, includeInactive: false))
		{
			if (componentsInChild.Slot == nameSlot)
			{
				string itemName = componentsInChild.ItemName;
				if (itemName != null)
				{
					item.Name = itemName;
				}
			}
			foreach (string itemTag in componentsInChild.ItemTags)
			{
				item.Tags.Add(itemTag);
			}
		}
		// Serialization happens before the temporary InventoryItem is destroyed so that it is
		// captured in the graph.
		SavedGraph graph = itemSlot.SaveObject(DependencyHandling.CollectAssets);
		inventoryItem?.Destroy();
		List<IItemThumbnailSource> thumbnailSources = itemSlot.GetComponentsInChildren((IItemThumbnailSource s) => s.HasThumbnail && s.Slot.IsActive, includeLocal: true, includeInactive: false);
		// A single thumbnail source sitting on nameSlot is used directly; any other case renders
		// the item from the local user's head position.
		if (thumbnailSources.Count == 1 && thumbnailSources[0].Slot == nameSlot)
		{
			Bitmap2D thumbNail = await thumbnailSources[0].GetThumbnail(THUMBNAIL_SIZE.x).ConfigureAwait(continueOnCapturedContext: false);
			item.Thumbnail = await itemSlot.Engine.LocalDB.SaveAssetAsync(thumbNail, THUMBNAIL_FORMAT, THUMBNAIL_QUALITY);
		}
		else
		{
			List<Slot> exclude = new List<Slot>();
			// Children of ChildrenSaveBlocker slots are kept out of the render; an empty list is
			// passed on as null.
			GetExcludeRoots(nameSlot, exclude);
			if (exclude.Count == 0)
			{
				exclude = null;
			}
			try
			{
				item.Thumbnail = await SlotRenderer.RenderToAsset(itemSlot, THUMBNAIL_SIZE, itemSlot.World.LocalUser.Root.HeadPosition, 60f, THUMBNAIL_FORMAT, THUMBNAIL_QUALITY, exclude).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (System.Exception ex)
			{
				// A render failure is logged and the save is abandoned.
				UniLog.Error("Exception rendering thumbnail: " + ex, stackTrace: true);
				return null;
			}
		}
		// The graph asset is saved after switching to a background context.
		await default(ToBackground);
		item.Asset = await itemSlot.Engine.LocalDB.SaveAssetAsync(graph, itemSlot.Engine).ConfigureAwait(continueOnCapturedContext: false);
		// Polls until a thumbnail exists.
		while (item.Thumbnail == null)
		{
			await Task.Delay(20).ConfigureAwait(continueOnCapturedContext: false);
		}
		return item;
	}

	/// <summary>
	/// Walks down from root collecting slots to exclude. Below the root, a slot that is not
	/// persistent or that holds a UserRoot stops the descent. At a ChildrenSaveBlocker, all of its
	/// children are excluded and the descent stops there.
	/// </summary>
	private static void GetExcludeRoots(Slot root, List<Slot> exclude, bool isRoot = true)
	{
		if (!isRoot && (!root.PersistentSelf || root.GetComponent<UserRoot>() != null))
		{
			return;
		}
		if (root.GetComponent<ChildrenSaveBlocker>() != null)
		{
			foreach (Slot child in root.Children)
			{
				exclude.Add(child);
			}
			return;
		}
		foreach (Slot child in root.Children)
		{
			GetExcludeRoots(child, exclude, isRoot: false);
		}
	}
}
