/*
 * Base for mappers that place haptic points along a chain of bone slots. The non-abstract
 * MapPoints drops dead bone references and measures each bone segment in this slot's local space.
 * It passes the lengths and their sum to the subclass's MapPoints, then clears the start and end
 * change flags. FindBoneIndex turns a normalized position inside the
 * NormalizedStart..NormalizedEnd window into a bone index plus a fraction along that bone.
 */
using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public abstract class BoneChainHapticPointMapper : HapticPointMapper
{
    public readonly SyncRefList<Slot> BoneChain;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> NormalizedStart;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> NormalizedEnd;

    protected abstract void MapPoints(HapticManager manager, float totalLength, Span<float> boneLengths);

    protected bool ParameterizationChanged => NormalizedStart.WasChanged || NormalizedEnd.WasChanged;

    protected override void OnAwake()
    {
        base.OnAwake();
        NormalizedStart.Value = 0;
        NormalizedEnd.Value = 1;
    }

    protected override void MapPoints(HapticManager manager)
    {
        BoneChain.RemoveAll((SyncRef<Slot> s) => s.Target == null);

        if (BoneChain.Count < 2)
        {
            return;
        }

        // The 64-bone cap bounds the stack allocation below to 63 lengths.
        if (BoneChain.Count > 64)
        {
            return;
        }

        Span<float> lengths = stackalloc float[BoneChain.Count - 1];

        float totalLength = 0;

        for (int i = 0; i < BoneChain.Count - 1; i++)
        {
            float3 start = this.Slot.GlobalPointToLocal(BoneChain[i].GlobalPosition);
            float3 end = this.Slot.GlobalPointToLocal(BoneChain[i + 1].GlobalPosition);
            lengths[i] = MathX.Distance(in start, in end);
            totalLength += lengths[i];
        }

        MapPoints(manager, totalLength, lengths);

        NormalizedStart.WasChanged = false;
        NormalizedEnd.WasChanged = false;
    }

    protected int FindBoneIndex(float normalizedPosition, float totalLength, Span<float> boneLengths, out float lerp)
    {
        int boneIndex = 0;

        // Example: lengths [0.3, 0.2], window 0..1 and normalized 0.8 give position 0.4; it passes
        // bone 0 with 0.1 left, so the result is index 1 with lerp 0.5.
        float position = MathX.Lerp(NormalizedStart, NormalizedEnd, normalizedPosition) * totalLength;

        while (boneIndex < boneLengths.Length && position > boneLengths[boneIndex])
        {
            position -= boneLengths[boneIndex];
            boneIndex++;
        }

        // A position past the end of the chain clamps to the last bone with lerp 1.
        if (boneIndex == boneLengths.Length)
        {
            lerp = 1;
            return boneIndex - 1;
        }

        lerp = position / boneLengths[boneIndex];
        return boneIndex;
    }
}
