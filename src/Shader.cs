/*
 * Represents a shader in two roles. The variant manager instance, whose metadata is present,
 * checks the asset's signature and then serves compiled variants by index: RequestVariant counts
 * requests per index, asks VariantManager on the first one, and hands out the variant Shader
 * through callbacks once AssignAsset and AssetLoadStateUpdated report it loaded; FreeVariant
 * releases it when the count drops to zero. A variant instance requests its file, filters blocked
 * shaders on Android, uploads the file to the renderer and waits until HandleResult or CancelTasks
 * completes the pending task.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class Shader : RendererAsset<Shader, ShaderVariantDescriptor>, IAssetRequester
{
    public ShaderMetadata? Metadata => VariantManager?.Metadata as ShaderMetadata;

    public bool IsMetadataVariant => Metadata is not null;

    public uint? VariantIndex { get; private set; }

    /// <summary>
    /// Set by a variant instance during upload and swapped out atomically by HandleResult and
    /// CancelTasks, so only one of them completes it.
    /// </summary>
    private TaskCompletionSource<bool> onAssetUpdated;

    /// <summary>
    /// These three are created only in the manager role; otherwise they stay null and the count
    /// properties below return -1.
    /// </summary>
    private KeyCounter<uint> variantRequestCount;
    private DictionaryList<uint, ShaderVariantHandler> variantAvailableCallbacks;
    private Dictionary<uint, Shader> variants;

    protected override RenderAssetManager<Shader>? Manager => RenderSystem.Shaders;

    protected override async Task LoadTargetVariant(ShaderVariantDescriptor variant)
    {
        if (variant.VariantManager)
        {
            if (Metadata is null)
            {
                FailLoad("Could not load metadata");
                return;
            }

            // Only assets under the cloud asset database scheme are accepted, since validity is
            // checked by signature.
            if (AssetURL.Scheme != Engine.Cloud.Assets.DBScheme)
            {
                FailLoad("Invalid protocol");
                return;
            }

            string signature = Engine.Cloud.Assets.DBSignature(AssetURL);
            // A locally stored true marks a signature already validated and skips the cloud check;
            // a new positive result is stored.
            if (!await Engine.LocalDB.ReadVariableAsync<bool>(signature))
            {
                if (!await Engine.Cloud.Assets.IsValidShader(signature).ConfigureAwait(continueOnCapturedContext: false))
                {
                    FailLoad("Invalid shader");
                    return;
                }
                await Engine.LocalDB.WriteVariableAsync(signature, value: true);
            }

            variantRequestCount = new KeyCounter<uint>();
            variantAvailableCallbacks = new DictionaryList<uint, ShaderVariantHandler>();
            variants = new Dictionary<uint, Shader>();
        }
        else
        {
            VariantIndex = variant.VariantIndex;

            string? file = await AssetManager.RequestVariant(AssetURL, variant.VariantIdentifier, variant).ConfigureAwait(continueOnCapturedContext: false);
            if (file is null)
            {
                FailLoad("Could not gather asset file");
                return;
            }
            bool skip = false;
            if (Engine.Platform == Platform.Android)
            {
                #region Check Android Compat Filter
                // Blocked when any listed name occurs anywhere in the source file name, ignoring
                // case, so "Blur" also matches "Blur_PerObject".
                string? sourceFileName = Metadata.SourceFile.FileName;
                foreach (string blockedName in AndroidBlockedShaders)
                {
                    if (sourceFileName.IndexOf(blockedName, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        skip = true;
                        break;
                    }
                }
                #endregion
            }
            if (skip)
            {
                // Returns before any upload is sent, so the renderer never receives this variant.
                return;
            }

            if (Manager is not null)
            {
                var tcs = new TaskCompletionSource<bool>();
                onAssetUpdated = tcs;

                RenderSystem.SendAssetUpdate(new ShaderUpload()
                {
                    assetId = AssetId,
                    file = file,
                });
                // Load completes only when the renderer reports through HandleResult; Unload
                // cancels this wait instead.
                await tcs.Task.ConfigureAwait(continueOnCapturedContext: false);
            }
        }
    }

    /// <summary>
    /// Drops the first character of the URL's local path.
    /// </summary>
    private string ShaderName => this.AssetURL.LocalPath.Substring(1);
    private ShaderTargetPlatform ShaderPlatform
    {
        get
        {
            switch (Engine.Platform)
            {
                case Platform.Windows:
                case Platform.Linux:
                    return ShaderTargetPlatform.DesktopImmediate;
                case Platform.Android:
                    return ShaderTargetPlatform.MobileImmediate;
                default:
                    // Platforms other than Windows, Linux and Android have no shader target and
                    // throw here.
                    throw new NotSupportedException("Unsupported engine platform: " + Engine.Platform.ToString());
            }
        }
    }

    public int UniqueVariantRequestCount => variantRequestCount?.KeyCount ?? -1;
    public int VariantCallbackCount => variantAvailableCallbacks?.Count ?? -1;
    public int VariantCount => variants?.Count ?? -1;

    public void RequestVariant(uint variant, ShaderVariantHandler callback)
    {
        CheckMetadataVariant();
        lock (VariantManager.VariantLock)
        {
            // Only the first request for an index asks VariantManager for the variant; later ones
            // only raise the count.
            if (variantRequestCount.Increment(variant) == 1)
            {
                VariantManager.RequestAsset(this, new ShaderVariantDescriptor(variant, ShaderPlatform));
            }
            Shader shader;
            // An already loaded variant is handed out at once; otherwise the callback waits for
            // AssetLoadStateUpdated.
            if (variants.TryGetValue(variant, out shader) && shader.LoadState == AssetLoadState.FullyLoaded)
            {
                callback(this, variant, shader);
                return;
            }
            variantAvailableCallbacks.Add(variant, callback);
        }
    }

    public void FreeVariant(uint variant)
    {
        CheckMetadataVariant();
        lock (VariantManager.VariantLock)
        {
            // At zero requests the variant's request is removed, the variant forgotten and its
            // waiting callbacks dropped.
            if (variantRequestCount.Decrement(variant) == 0)
            {
                variants[variant].RemoveRequest(this);
                variants.Remove(variant);
                variantAvailableCallbacks.RemoveList(variant);
            }
        }
    }


    public void HandleResult(ShaderUploadResult result)
    {
        Interlocked.Exchange(ref onAssetUpdated, null)?.SetResult(result.instanceChanged);
    }

    private void CheckMetadataVariant()
    {
        if (!IsMetadataVariant)
        {
            throw new Exception("Given shader isn't a metadata variant");
        }
    }

    /// <summary>
    /// Called for each variant asset, recording it under its variant index so requests and load
    /// updates can find it.
    /// </summary>
    public void AssignAsset(Asset asset)
    {
        var sha = (Shader)asset;
        variants.Add(sha.TargetVariant.VariantIndex, sha);

    }
    public void AssetLoadStateUpdated(Asset asset)
    {
        var sha = (Shader)asset;
        if (sha.LoadState == AssetLoadState.FullyLoaded)
        {
            lock (VariantManager.VariantLock)
            {
                uint index = sha.TargetVariant.VariantIndex;
                // A variant freed before it finished loading is no longer recorded, and its load
                // is ignored.
                if (!variants.TryGetValue(index, out sha))
                {
                    return;
                }
                List<ShaderVariantHandler> list = variantAvailableCallbacks.TryGetList(index);
                if (list != null)
                {
                    foreach (ShaderVariantHandler handler in list)
                    {
                        handler(this, index, sha);
                    }
                }
                // Callbacks run once and are then removed; later requests are answered directly by
                // RequestVariant.
                variantAvailableCallbacks.RemoveList(index);
            }
        }
    }

    public override void Unload()
    {
        // Cancels a pending upload wait so LoadTargetVariant stops awaiting a renderer result.
        CancelTasks();

        if (Manager is not null)
        {
            RenderSystem.SendAssetUpdate(new ShaderUnload()
            {
                assetId = AssetId,
            });
        }

        base.Unload();
    }

    private void CancelTasks()
    {
        Interlocked.Exchange(ref onAssetUpdated, null)?.TrySetCanceled();
    }

    private static string[] AndroidBlockedShaders =
    [
        "Blur", "Blur_PerObject", "GetDepth", "Gamma",
        "Grayscale", "HSV", "ChannelMatrix", "Invert",
        "Pixelate", "Pixelate_PerObject", "Posterize",
        "Refract", "Refract_PerObject", "Threshold",
    ];
}
