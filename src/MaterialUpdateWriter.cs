/*
 * Encodes material and property block changes as a command stream in shared memory for the
 * renderer. Each command is a MaterialPropertyUpdate holding an id and a type. Any payload goes,
 * in the same order, into a separate typed buffer for ints, floats, float4s or matrices. A stream
 * starts with SelectTarget from BeginUpdate, continues with Set calls and ends with the Update
 * command from FinalizeUpdate. Buffers grow in chunks whose leases go to the caller's list and
 * whose descriptors go to the batch.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public ref struct MaterialUpdateWriter
{
    /// <summary>
    /// Counted in elements of the buffer's type, not bytes: a matrix chunk holds 1024 float4x4
    /// values.
    /// </summary>
    public const int BUFFER_MIN_SIZE = 1024; // Allocate buffers in 1k chunks

    private MaterialUpdateManager _manager;
    private List<SharedMemoryBlockLease> allocatedMemoryBlocks;

    private MaterialsUpdateBatch batch;
    /// <summary>
    /// Each span views only the newest chunk for its type, and each index is the next free slot in
    /// it; both start empty, so the first write of a type allocates its first chunk.
    /// </summary>
    private Span<MaterialPropertyUpdate> updateBuffer;
    private Span<int> intBuffer;
    private Span<float> floatBuffer;
    private Span<float4> float4Buffer;
    private Span<float4x4> float4x4buffer;

    private int updateIndex;
    private int intIndex;
    private int floatIndex;
    private int float4Index;
    private int float4x4Index;

    public RenderSystem RenderSystem => Manager.RenderSystem;

    public MaterialUpdateManager Manager
    {
        readonly get => _manager;
        private set => _manager = value;
    }

    public MaterialUpdateWriter(MaterialUpdateManager manager, MaterialsUpdateBatch batch, List<SharedMemoryBlockLease> memoryBlocks)
    {
        Manager = manager;
        this.batch = batch;
        this.allocatedMemoryBlocks = memoryBlocks;
    }

    #region Write

    private void WriteUpdate(int propertyId, MaterialPropertyUpdateType type)
    {
        WriteUpdate(new MaterialPropertyUpdate(propertyId, type));
    }

    private void WriteUpdate(MaterialPropertyUpdate update)
    {
        WriteValue(ref updateBuffer, ref updateIndex, update);
    }

    private void WriteInt(int value)
    {
        WriteValue(ref intBuffer, ref intIndex, value);
    }

    private void WriteFloat(float value)
    {
        WriteValue(ref floatBuffer, ref floatIndex, value);
    }

    private void WriteFloat4(in float4 value)
    {
        WriteValue(ref float4Buffer, ref float4Index, value);
    }

    private void WriteFloat4x4(in float4x4 value)
    {
        WriteValue(ref float4x4buffer, ref float4x4Index, value);
    }

    private Span<float> AllocateFloatArray(int length)
    {
        return AllocateArray(ref floatBuffer, ref floatIndex, length);
    }

    private Span<float4> AllocateFloat4Array(int length)
    {
        return AllocateArray(ref float4Buffer, ref float4Index, length);
    }

    private void WriteFloatArray(Span<float> values)
    {
        WriteArray(ref floatBuffer, ref floatIndex, values);
    }

    private void WriteFloat4Array(Span<float4> values)
    {
        WriteArray(ref float4Buffer, ref float4Index, values);
    }

    /// <summary>
    /// Writes the length to the int stream, then reserves a contiguous slice. If the current chunk
    /// can't hold it, its tail is abandoned for a new chunk: with 1024 slots, index 1000 and length
    /// 50, a new 1024-slot chunk is taken and the slice is [0, 50); a length of 2000 gets a
    /// 2000-slot chunk.
    /// </summary>
    private Span<T> AllocateArray<T>(scoped ref Span<T> buffer, scoped ref int index, int length) where T : unmanaged
    {
        WriteInt(length);

        if (buffer.Length - index < length)
        {
            AllocateNextBuffer(ref buffer, ref index, length);
        }

        var arr = buffer.Slice(index, length);
        index += length;
        return arr;
    }

    private void WriteArray<T>(ref Span<T> buffer, ref int index, Span<T> values) where T : unmanaged
    {
        // An empty span records a length of 0 and takes no slots.
        var bufferSlice = AllocateArray(ref buffer, ref index, values.Length);
        values.CopyTo(bufferSlice);
    }

    private void WriteValue<T>(ref Span<T> buffer, ref int index, T value) where T : unmanaged
    {
        // Allocates only when the chunk is exactly full; the default empty span with index 0 meets
        // this on first use.
        if (index == buffer.Length)
        {
            AllocateNextBuffer(ref buffer, ref index, 1);
        }

        buffer[index++] = value;
    }

    private void AllocateNextBuffer<T>(ref Span<T> buffer, ref int index, int minSize) where T : unmanaged
    {
        // At least 1024 elements, or more for a larger array reservation.
        minSize = MathX.Max(BUFFER_MIN_SIZE, minSize);
        var bufferDescriptor = RenderSystem.AllocateBlock<T>(minSize, false, Manager);
        // Recorded so MaterialUpdateData can dispose every chunk once the batch completes.
        allocatedMemoryBlocks.Add(bufferDescriptor);

        buffer = bufferDescriptor.AccessData();
        index = 0;

        // The descriptor goes to the batch list matching T, in allocation order; float4 and
        // float4x4 are reinterpreted as the renderer's vector and matrix types.
        var type = typeof(T);

        if (type == typeof(MaterialPropertyUpdate))
        {
            batch.materialUpdates.Add(bufferDescriptor.Descriptor.As<MaterialPropertyUpdate>());
            return;
        }
        if (type == typeof(int))
        {
            batch.intBuffers.Add(bufferDescriptor.Descriptor.As<int>());
            return;
        }
        if (type == typeof(float))
        {
            batch.floatBuffers.Add(bufferDescriptor.Descriptor.As<float>());
            return;
        }
        if (type == typeof(float4))
        {
            batch.float4Buffers.Add(bufferDescriptor.Descriptor.As<RenderVector4>());
            return;
        }
        if (type == typeof(float4x4))
        {
            batch.matrixBuffers.Add(bufferDescriptor.Descriptor.As<RenderMatrix4x4>());
            return;
        }

        // Any other T throws after the block was already allocated and added to the list.
        throw new NotImplementedException("Unhandled buffer type: " + typeof(T));
    }
    #endregion

    /// <summary>
    /// Adds one terminating Update command after everything written through this writer;
    /// ProcessUpdate calls it once after draining both queues, and an empty stream gets none.
    /// </summary>
    public void FinalizeUpdate()
    {
        // Nothing to finalize if nothing added
        if (updateIndex == 0)
            return;

        WriteUpdate(0, MaterialPropertyUpdateType.Update);
    }

    public void BeginUpdate(Material material)
    {
        // Selects the asset that the following commands apply to, by its asset id.
        WriteUpdate(material.AssetId, MaterialPropertyUpdateType.SelectTarget);
    }

    public void BeginUpdate(MaterialPropertyBlock propertyBlock)
    {
        WriteUpdate(propertyBlock.AssetId, MaterialPropertyUpdateType.SelectTarget);
    }

    public void SetShader(Shader? shader)
    {
        // A null shader is sent as id -1.
        WriteUpdate(shader?.AssetId ?? -1, MaterialPropertyUpdateType.SetShader);
    }

    public void SetInstancing(bool enabled, ref bool? lastInstancing)
    {
        // Records what was sent in the caller's field, which UpdateInstancing later compares
        // against.
        lastInstancing = enabled;
        WriteUpdate(enabled ? 1 : 0, MaterialPropertyUpdateType.SetInstancing);
    }

    public void SetRenderQueue(int renderQueue)
    {
        WriteUpdate(renderQueue, MaterialPropertyUpdateType.SetRenderQueue);
    }

    public void SetRenderType(MaterialRenderType type)
    {
        WriteUpdate((int)type, MaterialPropertyUpdateType.SetRenderType);
    }

    public void SetFloat(int property, float value)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloat);
        WriteFloat(value);
    }

    public void SetFloat4(int property, in float4 value)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloat4);
        WriteFloat4(value);
    }

    public void SetColor(int property, in colorX value)
    {
        // Converts to the render system's material color profile, then packs the color as a
        // float4.
        SetFloat4(property, (float4)(color)value.ToProfile(RenderSystem.MaterialColorProfile));
    }

    public void SetColor(int property, in colorX value, ColorProfile targetProfile)
    {
        // Uses the given profile in place of the render system's.
        SetFloat4(property, (float4)(color)value.ToProfile(targetProfile));
    }

    public void SetFloatArray(int property, Span<float> values)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloatArray);
        WriteFloatArray(values);
    }

    public void SetFloat4Array(int property, Span<float4> values)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloat4Array);
        WriteFloat4Array(values);
    }

    /// <summary>
    /// Writes the command and the length, but leaves the values for the caller to fill in through
    /// the returned span, so no separate copy is needed.
    /// </summary>
    public Span<float> AllocateFloatArray(int property, int length)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloatArray);
        return AllocateFloatArray(length);
    }

    public Span<float4> AllocateFloat4Array(int property, int length)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetFloat4Array);
        return AllocateFloat4Array(length);
    }

    public void SetMatrix(int property, in float4x4 matrix)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetMatrix);
        WriteFloat4x4(matrix);
    }

    public void SetTexture(int property, ITexture texture)
    {
        WriteUpdate(property, MaterialPropertyUpdateType.SetTexture);
        // Textures are referenced by a packed renderable id in the int stream.
        WriteInt(RenderableHelper.PackRenderableId(texture));
    }

    public void SetST(int property, in float2 scale, in float2 offset)
    {
        // Scale and offset share one float4 and a single SetFloat4 command.
        float4 st = new float4(scale, offset);
        SetFloat4(property, st);
    }

    // Below functions will only write if field value has changed

    public void UpdateInstancing(bool enabled, ref bool? lastInstancing)
    {
        // A null lastInstancing equals neither true nor false, so the first call always writes.
        if (enabled != lastInstancing)
        {
            SetInstancing(enabled, ref lastInstancing);
        }
    }

    public void UpdateRenderQueue(Sync<int> field)
    {
        // GetWasChangedAndClear consumes the flag, so a second call in the same pass writes
        // nothing.
        if (field.GetWasChangedAndClear())
        {
            SetRenderQueue(field.Value);
        }
    }

    public void UpdateFloat(int property, Sync<float> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat(property, field.Value);
        }
    }

    public void UpdateFloat(int property, Sync<float?> field, float defaultValue = default)
    {
        if (field.GetWasChangedAndClear())
        {
            // A null value sends defaultValue, which is 0 unless given.
            SetFloat(property, field.Value ?? defaultValue);
        }
    }

    /// <summary>
    /// Byte, int and enum fields from here on are all sent as floats; for example, a ZTest is cast
    /// to int, then widened to float.
    /// </summary>
    public void UpdateByte(int property, Sync<byte> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat(property, field.Value);
        }
    }

    public void UpdateInt(int property, Sync<int> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat(property, field.Value);
        }
    }

    public void UpdateCulling(int property, Sync<Culling> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat(property, (int)field.Value);
        }
    }

    public void UpdateZTest(int property, Sync<ZTest> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat(property, (int)field.Value);
        }
    }

    public void UpdateFloat2(int property, Sync<float2> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat4(property, field.Value);
        }
    }

    public void UpdateFloat3(int property, Sync<float3> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat4(property, field.Value);
        }
    }

    public void UpdateFloat3(int property, Sync<float3?> field)
    {
        if (field.GetWasChangedAndClear())
        {
            // A null value sends the default float3.
            SetFloat4(property, field.Value.GetValueOrDefault());
        }
    }

    public void UpdateFloat4(int property, Sync<float4> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetFloat4(property, field.Value);
        }
    }

    public void UpdateColor(int property, Sync<colorX> field)
    {
        colorX tmp = field.Value;
        if (field.GetWasChangedAndClear())
        {
            SetColor(property, tmp);
        }
    }

    public void UpdateColor(int property, Sync<colorX> field, ColorProfile targetProfile)
    {
        colorX tmp = field.Value;
        if (field.GetWasChangedAndClear())
        {
            SetColor(property, tmp, targetProfile);
        }
    }

    public void UpdateST(int property, Sync<float2> scale, Sync<float2> offset)
    {
        // Both flags are checked before either is cleared; using GetWasChangedAndClear inside ||
        // would skip offset's call whenever scale had changed and leave its flag set. A change to
        // either one resends both.
        if (scale.WasChanged || offset.WasChanged)
        {
            scale.WasChanged = false;
            offset.WasChanged = false;
            SetST(property, scale, offset);
        }
    }

    public void UpdateMatrix(int property, Sync<float4x4> field)
    {
        if (field.GetWasChangedAndClear())
        {
            SetMatrix(property, field.Value);
        }
    }

    public void UpdateTexture(int property, AssetRef<ITexture2D> reference, ColorProfile preferredProfile = ColorProfile.sRGB, ColorProfileRequirement requiredProfile = ColorProfileRequirement.NoChange, ITexture2D unloadedOverride = null)
    {
        if (reference.GetWasChangedAndClear())
        {
            // The texture's preferred profile may be adjusted before the asset is resolved;
            // unloadedOverride is passed on to GetTexture.
            EnsureColorSpace(reference.Target, preferredProfile, requiredProfile);
            var assetToSet = MaterialProviderBase<Material>.GetTexture(reference, unloadedOverride);
            SetTexture(property, assetToSet);
        }
    }

    public void UpdateCubemap(int property, AssetRef<Cubemap> reference, Cubemap unloadedOverride = null)
    {
        if (reference.GetWasChangedAndClear())
        {
            var assetToSet = MaterialProviderBase<Material>.GetCubemap(reference, unloadedOverride);
            SetTexture(property, assetToSet);
        }
    }

    public void UpdateNormalMap(int property, AssetRef<ITexture2D> reference)
    {
        // Since normal maps require tangents on the mesh, they don't work with many materials.
        // As such, we don't use a material keyword for it.
        // Instead, we handle it by ensuring here the texture's correct parameters are set.

        if (reference.GetWasChangedAndClear())
        {
            // Only StaticTexture2D providers are adjusted; the raw asset is sent with no unloaded
            // override.
            EnsureNormalMap(reference.Target);
            SetTexture(property, reference.Asset);
        }
    }

    public void EnsureNormalMap(IAssetProvider assetProvider)
    {
        if (assetProvider is StaticTexture2D staticTexture)
        {
            staticTexture.IsNormalMap.Value = true;
            // Block compression is fine to use with normal maps.
            staticTexture.Uncompressed.Value = false;
        }
    }

    /// <summary>
    /// Returns true only when it changed the texture. NoChange or a provider that isn't a
    /// StaticTexture2D does nothing. An unset preference is filled in under any other requirement.
    /// A texture already preferring a different profile keeps it unless required is Required.
    /// </summary>
    public bool EnsureColorSpace(IAssetProvider assetProvider, ColorProfile profile, ColorProfileRequirement required)
    {
        if (required != ColorProfileRequirement.NoChange)
        {
            if (assetProvider is StaticTexture2D staticTexture)
            {
                if (staticTexture.PreferredProfile.Value != profile && (staticTexture.PreferredProfile.Value is null || required == ColorProfileRequirement.Required))
                {
                    staticTexture.PreferredProfile.Value = profile;
                    return true;
                }
            }
        }
        return false;
    }

    public void UpdateTexture(int property, AssetRef<Texture3D> reference)
    {
        if (reference.GetWasChangedAndClear())
        {
            var tex = reference.Target;
            // The 3D texture's asset is sent as is, with no color space or unloaded handling.
            SetTexture(property, reference.Asset);
        }
    }
}
