using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Base of the providers of textures loaded from a URL (2D, 3D, cubemap). It picks the storage of
/// the variant from the texture's metadata and the provider's settings, and lets the texture kind
/// fill in its size and sampling (<see cref="UpdateTextureVariantDescriptor"/>).
/// </summary>
public abstract class StaticTextureProvider<A, B, M, D> : StaticAssetProvider<A, M, D>, ITextureProvider, IAssetProvider<ITexture>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where A : Asset, ITexture, new() where B : Bitmap where M : ImageMetadataBase, new() where D : class, IEngineTextureVariantDescriptor
{
	/// <summary>Sampling filter; unset takes the texture settings' default.</summary>
	public readonly Sync<TextureFilterMode?> FilterMode;

	public readonly Sync<int?> AnisotropicLevel;

	/// <summary>Keeps the pixels raw instead of block compressed.</summary>
	public readonly Sync<bool> Uncompressed;

	/// <summary>Loads the original file as it is, without a variant.</summary>
	public readonly Sync<bool> DirectLoad;

	/// <summary>Asks for exactly the variant described, never a close one.</summary>
	public readonly Sync<bool> ForceExactVariant;

	/// <summary>A storage asked for in place of the one chosen from the image.</summary>
	public readonly Sync<TextureCompression?> PreferredFormat;

	/// <summary>The color profile to read the pixels in; unset takes the image's own.</summary>
	public readonly Sync<ColorProfile?> PreferredProfile;

	public readonly Sync<float> MipMapBias;

	ITexture IAssetProvider<ITexture>.Asset => Asset;

	/// <summary>Whether block compression may use its crunched form.</summary>
	protected abstract bool UseCrunchCompression { get; }

	/// <summary>Whether the texture holds a normal map, which is compressed as two channels.</summary>
	protected abstract bool UseNormalMap { get; }

	/// <summary>
	/// Fills the descriptor in with the texture kind's size and sampling settings; returns whether
	/// it made a new descriptor.
	/// </summary>
	protected abstract bool UpdateTextureVariantDescriptor(M metadata, ref D descriptor, TextureCompression compression, int quality, ColorProfile? profile, ColorPreprocess colorPreprocess, AlphaPreprocess alphaPreprocess, bool exact);

	/// <summary>The texture's pixels as first loaded, to process them.</summary>
	protected abstract Task<B> GetOriginalTextureData();

	/// <summary>Keeps processed pixels in the local database; gives their URL.</summary>
	protected abstract Task<Uri> SaveBitmapData(B bitmap);

	protected override ValueTask<D> UpdateVariantDescriptor(M metadata, D currentDescriptor)
	{
		D descriptor = currentDescriptor;
		ColorProfile? profile = PreferredProfile.Value ?? metadata?.Profile;
		TextureCompression compression = SelectCompression(metadata, profile);
		// The profile has to be known for a descriptor; HDR data is linear, others default to sRGB.
		profile ??= compression.IsHDR() ? ColorProfile.Linear : ColorProfile.sRGB;
		if (UpdateTextureVariantDescriptor(metadata, ref descriptor, compression, 100, profile, ColorPreprocess.None, AlphaPreprocess.None, ForceExactVariant.Value))
		{
			return new ValueTask<D>(descriptor);
		}
		return new ValueTask<D>((D)null);
	}

	/// <summary>
	/// The storage of the variant: the preferred one when set, raw pixels when uncompressed (half
	/// floats for HDR), else block compression that fits the image (HDR, normal map, alpha).
	/// </summary>
	private TextureCompression SelectCompression(M metadata, ColorProfile? profile)
	{
		if (PreferredFormat.Value.HasValue)
		{
			return PreferredFormat.Value.Value;
		}
		bool hdr = metadata?.IsHDR ?? false;
		if (Uncompressed.Value)
		{
			return hdr ? TextureCompression.RawRGBAHalf : TextureCompression.RawRGBA;
		}
		if (hdr)
		{
			return TextureCompression.BC6H;
		}
		if (UseNormalMap)
		{
			return TextureCompression.BC5;
		}
		if (metadata == null || metadata.AlphaData != AlphaChannelData.None)
		{
			return UseCrunchCompression ? TextureCompression.BC3 : TextureCompression.BC7;
		}
		return TextureCompression.BC1;
	}

	/// <summary>
	/// Runs the processing over the texture's original pixels in the background, keeps the result
	/// and points the provider at it.
	/// </summary>
	protected async Task ProcessPixels(Action<B> process)
	{
		B bitmap = await GetOriginalTextureData().ConfigureAwait(continueOnCapturedContext: false);
		if (bitmap == null)
		{
			return;
		}
		await default(ToBackground);
		process(bitmap);
		Uri url = await SaveBitmapData(bitmap).ConfigureAwait(continueOnCapturedContext: false);
		await default(ToWorld);
		URL.Value = url;
	}
}
