/*
 * Loads a Gaussian splat asset, passes its data to the renderer through shared memory, and waits
 * for the renderer's reply. For an original asset, the whole file is decoded into a GaussianCloud.
 * UpdateSplatData uploads it as raw per-splat arrays, and the cloud is disposed once the upload is
 * confirmed. For a composite variant, each file in the load chain is LZ4-decompressed into its own
 * shared-memory block; texture-format colours are uploaded as a separate Texture2D instead. One
 * encoded upload message then describes all the blocks. Both paths store their completion callback
 * in _onUpdated, and HandleResult fires it, so a load finishes only after the renderer answers.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using LZ4;
using Renderite.Shared;
using SkyFrost.Base;

#nullable disable
namespace FenrefenEngine;

public class GaussianSplat : RendererAsset<GaussianSplat, GaussianSplatVariantDescriptor>
{
  /// <summary>
  /// Created only when a composite variant stores colours in the Texture format. Its asset id goes
  /// into the encoded upload, and Unload releases it.
  /// </summary>
  private Texture2D _splatColors;
  private BoundingBox _boundingBox;
  /// <summary>
  /// Value of Version when _boundingBox was last computed. Bounds recomputes whenever the two
  /// differ, and UpdateSplatData bumps Version so that new data invalidates the cache.
  /// </summary>
  private int _boundingBoxVersion;
  /// <summary>
  /// Set after the first invalid-bounds warning, so that warning is logged once per instance.
  /// </summary>
  private bool _invalidBoundsWarned;
  /// <summary>
  /// Completion callback for the last upload sent to the renderer. HandleResult swaps it to null
  /// and then invokes it, so each stored callback is taken only once.
  /// </summary>
  private AssetIntegrated _onUpdated;

  public GaussianCloud Data { get; private set; }

  /// <summary>
  /// Null when there is no variant manager or when its metadata is of another type.
  /// </summary>
  public GaussianSplatMetadata Metadata => this.VariantManager?.Metadata as GaussianSplatMetadata;

  public string ActualLoadedVariant { get; private set; }

  public int SplatCount { get; private set; }

  public long MemoryUsage { get; private set; }

  protected override RenderAssetManager<GaussianSplat> Manager => this.RenderSystem.GaussianSplats;

  /// <summary>
  /// Returns the loaded cloud if there is one. Otherwise it gathers the asset file on a background
  /// thread and decodes a new GaussianCloud from that path. Returns null when there is no URL or
  /// the file cannot be gathered.
  /// </summary>
  public async Task<GaussianCloud> GetOriginalData()
  {
    if (this.Data != null)
      return this.Data;
    if (!(this.AssetURL != (Uri) null))
      return null;
    await default(ToBackground);
    string path = await this.AssetManager.GatherAssetFile(this.AssetURL).ConfigureAwait(false);
    return path == null ? null : new GaussianCloud(path);
  }

  /// <summary>
  /// Prefers the precomputed expanded bounds from metadata. Without metadata it computes them from
  /// Data, keeping the second of the two boxes that CalculateBoundingBoxes returns.
  /// </summary>
  public BoundingBox Bounds
  {
    get
    {
      if (this.Version != this._boundingBoxVersion)
      {
        if (this.Metadata != null)
        {
          this._boundingBox = this.Metadata.BoundsExpandedSplats;
        }
        else
        {
          this.Data.CalculateBoundingBoxes(out BoundingBox _, out this._boundingBox);
        }
        this._boundingBoxVersion = this.Version;
      }
      return this._boundingBox;
    }
  }

  /// <summary>
  /// Called with the renderer's reply to an upload. The atomic exchange clears _onUpdated before
  /// the callback runs.
  /// </summary>
  public void HandleResult(GaussianSplatResult result)
  {
    Interlocked.Exchange(ref this._onUpdated, (AssetIntegrated) null)(result.instanceChanged);
  }

  /// <summary>
  /// Only original or composite variants are accepted. GenerateLoadChain lists the files to fetch.
  /// A chain holding a single null entry means the original asset file; any other chain lists
  /// per-attribute variant files.
  /// </summary>
  protected override async Task LoadTargetVariant(GaussianSplatVariantDescriptor variant)
  {
    GaussianSplat gaussianSplat = this;
    if (!variant.IsComposite && !variant.OriginalAsset)
      throw new ArgumentException("Gaussian splat variant must be either original or a composite");
    gaussianSplat.ActualLoadedVariant = variant?.VariantIdentifier ?? gaussianSplat.ActualLoadedVariant;
    List<string> loadChain = new List<string>();
    variant.GenerateLoadChain(loadChain);
    // Blocks come from the render system only when a renderer is attached; otherwise allocator is
    // null, and it is passed to the GaussianCloud as such.
    RenderSystem allocator = gaussianSplat.RenderSystem.HasRenderer ? gaussianSplat.RenderSystem : null;

    if (loadChain.Count == 1 && loadChain[0] == null)
    {
      gaussianSplat.MemoryUsage = 0L;
      GatherResult gatherResult = await gaussianSplat.AssetManager.GatherAsset(gaussianSplat.AssetURL).ConfigureAwait(false);
      if (gatherResult.gatherJob != null)
      {
        // Forwards download progress to DownloadProgress while the gather job runs.
        gatherResult.gatherJob.ProgressUpdated += (Action<float>) (progress => this.DownloadProgress = new float?(progress));
      }
      string file = await gatherResult.GetFile().ConfigureAwait(false);
      if (!System.IO.File.Exists(file))
      {
        this.FailLoad("Could not gather asset file");
      }
      else
      {
        GaussianCloud gaussianData;
        try
        {
          // Decoding runs off the calling thread, and the stream is disposed whether or not
          // decoding throws.
          await default(ToBackground);
          FileStream input = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
          try
          {
            gaussianData = new GaussianCloud((System.IO.Stream) input, allocator);
          }
          finally
          {
            input?.Dispose();
          }
        }
        catch (Exception ex)
        {
          // Decode failures end the load through FailLoad instead of propagating.
          this.FailLoad("Exception when decoding GaussianCloud.\n" + ex.ToString());
          return;
        }
        gaussianSplat.SplatCount = gaussianData.SplatCount;
        gaussianSplat.MemoryUsage = gaussianData.MemoryUsageBytes;
        // UpdateSplatData completes this source either from the renderer's reply or with false
        // when there is no manager. This keeps the cloud alive until the upload has been handled.
        TaskCompletionSource<bool> texUploaded = new TaskCompletionSource<bool>();
        gaussianSplat.UpdateSplatData(gaussianData, new BoundingBox?(), (AssetIntegrated) (changed => texUploaded.SetResult(changed)));
        await texUploaded.Task.ConfigureAwait(false);
        // Data is cleared only if it still refers to this cloud, so data set by a later
        // UpdateSplatData call is kept.
        if (gaussianSplat.Data == gaussianData)
          gaussianSplat.Data = null;
        gaussianData.Dispose();
      }
    }
    else
    {
      // Composite path. The splat count comes from metadata, and MemoryUsage is built up by
      // MemMapSection as each block is allocated.
      gaussianSplat.SplatCount = gaussianSplat.Metadata.SplatCount;
      gaussianSplat.MemoryUsage = 0L;
      GaussianSplatMetadata localMetadata = gaussianSplat.Metadata;
      SharedMemoryBlockLease<byte> divBuffer = null;
      // -1 marks an attribute whose format no file in the chain supplied. The value is sent
      // unchanged in the upload message.
      GaussianVectorFormat localPositionsFormat = (GaussianVectorFormat) (-1);
      GaussianRotationFormat localRotationsFormat = (GaussianRotationFormat) (-1);
      GaussianVectorFormat localScalesFormat = (GaussianVectorFormat) (-1);
      GaussianColorFormat localColorsFormat = (GaussianColorFormat) (-1);
      GaussianSHFormat localShFormat = (GaussianSHFormat) (-1);
      SharedMemoryBlockLease<byte> positionsBuffer = null;
      SharedMemoryBlockLease<byte> rotationsBuffer = null;
      SharedMemoryBlockLease<byte> scalesBuffer = null;
      SharedMemoryBlockLease<byte> lastRawColors = null;
      SharedMemoryBlockLease<byte> shBuffer = null;
      try
      {
        // 128 KiB scratch buffer, reused by every MemMapSection call to stage decompressed bytes.
        byte[] readBuffer = new byte[131072];
        foreach (string fileVariant in loadChain)
        {
          string file = await gaussianSplat.AssetManager.RequestVariant(gaussianSplat.AssetURL, fileVariant, variant);
          if (string.IsNullOrEmpty(file) || !System.IO.File.Exists(file))
          {
            this.FailLoad("Could not gather variant " + fileVariant + " - file result: " + file);
            return;
          }
          // The first format field that has a value decides which buffer a file fills. Fields are
          // checked in this order: position, rotation, scale, colour, spherical harmonics, then
          // chunk data.
          Elements.Assets.GaussianSplatVariantDescriptor variantDescriptor = Elements.Assets.GaussianSplatVariantDescriptor.FromIdentifier(fileVariant);
          GaussianVectorFormat? vectorFormat;
          if (variantDescriptor.PositionFormat.HasValue)
          {
            vectorFormat = variantDescriptor.PositionFormat;
            localPositionsFormat = vectorFormat.Value;
            positionsBuffer = MemMapSection(file, GaussianFormatHelper.TotalBytes(localPositionsFormat, localMetadata.SplatCount), readBuffer);
          }
          else
          {
            GaussianRotationFormat? rotationFormat;
            if (variantDescriptor.RotationFormat.HasValue)
            {
              rotationFormat = variantDescriptor.RotationFormat;
              localRotationsFormat = rotationFormat.Value;
              rotationsBuffer = MemMapSection(file, GaussianFormatHelper.TotalBytes(localRotationsFormat, localMetadata.SplatCount), readBuffer);
            }
            else if (variantDescriptor.ScaleFormat.HasValue)
            {
              vectorFormat = variantDescriptor.ScaleFormat;
              localScalesFormat = vectorFormat.Value;
              scalesBuffer = MemMapSection(file, GaussianFormatHelper.TotalBytes(localScalesFormat, localMetadata.SplatCount), readBuffer);
            }
            else if (variantDescriptor.ColorFormat.HasValue)
            {
              GaussianColorFormat? colorFormat = variantDescriptor.ColorFormat;
              localColorsFormat = colorFormat.Value;
              GaussianColorFormat? requestedColorFormat = variantDescriptor.ColorFormat;
              GaussianColorFormat gaussianColorFormat = GaussianColorFormat.Texture;
              // Texture colours are uploaded as their own texture. lastRawColors stays null, so an
              // empty descriptor is sent for the colour buffer.
              if (requestedColorFormat.GetValueOrDefault() == gaussianColorFormat)
              {
                this._splatColors = new Texture2D();
                this._splatColors.InitializeDynamic(this.AssetManager);
                int2 textureSize = GaussianSplatCompressor.ComputeTextureWidth(localMetadata.SplatCount);
                // The texture size comes from the splat count, and RGBA32 uses 4 bytes per pixel.
                // For example, a 1024 by 512 texture reads 2,097,152 bytes.
                int length = textureSize.x * textureSize.y * TextureFormat.RGBA32.GetBytesPerPixel();
                Bitmap2D texture = new Bitmap2D((IBackingMemoryBuffer) MemMapSection(file, length, readBuffer), textureSize.x, textureSize.y, TextureFormat.RGBA32, false, ColorProfile.Linear);
                try
                {
                  TaskCompletionSource<bool> texUploaded = new TaskCompletionSource<bool>();
                  this._splatColors.SetFromBitmap2D(texture, new TextureUploadHint(), TextureFilterMode.Point, 0, TextureWrapMode.Clamp, TextureWrapMode.Clamp, 0.0f, (AssetIntegrated) (changed => texUploaded.SetResult(changed)));
                  // Waits until the texture is integrated before the staging block is disposed in
                  // finally.
                  await texUploaded.Task.ConfigureAwait(false);
                }
                finally
                {
                  texture?.Buffer?.Dispose();
                }
                texture = null;
              }
              else
              {
                lastRawColors = MemMapSection(file, GaussianFormatHelper.TotalBytes(localColorsFormat, localMetadata.SplatCount), readBuffer);
              }
            }
            else if (variantDescriptor.SphericalHarmonicsFormat.HasValue)
            {
              localShFormat = variantDescriptor.SphericalHarmonicsFormat.Value;
              shBuffer = MemMapSection(file, GaussianFormatHelper.TotalBytes(localShFormat, localMetadata.SplatCount), readBuffer);
            }
            else
            {
              // Any other identifier must be DivPose chunk data, which is read as 64 bytes per
              // chunk.
              if (variantDescriptor.BufferDataType.GetValueOrDefault() != GaussianSplatDataType.DivPose)
                throw new Exception("Unexpected chain variant: " + fileVariant);
              divBuffer = MemMapSection(file, GaussianSplatCompressor.ChunkCount(localMetadata.SplatCount) * 64, readBuffer);
            }
          }
          file = null;
        }
        TaskCompletionSource<bool> resultReady = new TaskCompletionSource<bool>();
        // Stays -1 unless the requested spherical-harmonics format is clustered. In that case it
        // holds the index offset for that format.
        int shIndexesOffset = -1;
        if (GaussianFormatHelper.IsClustered(variant.SphericalHarmonicsFormat.Value))
          shIndexesOffset = ClusteredSH_Data.IndiciesOffset(variant.SphericalHarmonicsFormat.Value);
        GaussianSplatUploadEncoded format = new GaussianSplatUploadEncoded();
        format.assetId = gaussianSplat.AssetId;
        format.splatCount = localMetadata.SplatCount;
        format.bounds = (RenderBoundingBox) localMetadata.BoundsExpandedSplats;
        format.positionsFormat = localPositionsFormat;
        format.rotationsFormat = localRotationsFormat;
        format.scalesFormat = localScalesFormat;
        format.colorsFormat = localColorsFormat;
        format.shFormat = localShFormat;
        format.shIndexesOffset = shIndexesOffset;
        format.chunkCount = GaussianSplatCompressor.ChunkCount(localMetadata.SplatCount);
        format.positionsBuffer = positionsBuffer.Descriptor;
        format.rotationsBuffer = rotationsBuffer.Descriptor;
        format.scalesBuffer = scalesBuffer.Descriptor;
        format.colorsBuffer = lastRawColors?.Descriptor ?? new SharedMemoryBufferDescriptor<byte>();
        format.shBuffer = shBuffer.Descriptor;
        format.chunksBuffer = divBuffer.Descriptor;
        format.texture2DtextureAssetId = gaussianSplat._splatColors?.AssetId ?? -1;
        // The callback is stored before sending so that HandleResult can complete resultReady.
        // Awaiting it keeps every block leased until the renderer answers.
        gaussianSplat._onUpdated = (AssetIntegrated) (changed => resultReady.SetResult(changed));
        this.RenderSystem.SendAssetUpdate(format);
        await resultReady.Task.ConfigureAwait(false);
      }
      finally
      {
        // Blocks are released after the reply or on any exception. The null checks cover
        // attributes the chain never loaded.
        divBuffer?.Dispose();
        positionsBuffer?.Dispose();
        rotationsBuffer?.Dispose();
        scalesBuffer?.Dispose();
        lastRawColors?.Dispose();
        shBuffer?.Dispose();
      }
    }

    // Allocates a block whose size is rounded up to a multiple of 4 and adds its size to
    // MemoryUsage. It then copies the file's LZ4-decompressed bytes into the block, at most one
    // scratch buffer at a time. For size 10 the block is 12 bytes and only the first 10 are
    // written. A stream that ends early throws EndOfStreamException; bytes past size are never
    // read.
    SharedMemoryBlockLease<byte> MemMapSection(string file, int size, byte[] buffer)
    {
      SharedMemoryBlockLease<byte> block = allocator.AllocateBlock<byte>(MathX.AlignToNextMultiple(size, 4), false, this);
      Span<byte> span = block.RawData;
      this.MemoryUsage += block.SizeBytes;
      using (FileStream fileStream = System.IO.File.OpenRead(file))
      {
        using (LZ4Stream lz4Stream = new LZ4Stream((System.IO.Stream) fileStream, CompressionMode.Decompress))
        {
          int bytesRemaining = size;
          while (bytesRemaining > 0)
          {
            int length = lz4Stream.Read(buffer, 0, MathX.Min(bytesRemaining, buffer.Length));
            if (length == 0)
              throw new EndOfStreamException("Unexpected end of LZ4 stream");
            // The write offset is the number of bytes already copied, size - bytesRemaining.
            buffer.AsSpan<byte>(0, length).CopyTo(span.Slice(size - bytesRemaining, length));
            bytesRemaining -= length;
          }
        }
      }
      return block;
    }
  }

  /// <summary>
  /// Tells the renderer to drop the splat data, then releases the colour texture if one was
  /// created, then runs the base unload.
  /// </summary>
  public override void Unload()
  {
    UnloadGaussianSplat command = new UnloadGaussianSplat();
    command.assetId = this.AssetId;
    this.RenderSystem.SendAssetUpdate(command);
    this._splatColors?.Unload();
    this._splatColors = null;
    base.Unload();
  }

  /// <summary>
  /// Replaces Data and bumps Version so that Bounds is recomputed for the new cloud. Bounds with
  /// infinite or NaN size are logged once and replaced by a zero box. With a manager, onUpdated
  /// waits for HandleResult; without one, it is called at once with false.
  /// </summary>
  public void UpdateSplatData(
    GaussianCloud cloud,
    BoundingBox? overrideBounds,
    AssetIntegrated onUpdated)
  {
    this.Data = cloud;
    ++this.Version;
    BoundingBox boundingBox = overrideBounds ?? this.Bounds;
    if (boundingBox.Size.IsInfinity || boundingBox.Size.IsNaN)
    {
      if (!this._invalidBoundsWarned)
      {
        this._invalidBoundsWarned = true;
        UniLog.Warning("Invalid bounds: " + boundingBox.ToString() + ", owner: " + this.Owner?.ToString() + ", URL: " + this.AssetURL?.ToString() + "\n" + (this.Owner as Worker)?.MembersToString());
      }
      boundingBox = new BoundingBox(float3.Zero);
    }
    if (this.Manager != null)
    {
      GaussianSplatUploadRaw raw = new GaussianSplatUploadRaw();
      raw.assetId = this.AssetId;
      raw.splatCount = cloud.SplatCount;
      raw.bounds = (RenderBoundingBox) boundingBox;
      raw.positionsBuffer = GaussianSplat.GetDescriptor<float3>(cloud.PositionsBuffer, cloud.Positions);
      raw.rotationsBuffer = GaussianSplat.GetDescriptor<floatQ>(cloud.RotationsBuffer, cloud.Rotations);
      raw.scalesBuffer = GaussianSplat.GetDescriptor<float3>(cloud.ScalesBuffer, cloud.Scales);
      raw.colorsBuffer = GaussianSplat.GetDescriptor<byte>(cloud.ColorDataBuffer, cloud.RawColorData);
      raw.alphasBuffer = GaussianSplat.GetDescriptor<float>(cloud.AlphasBuffer, cloud.Alphas);
      this._onUpdated = onUpdated;
      this.RenderSystem.SendAssetUpdate(raw);
    }
    else
      onUpdated(false);
  }

  /// <summary>
  /// Reuses the lease's descriptor but sets its byte length to the span's element count times the
  /// element size. For example, 1,000 float3 positions give 12,000 bytes. The buffer must be a
  /// SharedMemoryBlockLease&lt;byte&gt;, or the cast throws.
  /// </summary>
  private static unsafe SharedMemoryBufferDescriptor<byte> GetDescriptor<T>(
    IBackingMemoryBuffer buffer,
    Span<T> matchingSpan)
    where T : unmanaged
  {
    SharedMemoryBufferDescriptor<byte> descriptor = ((SharedMemoryBlockLease<byte>) buffer).Descriptor;
    descriptor.length = matchingSpan.Length * sizeof (T);
    return descriptor;
  }
}
