/*
 * Serves a static 3D volume texture as an asset component. It sets default sampling values on
 * awake and turns the current settings and volume metadata into a Texture3DVariantDescriptor. That
 * method returns false when the existing descriptor already matches, and true after it builds a
 * new one. It also shows size and format details in the inspector, reads or saves the volume
 * bitmap through the base provider hooks, and converts data saved with older type versions.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class StaticTexture3D : StaticTextureProvider<Texture3D, Bitmap3D, VolumeMetadata, Texture3DVariantDescriptor>, ITexture3DProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ITextureProvider
{
	public readonly Sync<TextureWrapMode> WrapModeU;

	public readonly Sync<TextureWrapMode> WrapModeV;

	public readonly Sync<TextureWrapMode> WrapModeW;

	public readonly Sync<bool> Readable;

	public override int Version => 2;

	public override EngineAssetClass AssetClass => EngineAssetClass.Texture3D;

	protected override bool UseCrunchCompression => false;

	protected override bool UseNormalMap => false;

	// Reading gives only the U axis, while writing sets all three axes, so after V or W is changed
	// alone the getter no longer describes every axis.
	public TextureWrapMode WrapMode
	{
		get
		{
			return WrapModeU.Value;
		}
		set
		{
			WrapModeU.Value = value;
			WrapModeV.Value = value;
			WrapModeW.Value = value;
		}
	}

	// New components start with Clamp on all three axes, Bilinear filtering and an anisotropic
	// level of 8.
	protected override void OnAwake()
	{
		base.OnAwake();
		FilterMode.Value = TextureFilterMode.Bilinear;
		AnisotropicLevel.Value = 8;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
		WrapModeW.Value = TextureWrapMode.Clamp;
	}

	protected override bool UpdateTextureVariantDescriptor(VolumeMetadata metadata, ref Texture3DVariantDescriptor descriptor, TextureCompression compression, int quality, ColorProfile? profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, bool exact)
	{
		int3 size = int3.Zero;
		if (metadata != null)
		{
			size = new int3(metadata.Width, metadata.Height, metadata.Depth);
		}
		// Any compression that is not raw becomes uncompressed, so an HDR format becomes
		// RawRGBAHalf and any other becomes RawRGBA; a volume is never block-compressed here.
		if (!compression.IsRaw())
		{
			if (compression.IsHDR())
			{
				compression = TextureCompression.RawRGBAHalf;
			}
			else
			{
				compression = TextureCompression.RawRGBA;
			}
		}
		// HDR data always uses the Linear profile, whatever profile was passed in.
		if (compression.IsHDR())
		{
			profile = ColorProfile.Linear;
		}
		// The filter falls back from this component's value to the asset manager default and then
		// to Bilinear; the anisotropic level falls back the same way and ends at 1.
		TextureFilterMode filterMode = FilterMode.Value ?? ((TextureFilterMode?)this.AssetManager.TextureSettings?.DefaultFilterMode.Value) ?? TextureFilterMode.Bilinear;
		int anisotropicLevel = AnisotropicLevel.Value ?? ((int?)this.AssetManager.TextureSettings?.AnisotropicLevel.Value) ?? 1;
		// The anisotropic level is compared only when the resolved filter is Anisotropic; if every
		// checked field matches, the descriptor is kept and false is returned.
		if (descriptor != null && descriptor.Width == size.x && descriptor.Height == size.y && descriptor.Depth == size.z && descriptor.FilterMode == FilterMode.Value && (filterMode != TextureFilterMode.Anisotropic || descriptor.AnisotropicLevel == anisotropicLevel) && descriptor.RequireExactVariant == exact && ((TextureVariantDescriptor<global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata>)descriptor).ColorPreprocess == colorPreprocess && ((TextureVariantDescriptor<global::Elements.Assets.Texture3DVariantDescriptor, VolumeMetadata>)descriptor).AlphaPreprocess == alphaPreprocess && descriptor.WrapModeU == WrapModeU.Value && descriptor.WrapModeV == WrapModeV.Value && descriptor.WrapModeW == WrapModeW.Value && descriptor.Readable == Readable.Value && descriptor.Profile == profile)
		{
			return false;
		}
		if (metadata == null || DirectLoad.Value)
		{
			descriptor = new Texture3DVariantDescriptor(filterMode, anisotropicLevel, WrapModeU, WrapModeV, WrapModeW, 0f, Readable.Value, profile.Value, colorPreprocess, alphaPreprocess);
		}
		else
		{
			// Mipmaps are off, quality is fixed at 100, and the size comes from the metadata.
			descriptor = new Texture3DVariantDescriptor(filterMode, anisotropicLevel, WrapModeU, WrapModeV, WrapModeW, 0f, compression, 100, size.x, size.y, size.z, mipmaps: false, profile.Value, colorPreprocess, alphaPreprocess, exact, Readable.Value);
		}
		return true;
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		ui.PushStyle();
		ui.Style.MinHeight = 128f;
		ui.Panel();
		ui.HorizontalLayout(4f, 0f);
		ui.PopStyle();
		// The attached metadata component targets this texture, and the text lines below read
		// their values from it.
		Texture3DAssetMetadata texture3DAssetMetadata = ui.Root.AttachComponent<Texture3DAssetMetadata>();
		texture3DAssetMetadata.Texture.Target = this;
		ui.Text("Inspector.Texture3D.Size".AsLocaleKey(("width", (object)texture3DAssetMetadata.Width), ("height", (object)texture3DAssetMetadata.Height), ("depth", (object)texture3DAssetMetadata.Depth)));
		ui.Text("Inspector.Texture.Format".AsLocaleKey(("format", (object)texture3DAssetMetadata.Format), ("memory", (object)texture3DAssetMetadata.FormattedMemoryBytes), ("profile", (object)texture3DAssetMetadata.Profile)));
		// The two NestOut calls leave the horizontal layout and then the panel, so the variant
		// line appears below the panel.
		ui.NestOut();
		ui.NestOut();
		ui.Text("Inspector.Texture.Variant".AsLocaleKey("variant", texture3DAssetMetadata.ActualLoadedVariant));
	}

	protected override Task<Bitmap3D> GetOriginalTextureData()
	{
		return Asset.GetOriginalTextureData();
	}

	protected override Task<Uri> SaveBitmapData(Bitmap3D bitmap)
	{
		return Engine.LocalDB.SaveAssetAsync(bitmap, "3dtex");
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved with type version 2 or later is left as loaded; older data gets
		// PreferredProfile set to sRGBAlpha through a callback registered with the load control.
		if (control.GetTypeVersion(GetType()) >= 2)
		{
			return;
		}
		control.OnLoaded(this, delegate
		{
			PreferredProfile.Value = ColorProfile.sRGBAlpha;
		}, 0);
	}
}
