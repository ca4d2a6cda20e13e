/*
 * Provides a cubemap asset component and decides which loaded version (variant) of the cubemap is
 * requested. UpdateTextureVariantDescriptor builds a descriptor from the metadata, the optional
 * MaxSize cap, filter, anisotropy and color settings. It returns false when the existing
 * descriptor already matches, and otherwise writes a new one through the ref parameter. Loading
 * data saved without the ColorManagement flag switches the preferred profile to sRGB, and the
 * inspector adds size, format, memory and variant readouts.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using Renderite.Shared;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace FenrefenEngine;

/// <summary>
/// Component that allows using cubemaps, including from addressable URLs.
/// </summary>
[Category("Assets")]
public class StaticCubemap : StaticTextureProvider<Cubemap, BitmapCube, CubemapMetadata, CubemapVariantDescriptor>
{
	/// <summary>
	/// The maximum size of the faces, used to optionally down-sample the cubemap
	/// </summary>
	public readonly Sync<int?> MaxSize;

	/// <inheritdoc />
	public override EngineAssetClass AssetClass => EngineAssetClass.Cubemap;

	/// <inheritdoc />
	public override int Version => 1;

	/// <inheritdoc />
	protected override bool UseCrunchCompression => false;

	/// <inheritdoc />
	protected override bool UseNormalMap => false;

	/// <inheritdoc />
	protected override void OnAwake()
	{
		base.OnAwake();
		FilterMode.Value = TextureFilterMode.Trilinear;
	}

	/// <inheritdoc />
	protected override Task<BitmapCube> GetOriginalTextureData()
	{
		return Asset.GetOriginalTextureData();
	}

	/// <inheritdoc />
	protected override Task<Uri> SaveBitmapData(BitmapCube bitmap)
	{
		return Engine.LocalDB.SaveAssetAsync(bitmap);
	}

	/// <inheritdoc />
	protected override bool UpdateTextureVariantDescriptor(
		CubemapMetadata metadata,
		ref CubemapVariantDescriptor descriptor,
		TextureCompression compression,
		int quality,
		ColorProfile? profile,
		ColorPreprocess colorPreprocess,
		AlphaPreprocess alphaPreprocess,
		bool exact)
	{
		// Stays 0 when metadata is null, since there is no known face size to use.
		var effectiveSize = 0;
		if (metadata != null)
		{
			effectiveSize = metadata.Size;

			// The cap is raised to at least 64 and rounded to a power of two, and it never
			// enlarges the cubemap. For example, MaxSize 40 becomes 64, so a 1024 cubemap loads at
			// 64, while MaxSize 4096 leaves it at 1024.
			if (MaxSize.Value != null)
				effectiveSize = MathX.Min(MathX.NearestPowerOfTwo(MathX.Max(MaxSize.Value.Value, 64)), effectiveSize);
		}

		// Each value falls back from this component, to the global texture settings, to a fixed
		// default.
		var filterMode = FilterMode.Value
		                 ?? AssetManager.TextureSettings?.DefaultFilterMode.Value
		                 ?? TextureFilterMode.Bilinear;
		var anisotropyLevel = AnisotropicLevel.Value
		                      ?? AssetManager.TextureSettings?.AnisotropicLevel.Value
		                      ?? 1;

		// HDR compression overrides whatever profile the caller passed with Linear.
		if (compression.IsHDR())
			profile = ColorProfile.Linear;

		// A matching descriptor means no reload is needed. Anisotropy level only counts when the
		// filter is anisotropic.
		if (descriptor != null && descriptor.Size == effectiveSize && descriptor.TextureCompression == compression &&
		    descriptor.FilterMode == filterMode &&
		    descriptor.RequireExactVariant == exact &&
		    MathX.Approximately(descriptor.MipMapBias, MipMapBias, 1e-6f) &&
		    descriptor.Profile == profile &&
		    descriptor.ColorPreprocess == colorPreprocess &&
		    descriptor.AlphaPreprocess == alphaPreprocess &&
		    (filterMode != TextureFilterMode.Anisotropic || descriptor.AnisotropicLevel == anisotropyLevel))
			return false;

		// Without metadata, or with DirectLoad, the descriptor carries no compression, size or
		// mipmap information.
		if (metadata == null || DirectLoad.Value)
		{
			descriptor = new CubemapVariantDescriptor(
				filterMode,
				anisotropyLevel,
				MipMapBias,
				profile.Value,
				colorPreprocess,
				alphaPreprocess
			);
			return true;
		}

		descriptor = new CubemapVariantDescriptor(
			filterMode,
			anisotropyLevel,
			MipMapBias,
			compression,
			quality,
			effectiveSize,
			metadata.MipMaps,
			profile.Value,
			colorPreprocess,
			alphaPreprocess,
			exact
		);
		return true;
	}

	/// <inheritdoc />
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Migration from going from assuming anything is Linear by default to being able to use
		// the color profile metadata. If this was missing, assume sRGB.
		if (control.GetFeatureFlag("ColorManagement") != null)
			return;

		// Queued to run once loading finishes.
		control.OnLoaded(this, () =>
		{
			PreferredProfile.Value = ColorProfile.sRGB;
		});
	}

	/// <inheritdoc />
	public override void BuildInspectorUI(UIBuilder ui)
	{
		// The pushed style confines the 128 minimum height to this panel.
		ui.PushStyle();
		ui.Style.MinHeight = 128;
		ui.Panel();
		ui.HorizontalLayout(4);
		ui.PopStyle();

		// Bound to this cubemap, this component supplies the values shown in the texts below.
		var assetData = ui.Root.AttachComponent<CubemapAssetMetadata>();
		assetData.Cubemap.Target = this;
		ui.Text(LocaleHelper.AsLocaleKey(
			"Inspector.Texture.Size",
			("width", assetData.Size),
			("height", assetData.Size)
		));
		ui.Text(LocaleHelper.AsLocaleKey(
			"Inspector.Texture.Format",
			("format", assetData.Format),
			("memory", assetData.FormattedMemoryBytes)
		));
		// Both layers are closed, so the variant text sits below the panel.
		ui.NestOut();
		ui.NestOut();

		ui.Text(LocaleHelper.AsLocaleKey("Inspector.Texture.Variant", "variant", assetData.ActualLoadedVariant));
		
		base.BuildInspectorUI(ui);
	}
}
