/*
 * Keeps one FontAtlasTexture per glyph atlas and, for each template material, one copy wired to
 * that texture, returning the cached instances on repeated requests. Copies live on new child
 * slots, and their drivable members are driven from the template so later template edits carry
 * over. Atlas-specific values stay as set from the atlas. Destroying a template or unloading an
 * atlas removes the matching entries, deferred through RunSynchronously.
 */
using Elements.Assets;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category("Hidden")]
public class FontDataManager : Component
{
    /// <summary>
    /// The outer key is the atlas, and the inner map goes from template to its copy; an atlas gains
    /// an inner map on its first GetMaterial call.
    /// </summary>
    private Dictionary<GlyphAtlasManager, Dictionary<MaterialProvider, MaterialProvider>> _materials = new Dictionary<GlyphAtlasManager, Dictionary<MaterialProvider, MaterialProvider>>();

    private Dictionary<GlyphAtlasManager, FontAtlasTexture> _textures = new Dictionary<GlyphAtlasManager, FontAtlasTexture>();

    protected override void OnAttach()
    {
        base.OnAttach();
    }

    public MaterialProvider GetMaterial(MaterialProvider template, GlyphAtlasManager atlas)
    {
        if (template == null)
        {
            return null;
        }
        if (!_materials.TryGetValue(atlas, out var value))
        {
            // Subscribed once per inner map; after RemoveAtlas drops the map, the next request
            // subscribes again.
            atlas.Unloaded += AtlasUnloaded;
            value = [];
            _materials.Add(atlas, value);
        }
        if (value.TryGetValue(template, out var materialCopy))
        {
            return materialCopy;
        }
        // Destroyed is hooked once for each atlas the template is copied for, while the handler
        // clears that template from every atlas at once.
        materialCopy = Slot.AddSlot().DuplicateComponent(template);
        template.Destroyed += MaterialTemplateDestroyed;
        FontAtlasTexture texture = GetTexture(atlas);
        ITextMaterial textMaterial = materialCopy as ITextMaterial;
        if (textMaterial != null)
        {
            textMaterial.GlyphRenderMethod.Value = atlas.Atlas.RenderMethod;
            textMaterial.PixelRange.Value = atlas.Atlas.PixelRange;
            textMaterial.FontAtlas.Target = texture;
        }
        else if (materialCopy is ICommonMaterial commonMaterial)
        {
            commonMaterial.MainTexture = texture;
        }
        // Members are paired by index, which relies on the copy having the template's layout.
        // Shader references are cleared, and references already on the atlas texture, along with
        // the FontAtlas reference, keep their value. Other drivable references and fields are
        // driven from the template, except PixelRange and GlyphRenderMethod, which keep the atlas
        // values set above.
        for (int i = 0; i < materialCopy.SyncMemberCount; i++)
        {
            ISyncMember syncMember = materialCopy.GetSyncMember(i);
            ISyncMember templateMember = template.GetSyncMember(i);
            if (syncMember is AssetRef<Shader> assetRef)
            {
                assetRef.Target = null;
                continue;
            }
            if (!syncMember.IsDrivable)
            {
                continue;
            }
            if (syncMember is ISyncRef syncRef)
            {
                if (syncRef.Target == texture)
                {
                    continue;
                }
                if (syncRef == textMaterial?.FontAtlas)
                {
                    continue;
                }
                syncRef.DriveFromRef(templateMember as ISyncRef);
            }
            else if (syncMember is IField field && (textMaterial == null || (textMaterial.PixelRange != field && textMaterial.GlyphRenderMethod != field)))
            {
                field.DriveFrom(templateMember as IField);
            }
        }
        value.Add(template, materialCopy);
        return materialCopy;
    }

    public FontAtlasTexture GetTexture(GlyphAtlasManager atlas)
    {
        if (_textures.TryGetValue(atlas, out var value))
        {
            return value;
        }
        // Created lazily on this component's own slot, one per atlas, and shared by every material
        // copy for that atlas.
        value = Slot.AttachComponent<FontAtlasTexture>();
        value.GlyphAtlas = atlas;
        _textures.Add(atlas, value);
        return value;
    }

    private void MaterialTemplateDestroyed(IDestroyable changeable)
    {
        RunSynchronously(delegate
        {
            MaterialProvider template = (MaterialProvider)changeable;
            foreach (KeyValuePair<GlyphAtlasManager, Dictionary<MaterialProvider, MaterialProvider>> material in _materials)
            {
                if (material.Value.TryGetValue(template, out var value))
                {
                    // Destroys the copy's whole child slot, not just the component.
                    value?.Slot?.Destroy();
                    material.Value.Remove(template);
                }
            }
        });
    }

    protected override void OnDispose()
    {
        foreach (KeyValuePair<GlyphAtlasManager, Dictionary<MaterialProvider, MaterialProvider>> material in _materials)
        {
            material.Key.Unloaded -= AtlasUnloaded;
        }
        base.OnDispose();
    }

    private void AtlasUnloaded(GlyphAtlasManager atlas)
    {
        RunSynchronously(delegate
        {
            RemoveAtlas(atlas);
        });
    }

    /// <summary>
    /// Destroys the atlas's material copies and its texture and forgets both, so a later request
    /// for that atlas builds fresh ones.
    /// </summary>
    public void RemoveAtlas(GlyphAtlasManager atlas)
    {
        if (_materials.TryGetValue(atlas, out var value))
        {
            foreach (KeyValuePair<MaterialProvider, MaterialProvider> item in value)
            {
                item.Value?.Destroy();
            }
            _materials.Remove(atlas);
        }
        if (_textures.TryGetValue(atlas, out var atlasTexture))
        {
            atlasTexture.Destroy();
            _textures.Remove(atlas);
        }
    }
}
