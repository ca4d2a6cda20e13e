/*
 * Photo metadata component that adds save or export entries to a context menu and hands the
 * captured texture to the platform as a screenshot. It can also save the slot as an item under a
 * configured autosave path. _exportedUsers records which users have already saved or exported this
 * photo; it decides which menu entry is offered and is filled on load when the source record
 * belongs to the current cloud user. Item name and tags derive from Is360, StereoLayout and the
 * texture URL.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;
using ProtoFlux.Core;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

[Category("Data")]
public class PhotoMetadata : AssetMetadata, IItemMetadataSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IContextMenuItemSource
{
    public readonly Sync<string> CameraManufacturer;

    public readonly Sync<string> CameraModel;

    public readonly Sync<float> CameraFOV;

    public readonly Sync<bool> Is360;

    public readonly Sync<StereoLayout> StereoLayout;

    [NonPersistent]
    protected readonly SyncBag<UserRef> _exportedUsers;

    public override int Version => 1;

    public string SingleItemKey => null;

    public bool KeepFirstSingleItem => false;

    /// <summary>
    /// Returning true for users flagged HideInScreenshots makes the base class skip them.
    /// </summary>
    protected override bool SkipUser(User user)
    {
        return user.HideInScreenshots;
    }

    public void GenerateMenuItems(ContextMenu menu, System.Collections.Generic.List<IContextMenuItemSource> allSources)
    {
        if (!Enabled)
        {
            return;
        }
        // A local user already listed in _exportedUsers gets an export entry; others get a save
        // entry.
        if (IsExported)
        {
            // Looking the item up by slot tag reuses an entry left by an earlier call instead of
            // adding a duplicate, and the action is rebound either way.
            ContextMenuItem contextMenuItem = menu.Slot.GetComponentInChildren<ContextMenuItem>((ContextMenuItem i) => i.Slot.Tag == "EXPORT_PHOTO");
            if (contextMenuItem == null)
            {
                contextMenuItem = menu.AddItem("Interaction.ExportScreenshot".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.ExportScreenshot);
                contextMenuItem.Slot.Tag = "EXPORT_PHOTO";
            }
            contextMenuItem.Button.SetupLocalAction(OnExportPhoto);
        }
        else
        {
            ContextMenuItem saveItem = menu.Slot.GetComponentInChildren<ContextMenuItem>((ContextMenuItem i) => i.Slot.Tag == "SAVE_PHOTO");
            if (saveItem == null)
            {
                saveItem = menu.AddItem("Interaction.SaveAsScreenshot".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.SaveScreenshot);
                saveItem.Slot.Tag = "SAVE_PHOTO";
            }
            saveItem.Button.SetupLocalAction(OnSavePhoto);
        }
    }

    public Task NotifyOfScreenshot(bool autoSave = true)
    {
        // The local user is marked at once, before the asynchronous work finishes. The values
        // below are captured here because the task later continues in the background.
        _exportedUsers.Add().Target = LocalUser;
        Engine engine = Engine;
        World world = World;
        bool is360 = Is360.Value;
        StereoLayout stereoLayout = StereoLayout.Value;
        return StartGlobalTask(async delegate
        {
            StaticTexture2D component = Slot.GetComponent<StaticTexture2D>();
            Uri textureUrl = component?.URL.Value;
            if (textureUrl != null)
            {
                await default(ToBackground);
                string notifyAssetFilePath = await engine.AssetManager.GatherAssetFile(textureUrl);
                if (notifyAssetFilePath != null)
                {
                    // Is360 takes priority. A 360 photo with a stereo layout is Mono360, a non-360
                    // photo with any nonzero layout is Stereo, and everything else is Mono.
                    ScreenshotType screenshotType = ScreenshotType.Mono;
                    if (is360)
                    {
                        screenshotType = ScreenshotType.Mono360;
                    }
                    else if (stereoLayout != 0)
                    {
                        screenshotType = ScreenshotType.Stereo;
                    }
                    engine.PlatformInterface.NotifyOfScreenshot(world, notifyAssetFilePath, screenshotType, TimeTaken.Value);
                    if (autoSave)
                    {
                        string path = Settings.GetActiveSetting<PhotoCaptureSettings>()?.PhotoAutosavePath.Value;
                        // An empty or missing autosave path disables autosaving.
                        if (!string.IsNullOrEmpty(path))
                        {
                            path = PhotoCaptureSettings.GeneratePhotoPath(path, World, TimeTaken.Value.ToLocalTime(), LocationName.Value, AppVersion.Value);
                            UniLog.Log("Autosaving photo to path: " + path);
                            // Saving waits update by update until the texture asset is fully
                            // loaded.
                            while (component.Asset?.LoadState != AssetLoadState.FullyLoaded)
                            {
                                await new NextUpdate();
                            }
                            await ItemHelper.SaveItemAndSync(Slot, true, delegate (Record r)
                            {
                                r.Path = path;
                            });
                        }
                    }
                }
                else
                {
                    // If the asset file could not be gathered, the local user's mark is removed so
                    // the save entry appears again.
                    _exportedUsers.RemoveAll((UserRef u) => u.Target == LocalUser);
                }
            }
        });
    }

    private bool IsExported
    {
        get
        {
            foreach (var item in _exportedUsers)
            {
                if (item.Value.Target == LocalUser)
                {
                    return true;
                }
            }
            return false;
        }
    }

    [DataModelBlock]
    private void OnSavePhoto(IButton button, ButtonEventData eventData)
    {
        // A local user who has already exported gets no repeat save.
        if (!IsExported)
        {
            NotifyOfScreenshot();
            LocalUser.CloseContextMenu(this);
        }
    }

    [DataModelBlock]
    private void OnExportPhoto(IButton button, ButtonEventData eventData)
    {
        // Export skips autosave, so the photo is only handed to the platform.
        NotifyOfScreenshot(autoSave: false);
        LocalUser.CloseContextMenu(this);
    }

    /// <summary>
    /// Example: Is360 true gives "360 in " plus the location; otherwise a nonzero layout gives
    /// "Stereo in …", else "Photo in …".
    /// </summary>
    public override string ItemName => ((bool)Is360 ? "360" : ((StereoLayout.Value != 0) ? "Stereo" : "Photo")) + " in " + LocationName.Value;

    public override System.Collections.Generic.IEnumerable<string> ItemTags
    {
        get
        {
            foreach (string itemTag in base.ItemTags)
            {
                yield return itemTag;
            }
            // Photo and VRPhoto are always added; the 360, stereo and texture tags are added only
            // when they apply.
            yield return RecordTags.Photo;
            yield return RecordTags.VRPhoto;
            if ((bool)Is360)
            {
                yield return RecordTags.Photo360;
            }
            if (StereoLayout.Value != 0)
            {
                yield return RecordTags.PhotoStereo;
            }
            Uri textureAssetURL = Slot.GetComponent<StaticTexture2D>()?.URL.Value;
            if (textureAssetURL != null)
            {
                yield return RecordTags.TextureAsset(textureAssetURL.ToString());
            }
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        int typeVersion = control.GetTypeVersion(GetType());
        control.OnLoaded(this, delegate
        {
            if (Enabled && Slot.IsActive)
            {
                UniLog.Log($"SourceRecord: {control.SourceRecord} {control.SourceRecord?.OwnerId}");
                // If the slot is enabled and active when loading finishes, the exported mark is
                // restored for the local user when the loaded record is owned by the signed-in
                // cloud user.
                if (control.SourceRecord?.OwnerId == Cloud.CurrentUserID)
                {
                    _exportedUsers.Add().Target = LocalUser;
                }
            }
        });
        // Data saved at type version 1 or later skips the migration below.
        if (typeVersion >= 1)
        {
            return;
        }
        control.OnLoaded(this, delegate
        {
            // For older data, a MeshCollider on a quad mesh is replaced by a non-colliding
            // BoxCollider whose size is driven from the quad's XY size.
            MeshCollider meshCollider = Slot.GetComponent<MeshCollider>((MeshCollider c) => c.Mesh.Target is QuadMesh);
            if (meshCollider != null)
            {
                BoxCollider boxCollider = Slot.AttachComponent<BoxCollider>();
                boxCollider.Size.DriveFromXY(((QuadMesh)meshCollider.Mesh.Target).Size);
                boxCollider.Type.Value = ColliderType.NoCollision;
                meshCollider.Destroy();
            }
        });
    }

    // AssetMetadata's generated GetSyncMember gives its members 0 to 16; this type's follow them.
    public override ISyncMember GetSyncMember(int index)
    {
        // Each index maps to one member in declaration order; unmatched indices fall back to the
        // base.
        return index switch
        {
            17 => CameraManufacturer,
            18 => CameraModel,
            19 => CameraFOV,
            20 => Is360,
            21 => StereoLayout,
            22 => _exportedUsers,
            _ => base.GetSyncMember(index),
        };
    }
}
