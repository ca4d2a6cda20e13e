/*
 * Describes a raw file stored as a StaticBinary on the same slot, holding its filename and MIME
 * type. Touching the component toggles a context menu that offers import and export. Import
 * gathers the asset file in the background, classifies it by extension and then by MIME, and
 * passes it to UniversalImporter in front of the user. Export gathers the file and hands it to the
 * platform interface. IsProcessing is true while a gather runs, and _exported hides the export
 * option once an export starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class FileMetadata : Component, ITouchable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IItemMetadataSource, IContextMenuItemSource
{
	public Sync<string> Filename;

	public Sync<string> MIME;

	// Not saved; set true only while an import or export is gathering the file.
	[NonPersistent]
	public Sync<bool> IsProcessing;

	// Local only, not synced. Set when an export starts and cleared only when gathering returns no
	// file.
	private bool _exported;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public string ItemName => Filename.Value;

	public IEnumerable<string> ItemTags
	{
		get
		{
			// Yields nothing unless the slot has a StaticBinary with a non-null URL.
			if (this.Slot.GetComponent<StaticBinary>()?.URL.Value is Uri url)
			{
				yield return RecordTags.RawFile;
				yield return RecordTags.RawFileAsset(url.ToString());
			}
		}
	}

	public string SingleItemKey => "FileMetadata";

	public bool KeepFirstSingleItem => false;

	public void GenerateMenuItems(ContextMenu menu, List<IContextMenuItemSource> allSources)
	{
		// An existing item is found by its slot tag and reused instead of added again; its button
		// action is rebound every time.
		ContextMenuItem contextMenuItem = menu.Slot.GetComponentInChildren<ContextMenuItem>((ContextMenuItem i) => i.Slot.Tag == "IMPORT_FILE");
		if (contextMenuItem == null)
		{
			LocaleString label = "Interaction.ImportFile".AsLocaleKey();
			colorX? color = new colorX(0.5f, 0.25f, 1f, 1f, Renderite.Shared.ColorProfile.sRGB);
			contextMenuItem = menu.AddItem(in label, OfficialAssets.Common.Icons.External, in color);
			contextMenuItem.Slot.Tag = "IMPORT_FILE";
		}
		contextMenuItem.Button.SetupAction(OnImportFile);
		// The export item is offered only while no export has started, or after a failed one reset
		// the flag.
		if (!_exported)
		{
			contextMenuItem = menu.Slot.GetComponentInChildren<ContextMenuItem>((ContextMenuItem i) => i.Slot.Tag == "SAVE_FILE");
			if (contextMenuItem == null)
			{
				LocaleString label = "Interaction.ExportFile".AsLocaleKey();
				colorX? color = new colorX(0.25f, 0.5f, 1f, 1f, Renderite.Shared.ColorProfile.sRGB);
				contextMenuItem = menu.AddItem(in label, OfficialAssets.Graphics.Icons.General.Save, in color);
				contextMenuItem.Slot.Tag = "SAVE_FILE";
			}
			contextMenuItem.Button.SetupAction(OnExportFile);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnImportFile(IButton button, ButtonEventData eventData)
	{
		ContextMenuExtensions.CloseContextMenu(base.LocalUser, this);
		StartTask(async delegate
		{
			Uri url = base.Slot.GetComponent<StaticBinary>()?.URL.Value;
			if (url != null)
			{
				IsProcessing.Value = true;
				// Gathering runs off the world thread, and the code switches back before writing
				// IsProcessing.
				await default(ToBackground);
				string file = await base.Engine.AssetManager.GatherAssetFile(url);
				await default(ToWorld);
				IsProcessing.Value = false;
				if (file != null)
				{
					SlotPositioning.GetPointInFrontOfUser(base.LocalUser, out var point, out var rotation, float3.Backward);
					// Classification tries the filename's extension first and falls back to MIME
					// only when the result is Unknown; import runs only for a non-zero class.
					AssetClass assetClass = AssetHelper.ClassifyExtension(Path.GetExtension(Filename.Value), true);
					if (assetClass == AssetClass.Unknown)
					{
						assetClass = AssetHelper.ClassifyMime((string)MIME);
					}
					if (assetClass != 0)
					{
						// A Data-class file whose gathered path has no extension is copied to a
						// temp file name obtained for the original filename's extension, and that
						// copy is imported.
						if (assetClass == AssetClass.Data && string.IsNullOrEmpty(Path.GetExtension(file)))
						{
							string tempFileName = base.Engine.LocalDB.GetTempFileName(Path.GetExtension(Filename.Value));
							File.Copy(file, tempFileName);
							file = tempFileName;
						}
						UniversalImporter.Import(assetClass, new string[1] { file }, base.World, point, rotation);
					}
				}
			}
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnExportFile(IButton button, ButtonEventData eventData)
	{
		// Ignores clicks once an export has started.
		if (!_exported)
		{
			ContextMenuExtensions.CloseContextMenu(base.LocalUser, this);
			ExportFile();
		}
	}

	private void ExportFile()
	{
		// Set before the task starts, so a second click during gathering is already blocked.
		_exported = true;
		StartTask(async delegate
		{
			Uri url = base.Slot.GetComponent<StaticBinary>()?.URL.Value;
			if (url != null)
			{
				IsProcessing.Value = true;
				await default(ToBackground);
                string file = await this.Engine.AssetManager.GatherAssetFile(url);
                if (file != null)
                {
                    // The platform is notified from the background; the code then returns to the
                    // world thread to clear IsProcessing.
                    Engine.PlatformInterface.NotifyOfFile(file, Filename);
                    await default(ToWorld);
                    IsProcessing.Value = false;
                }
				else
				{
					await default(ToWorld);
					IsProcessing.Value = false;
					_exported = false;
				}
			}
		});
	}

	public bool CanTouchInteract(TouchSource source)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		// Reacts only at touch begin; CanTouchInteract always returns true.
		if (eventInfo.touch == EventState.Begin && eventInfo.type != 0 && CanTouchInteract(eventInfo.source))
		{
			Slot source = eventInfo.source.Slot;
			StartTask(async delegate
			{
				// Items are added only when the toggle returns a menu; the null sources list is
				// not read by GenerateMenuItems.
				ContextMenu contextMenu = await ContextMenuExtensions.ToggleContextMenu(base.LocalUser, this, source);
				if (contextMenu != null)
				{
					GenerateMenuItems(contextMenu, null);
				}
			});
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Filename = new Sync<string>();
		MIME = new Sync<string>();
		IsProcessing = new Sync<bool>();
		IsProcessing.MarkNonPersistent();
	}

	// Indices 0–2 are the base component's fields, 3–5 are this class's, and any other index
	// throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Filename, 
			4 => MIME, 
			5 => IsProcessing, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public new static FileMetadata __New()
	{
		return new FileMetadata();
	}
}
