using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace FenrefenEngine;

/// <summary>
/// Component that allows loading fonts from addressable URLs.
/// </summary>
[Category("Assets")]
public class StaticFont : StaticAssetProvider<Font, DummyMetadata, FontVariantDescriptor>, IAssetProvider<FontSet>
{
	/// <summary>
	/// The SDF padding for generated glyphs.
	/// </summary>
	public readonly Sync<int> Padding;

	/// <summary>
	/// The SDF pixel range for generated glyphs.
	/// </summary>
	public readonly Sync<int> PixelRange;

	/// <summary>
	/// The target SDF glyph em size in pixels.
	/// </summary>
	public readonly Sync<int> GlyphEmSize;

	/// <summary>
	/// Generates mipmaps for the glyph atlases.
	/// </summary>
	public readonly Sync<bool> MipMaps;

	/// <summary>
	/// The filter to use for the mipmaps.
	/// </summary>
	public readonly Sync<Filtering> MipMapFiltering;

	/// <summary>
	/// The mipmap bias.
	/// </summary>
	[Range(-3, 3, "0.00")]
	public readonly Sync<float> LODBias;

	private FontSet _fontSet;

	/// <inheritdoc />
	public override EngineAssetClass AssetClass => EngineAssetClass.Font;

	/// <inheritdoc />
	protected override bool AlwaysLoad => true;

	/// <inheritdoc />
	FontSet IAssetProvider<FontSet>.Asset => _fontSet;

	/// <inheritdoc />
	protected override void OnAwake()
	{
		base.OnAwake();
		Padding.Value = 1;
		PixelRange.Value = 4;
		GlyphEmSize.Value = 32;
		MipMaps.Value = true;
		MipMapFiltering.Value = Filtering.Trilinear;
		LODBias.Value = -1;
	}

	/// <inheritdoc />
	public void GetFontSets(List<FontAssetSet> fontSets)
	{
		// No font set is offered until the asset has data, so consumers never receive an empty
		// font.
		if (Asset?.Data == null)
			return;

		fontSets.Add(new FontAssetSet(this));
	}

	/// <inheritdoc />
	protected override async ValueTask<FontVariantDescriptor> UpdateVariantDescriptor(DummyMetadata metadata,
		FontVariantDescriptor descriptor)
	{
		// Cap to sensible ranges
		var glyphEmSize = MathX.Min(GlyphEmSize, 512);
		// The caps bound atlas cost: em size is at most 512, pixel range at most 64, and padding
		// at most 16. Only upper bounds are applied, so zero or negative values pass through
		// unchanged.
		var pixelRange = MathX.Min(PixelRange, 64);
		var padding = MathX.Min(Padding, 16);

		// Any difference from the current descriptor produces a new one. Returning null keeps the
		// loaded variant.
		if (descriptor == null
		|| glyphEmSize != descriptor.GlyphEmSize || pixelRange != descriptor.PixelRange || padding != descriptor.Padding
		|| MipMaps.Value != descriptor.MipMaps
		|| MipMapFiltering.Value != descriptor.MipMapFiltering
		|| !MathX.Approximately(LODBias.Value, descriptor.LODBias, 1e-6f))
			return new FontVariantDescriptor(glyphEmSize, pixelRange, padding, MipMaps, MipMapFiltering, LODBias);
		
		return null;
	}

	/// <inheritdoc />
	protected override void FreeAsset()
	{
		// Unsubscribing before the asset is freed stops atlas updates from a released font raising
		// changed events on this component.
		if (RawAsset != null)
			RawAsset.OnAtlasesUpdated -= Asset_OnAtlasesUpdated;
		FreeAsset(false);
	}

	/// <inheritdoc />
	protected override void OnAssetLoaded()
	{
		base.OnAssetLoaded();
		// A dynamic font set wrapping only this font is built so the component can also serve as
		// an IAssetProvider<FontSet>.
		_fontSet = new FontSet();
		_fontSet.InitializeDynamic(AssetManager);
		_fontSet.SetOwner(this);
		var fontSets = new List<FontAssetSet> { new FontAssetSet(this) };
		_fontSet.UpdateSets(fontSets);

		// Atlas growth after loading changes glyph textures, so listeners are notified as well.
		RawAsset.OnAtlasesUpdated += Asset_OnAtlasesUpdated;

		TriggerChangedEvent();
	}

	/// <inheritdoc />
	protected override void OnAssetUpdated()
	{
		base.OnAssetUpdated();
		TriggerChangedEvent();
	}

	private void Asset_OnAtlasesUpdated()
	{
		TriggerChangedEvent();
	}

	/// <inheritdoc />
	protected override void OnAssetUnloaded()
	{
		base.OnAssetUnloaded();
		TriggerChangedEvent();
	}
}
