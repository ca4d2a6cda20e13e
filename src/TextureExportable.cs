/*
 * Offers a referenced texture for export in four formats, named after an item metadata source
 * found in the texture slot's children, or else after the slot itself. It also adds a context menu
 * item that copies the image to the clipboard when the clipboard is supported and the asset is
 * loaded. The copy loads the original texture data on a background thread and switches back to the
 * world context to set the clipboard.
 */
using Elements.Assets;
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Assets/Export")]
public partial class TextureExportable : Component, IExportable, IContextMenuItemSource
{
    /// <summary>
    /// Export type indices index this array: type 2 has description "EXR" and extension "exr".
    /// </summary>
    private static string[] formats = ["PNG", "JPG", "EXR", "LUT"];
    public readonly AssetRef<Texture2D> Texture;

    public string? ExportName
    {
        get
        {
            if (Texture.Target == null) return null;
            IAssetProvider<Texture2D>? target = Texture.Target;
            // The search skips this component itself and also looks at disabled components.
            IItemMetadataSource? metadataSource = ((target != null) ? target.TryGetSlot() : null)?.GetComponentInChildren<IItemMetadataSource>((IItemMetadataSource s) => s != this, excludeDisabled: false, includeLocal: false);
            if (metadataSource != null)
            {
                return metadataSource.ItemName;
            }
            return Texture.Target.TryGetSlot()?.Name;
        }
    }
    /// <summary>
    /// No export types are offered until the texture asset is available.
    /// </summary>
    public int ExportTypeCount => !Texture.IsAssetAvailable ? 0 : formats.Length;
    public IEnumerable<Slot> ExportRoots
    {
        get
        {
            if (Texture.Target != null)
                yield return Texture.Target.GetSlot();
        }
    }

    public LocaleString GetExportDescription(int index) => (LocaleString)formats[index];
    public string GetExportExtension(int index) => formats[index].ToLower();

    public void GenerateMenuItems(ContextMenu menu, List<IContextMenuItemSource> allSources)
    {
        if (!InputInterface.IsClipboardSupported) return;
        if (Texture.Asset == null) return;

        menu.AddItem("Interaction.CopyImage".AsLocaleKey(), null, colorX.Azure, CopyImage);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void CopyImage(IButton button, ButtonEventData eventData)
    {
        // The menu is closed first; the image is then fetched asynchronously.
        LocalUser.CloseContextMenu(this);
        StartTask(async () =>
        {
            await default(ToBackground);

            Texture2D? asset = Texture.Asset;
            // The asset may have been unloaded since the menu item was created.
            if (asset == null) return;

            Bitmap2D? data = await asset.GetOriginalTextureData();
            if (data is null)
                return;

            // The clipboard is set from the world context, not from the background thread that
            // loaded the data.
            await default(ToWorld);
            InputInterface.Clipboard.SetBitmap(data);
        });
    }

    public string SingleItemKey => "CopyImage";
    public bool KeepFirstSingleItem => false;
}
