using Awwdio;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>Base type for all texture asset implementations.</summary>
/// <typeparam name="A">The concrete texture asset type (CRTP pattern).</typeparam>
/// <typeparam name="E">The asset variant descriptor type.</typeparam>
/// <typeparam name="D">The texture-specific variant descriptor type.</typeparam>
/// <typeparam name="M">The image metadata type.</typeparam>
/// <remarks>
/// Provides the core texture lifecycle: variant loading, decoding, and GPU upload.
/// Inherits from <see cref="RendererAsset{A,E}"/> for renderer integration.
/// </remarks>
public abstract class Texture<A, E, D, M, B> : RendererAsset<A, E>, ITexture
    where A : Texture<A, E, D, M, B>
    where E : class, IEngineAssetVariantDescriptor<E>, D
    where D : TextureVariantDescriptor<D, M>
    where M : ImageMetadataBase
    where B : Bitmap
{
    private bool _dataLoaded;

    /// <summary>The current texture format on the renderer.</summary>
    public TextureFormat Format { get; protected set; }

    /// <summary>The color profile of the loaded texture.</summary>
    public ColorProfile Profile { get; protected set; }

    /// <summary>Path to the decoded texture file on disk.</summary>
    public string File { get; protected set; }

    /// <summary>MIME type of the original source asset before re-encoding.</summary>
    public string OriginalMimeType { get; protected set; }

    /// <summary>The identifier of the currently loaded variant.</summary>
    public string ActualLoadedVariant { get; protected set; }

    /// <inheritdoc />
    public bool HasAlpha
    {
        get
        {
            // Metadata, when present, decides alpha; otherwise the answer falls back to what the
            // current format can store.
            if (ImageMetadata != null)
                return ImageMetadata.AlphaData != AlphaChannelData.None;

            return Format.SupportsAlpha();
        }
    }

    private M ImageMetadata => VariantManager.Metadata as M;
    /// <summary>
    /// Three-channel formats are used only when the GPU does not require power-of-two byte aligned
    /// texture rows.
    /// </summary>
    protected bool IsThreeChannelSupported => !RenderSystem.IsGPUTexturePOTByteAligned;

    protected bool IsValidVariant(D variant)
    {
        // Raw formats are always valid
        if (variant.TextureCompression.IsRaw())
            return true;

        // Compressed formats are valid only when the render system reports support for them.
        var format = variant.TextureCompression.ToFormat(null);
        return RenderSystem.SupportsTextureFormat(format);
    }

    /// <inheritdoc/>
    protected override async Task LoadTargetVariant(E variant)
    {
        // With no asset manager there is no file to fetch, so only the parameters taken from the
        // variant are applied.
        if (Manager == null)
        {
            SetParamsFromVariant(variant);
            return;
        }

        // After the first full load, later variant changes only update renderer properties and
        // decode nothing.
        if (!_dataLoaded)
        {
            DecodeFormat decodeFormat = GetDecodeFormat(variant);
            List<string> variants = Pool.BorrowList<string>();
            variant.GenerateLoadChain(variants);

            TaskCompletionSource<bool> dataRecordContinuation = null;
            B recordedBitmap = default;
            bool skipUploadBitmap = false;

            // The backup lookup is used only for assets from the cloud database scheme, and only
            // when an inexact variant is allowed.
            bool fromBackup = !variant.RequireExactVariant && AssetURL.Scheme == Engine.Cloud.Assets.DBScheme;
            bool dataRecordLoaded = false;
            bool failed = false;

            int mipLevels = 0;
            // The chain is walked from its last entry down to index 0, so each pass adds data on
            // top of what earlier passes uploaded; index 0 is the only pass that may force
            // mipmaps.
            for (int i = variants.Count - 1; i >= 0; i--) { 
                string alternativeIdentifier = variants[i];

                // The last two arguments depend on loop state: once a record is loaded or the load
                // has failed over, only existing variants are accepted instead of generating new
                // ones, unless generation is forced.
                string file = await AssetManager.RequestVariant(
                    AssetURL,
                    alternativeIdentifier,
                    variant,
                    AssetManager.ForceGenerateVariants || (!fromBackup && !failed), 
                    !AssetManager.ForceGenerateVariants && (dataRecordLoaded || failed)).ConfigureAwait(false);


                if (file == null || !System.IO.File.Exists(file))
                {
                    // The backup path runs at most once per load, because fromBackup is cleared
                    // right after the chain is rebuilt and again before every decode.
                    if (fromBackup) 
                    {
                        List<string> availableVariants = (await Engine.Cloud.Assets.GetAvailableVariants(AssetURL).ConfigureAwait(false))?.Entity;

                        List<D> availableTextureVariants = new List<D>();

                        if (availableVariants != null) {
                            foreach (var availableVariant in availableVariants)
                            {
                                availableTextureVariants.Add(AssetVariantHelper.FromIdentifier<D>(availableVariant));
                            }
                        }

                        variants.Clear();

                        if (availableTextureVariants.Count > 0) {
                            var chain = variant.GetBestAlternateChain(availableTextureVariants, IsValidVariant);
                            if (chain != null)
                            {
                                variant = UpdateVariantFromAlternate(variant, chain[0]);
                                decodeFormat.format = variant.TextureCompression.ToFormat(ImageMetadata, IsThreeChannelSupported);

                                foreach (var v in chain)
                                {
                                    string variantIdentifier = v.VariantIdentifier;
                                    // The identifier built from a parsed descriptor may differ
                                    // from the server string it came from, so the raw server
                                    // identifier is used whenever a matching entry is found.
                                    int j = availableTextureVariants.FindIndex((d) => d.VariantIdentifier == variantIdentifier);
                                    if (j >= 0) {
                                        variantIdentifier = availableVariants[j];
                                    }
                                    variants.Add(variantIdentifier);
                                }
                            }
                        }

                        if (variants.Count == 0) {
                            // On Android, failed is set and the original chain is rebuilt; failed
                            // then turns off variant generation and lets the next requests take
                            // whatever exists.
                            if (Engine.SystemInfo.Platform == Platform.Android) {
                                failed = true;
                                variant.GenerateLoadChain(variants);
                            } else {
                                // A null identifier in the chain marks the original asset; it is
                                // later passed to DecodeFile as loadingOriginal and skips the
                                // cache record deletion.
                                variant = GetOriginalVersionVariant(variant);
                                // Let's load the original variant instead.
                                variants.Add(null);
                            }
                        }

                        fromBackup = false;

                        // Rebuild loop.
                        i = variants.Count;
                        continue;
                    }

                    FailLoad($"Could not gather asset variant: {alternativeIdentifier}, file: {file}");
                    return;
                }

                // The previous upload must finish before its bitmap buffer is disposed and the
                // next decode can reuse memory; the buffer is kept when UpdateData asked for it.
                if (dataRecordContinuation != null)
                {
                    await dataRecordContinuation.Task.ConfigureAwait(false);
                    await default(ToBackground);

                    dataRecordContinuation = null;
                    if (!skipUploadBitmap)
                        ((IDisposable)recordedBitmap.Buffer).Dispose();

                    recordedBitmap = null;

                    SetPartiallyLoaded();
                }
                else
                {
                    // Decoding is heavy work, so it is moved off the calling context before
                    // DecodeFile runs.
                    await default(ToBackground);
                }

                fromBackup = false;
                try
                {
                    recordedBitmap = DecodeFile(file, variant, i == 0 && (variant?.MipMaps ?? true), alternativeIdentifier == null, true);
                    if (variant.OriginalAsset)
                    {
                        // Update the variant format now that we have decoded the original bitmap.
                        decodeFormat = GetDecodeFormat(recordedBitmap, variant);
                    }
                }
                catch (Exception ex)
                {
                    UniLog.Error($"Exception decoding texture asset: {file}\nVariant: {variant}\nVariantIdenfifier: {alternativeIdentifier}\n{ex}");
                }

                // A failed decode is skipped rather than aborting the whole load; the cache record
                // is dropped so that a bad variant file is fetched again next time.
                if (ReferenceEquals(recordedBitmap, TextureDecoder.ERRORTEXTURE) || recordedBitmap == null)
                {
                    if (!string.IsNullOrWhiteSpace(alternativeIdentifier))
                        await Engine.LocalDB.DeleteCacheRecordAsync(new Uri($"{AssetURL?.ToString()}?{alternativeIdentifier}"));

                    UniLog.Warning($"Error decoding texture variant: {variant}, File: {file}, URL: {AssetURL?.ToString()}");
                    continue;
                }

                File = file;
                OriginalMimeType = recordedBitmap.OriginalFormat;
                // Mip levels add up across passes, so UpdateData sees the total stored so far
                // rather than this bitmap's count alone.
                mipLevels += recordedBitmap.MipMapLevels;
                skipUploadBitmap = UpdateData(variant, recordedBitmap, mipLevels);

                // The renderer texture is created only once, from the first bitmap decoded, and
                // later passes only upload data into it.
                if (!dataRecordLoaded) {
                    await InitializeTexture(variant, decodeFormat);
                    await default(ToBackground);
                    dataRecordLoaded = true;
                }

                // Each upload starts at mip level i; the result is awaited at the top of the next
                // pass or after the loop.
                dataRecordContinuation = UploadTextureData(recordedBitmap, i);
            }

            Pool.Return(ref variants);

            // The last upload is awaited here because the loop has no next pass to wait on it.
            if (dataRecordContinuation != null)
            {
                await dataRecordContinuation.Task.ConfigureAwait(false);
            }

            // recordedBitmap may be null here if the last pass failed to decode and UpdateData
            // never ran.
            if (!skipUploadBitmap && recordedBitmap != null && !ReferenceEquals(recordedBitmap, TextureDecoder.ERRORTEXTURE))
                ((IDisposable)recordedBitmap.Buffer).Dispose();

            await default(ToBackground);
            _dataLoaded = true;
        } else
        {
            await UpdateTextureProperties(variant).ConfigureAwait(false);
        }
    }

    /// <summary>Returns the decode format parameters from a custom variant.</summary>
    protected abstract DecodeFormat GetDecodeFormat(E variant);

    /// <summary>
    /// A struct containing parameters on how to decode this texture with its current variant.
    /// </summary>
    protected struct DecodeFormat
    {
        /// <summary>
        /// The decoding output dimensions.
        /// </summary>
        public int3 dimensions;

        /// <summary>
        /// The decoding mip levels for the bitmap.
        ///</summary>
        public int miplevels;

        /// <summary>
        /// The decoding format.
        /// </summary>
        public TextureFormat format;

        /// <summary>
        /// The profile of the bitmap, behaviour depends on texture type.
        /// </summary>
        public ColorProfile profile;
    }

    /// <summary>Called when the actual bitmap has been loaded, allows decoding format to apply more information.</summary>
    protected abstract DecodeFormat GetDecodeFormat(B bitmap, E variant);

    /// <summary>Applies parameters from the variant when no asset manager is available.</summary>
    protected abstract void SetParamsFromVariant(E variant);

    /// <summary>Decodes a bitmap file from disk using format-specific decoders.</summary>
    protected abstract B DecodeFile(string file, E variant, bool forceMips, bool loadingOriginal, bool sharedMemory);

    /// <summary>Updates cached texture data from the decoded bitmap; returns true if the bitmap buffer must not be disposed.</summary>
    protected abstract bool UpdateData(E variant, B bitmap, int? overrideMips = default(int?));

    /// <summary>Replaces the current variant with an available alternate variant.</summary>
    protected abstract E UpdateVariantFromAlternate(E current, D alternate);

    /// <summary>Returns the variant for the original (non-downsampled) version of the texture.</summary>
    protected abstract E GetOriginalVersionVariant(E current);

    /// <summary>Initializes the texture on the renderer (called once for the first bitmap on new textures).</summary>
    protected abstract Task InitializeTexture(E variant, DecodeFormat decodeFormat);

    /// <summary>Updates texture properties on the renderer (called on already-loaded textures).</summary>
    protected abstract Task UpdateTextureProperties(E variant);

    /// <summary>Uploads decoded texture data to the renderer's GPU memory.</summary>
    protected abstract TaskCompletionSource<bool> UploadTextureData(B decoded, int startMipLevel);

    /// <inheritdoc />
    public override string ToString()
    {
        return base.ToString() + $" Format: {Format}. Profile: {Profile}. ActualLoadedVariant: {ActualLoadedVariant}.";
    }
}
