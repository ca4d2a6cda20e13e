/*
 * Keeps a dynamic texture in step with a font's glyph atlas and notifies listeners when an upload
 * or a property change is integrated. UpdateTexture uploads the atlas bitmap only while Dirty is
 * set, creating the texture on first use; MarkDirty arms the next upload. Unload frees the texture
 * and the atlas, fires the Unloaded listeners under a lock, and clears both events.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Renderite.Shared;

#nullable disable
namespace FenrefenEngine;

public class GlyphAtlasManager
{
  public readonly Font Font;
  /// <summary>
  /// Backing delegate for Unloaded, guarded by locking this instance.
  /// </summary>
  private event Action<GlyphAtlasManager> _unloaded;

  public Elements.Assets.GlyphAtlas Atlas { get; private set; }

  public Texture2D Texture { get; private set; }

  public bool Dirty { get; private set; }

  public bool IsUnloaded { get; private set; }

  public GlyphAtlasManager(Font font, Elements.Assets.GlyphAtlas atlas)
  {
    this.Font = font;
    this.Atlas = atlas;
    this.Dirty = true;
  }

  public void MarkDirty() => this.Dirty = true;

  public async ValueTask UpdateTexture(float lodBias)
  {
    GlyphAtlasManager glyphAtlasManager = this;
    if (!glyphAtlasManager.Dirty)
      return;
    // Dirty is cleared before the upload starts, so a MarkDirty call during the upload leaves it
    // set for another pass.
    glyphAtlasManager.Dirty = false;
    if (glyphAtlasManager.Texture == null)
    {
      glyphAtlasManager.Texture = new Texture2D();
      glyphAtlasManager.Texture.InitializeDynamic(glyphAtlasManager.Font.AssetManager);
      glyphAtlasManager.Texture.SetOwner(glyphAtlasManager);
    }
    TaskCompletionSource<bool> task = new TaskCompletionSource<bool>();
    glyphAtlasManager.Texture.SetFromBitmap2D(glyphAtlasManager.Atlas.Atlas, new TextureUploadHint()
    {
      readable = true
    }, TextureFilterMode.Anisotropic, 8, TextureWrapMode.Clamp, TextureWrapMode.Clamp, lodBias, (AssetIntegrated) (integrated => task.SetResult(integrated)));
    // TextureUpdated fires only when the renderer reports that the texture changed.
    if (!await task.Task.ConfigureAwait(false))
      return;
    Action<GlyphAtlasManager> textureUpdated = glyphAtlasManager.TextureUpdated;
    if (textureUpdated == null)
      return;
    textureUpdated(glyphAtlasManager);
  }

  /// <summary>
  /// Applies new filtering and LOD settings without re-uploading pixels. Does nothing before the
  /// first UpdateTexture has created the texture.
  /// </summary>
  public async ValueTask UpdateTextureProperties(float lodBias)
  {
    GlyphAtlasManager glyphAtlasManager = this;
    if (glyphAtlasManager.Texture == null)
      return;
    TaskCompletionSource<bool> task = new TaskCompletionSource<bool>();
    glyphAtlasManager.Texture.UpdateProperties(TextureFilterMode.Anisotropic, 8, TextureWrapMode.Clamp, TextureWrapMode.Clamp, lodBias, (AssetIntegrated) (integrated => task.SetResult(integrated)));
    if (!await task.Task.ConfigureAwait(false))
      return;
    Action<GlyphAtlasManager> textureUpdated = glyphAtlasManager.TextureUpdated;
    if (textureUpdated == null)
      return;
    textureUpdated(glyphAtlasManager);
  }

  public void Unload()
  {
    if (this.Texture != null)
    {
      this.Texture.Unload();
      this.Texture = null;
    }
    this.Atlas?.Dispose();
    this.Atlas = null;
    // Under the same lock as the event accessors, so a subscriber is either called here or called
    // directly in add, never both.
    lock (this)
    {
      Action<GlyphAtlasManager> unloaded = this._unloaded;
      if (unloaded != null)
        unloaded(this);
      this._unloaded = null;
      this.TextureUpdated = null;
      this.IsUnloaded = true;
    }
  }

  public event Action<GlyphAtlasManager> TextureUpdated;

  public event Action<GlyphAtlasManager> Unloaded
  {
    add
    {
      lock (this)
      {
        // A handler added after unload is called immediately instead of being stored, so late
        // subscribers still see the unload.
        if (this.IsUnloaded)
        {
          value(this);
          return;
        }
        this._unloaded += value;
      }
    }
    remove
    {
      lock (this)
      {
        if (this.IsUnloaded)
          return;
        this._unloaded -= value;
      }
    }
  }
}
