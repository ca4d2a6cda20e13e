/*
 * Builds a font in code for a Font asset. It also exposes a FontSet holding just that font. The
 * FontX is created once through CreateFont, filled by the subclass's UpdateFontData or
 * UpdateFontDataAsync, and handed to the asset in UploadAssetData. ClearAsset drops it and calls
 * ClearFontData.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public abstract class ProceduralFont : ProceduralAssetProvider<Font>, IAssetProvider<FontSet>
{
    private FontSet _fontSet;

    FontSet IAssetProvider<FontSet>.Asset => _fontSet;

    protected abstract FontX CreateFont();

    private void Asset_OnAtlasesUpdated()
    {
        TriggerChangedEvent();
    }

    protected FontX font { get; private set; }

    /// <summary>
    /// The font is created on first use and kept until ClearAsset.
    /// </summary>
    private void PrepareFont()
    {
        if (font == null)
        {
            font = CreateFont();
        }
    }

    protected override void AssetCreated(Font asset)
    {
        // Atlas rebuilds on the asset are passed on as change events of this provider.
        asset.OnAtlasesUpdated += Asset_OnAtlasesUpdated;
        TriggerChangedEvent();
    }

    protected override void UpdateAssetData(Font asset)
    {
        PrepareFont();
        if (font != null)
        {
            UpdateFontData(font);
        }
    }

    protected sealed override async ValueTask UpdateAssetDataAsync(Font asset)
    {
        PrepareFont();
        if (font != null)
        {
            await UpdateFontDataAsync(font);
        }
    }

    protected override void ClearAsset()
    {
        font = null;
        _fontSet = null;
        ClearFontData();
    }

    protected override void UploadAssetData(AssetIntegrated integratedCallback)
    {
        // The font is handed over, and a FontSet built, only when the asset does not already hold
        // this font instance. Integration is reported as done in every case.
        if (font != null && font != Asset.Data)
        {
            Asset.SetFontData(font);
            _fontSet = new FontSet();
            _fontSet.InitializeDynamic(AssetManager);
            _fontSet.SetOwner(this);
            List<FontAssetSet> list = new();
            list.Add(new FontAssetSet(this));
            _fontSet.UpdateSets(list);
        }

        integratedCallback(true);
    }

    protected virtual void UpdateFontData(FontX font)
    {
        throw new NotImplementedException("Derived class must override this method");
    }

    protected virtual Task UpdateFontDataAsync(FontX font)
    {
        throw new NotImplementedException("Derived class must override this method");
    }

    protected virtual void ClearFontData()
    {
    }

    protected override void GenerateErrorIndication()
    {
    }
}
