/*
 * Presents the texture of a glyph atlas manager as a 2D texture asset. Assigning GlyphAtlas drops
 * the handlers on any previous manager. It then subscribes to the new manager's unload and
 * texture-update events and marks the component dirty, and each of those events marks it dirty
 * again. UpdateAsset then only reports the asset as created, so readers pick up whatever texture
 * the manager holds at that moment.
 */
using System;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class FontAtlasTexture : AssetProvider<Texture2D>, ITexture2DProvider, IAssetProvider<ITexture2D>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ITextureProvider, IAssetProvider<ITexture>
{
	private GlyphAtlasManager _glyphAtlas;

	// Null when no manager is set or the manager has no texture; IsAssetAvailable follows this
	// value.
	public override Texture2D Asset => _glyphAtlas?.Texture;

	public override bool IsAssetAvailable => Asset != null;

	public GlyphAtlasManager GlyphAtlas
	{
		get
		{
			return _glyphAtlas;
		}
		set
		{
			UnregisterEvents();
			_glyphAtlas = value;
			_glyphAtlas.Unloaded += _glyphAtlas_Unloaded;
			_glyphAtlas.TextureUpdated += _glyphAtlas_TextureUpdated;
			MarkChangeDirty();
		}
	}

	private void _glyphAtlas_TextureUpdated(GlyphAtlasManager obj)
	{
		MarkChangeDirty();
	}

	private void _glyphAtlas_Unloaded(GlyphAtlasManager obj)
	{
		MarkChangeDirty();
	}

	ITexture2D IAssetProvider<ITexture2D>.Asset => Asset;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	// Nothing is freed here, since the texture is read from the manager rather than created by
	// this component.
	protected override void FreeAsset()
	{
	}

	protected override void UpdateAsset()
	{
		AssetCreated();
	}

	protected override void OnDispose()
	{
		UnregisterEvents();
		base.OnDispose();
	}

	// Clears the field as well, so a second call finds null and does nothing.
	private void UnregisterEvents()
	{
		if (_glyphAtlas != null)
		{
			_glyphAtlas.TextureUpdated -= _glyphAtlas_TextureUpdated;
			_glyphAtlas.Unloaded -= _glyphAtlas_Unloaded;
			_glyphAtlas = null;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static FontAtlasTexture __New()
	{
		return new FontAtlasTexture();
	}
}
