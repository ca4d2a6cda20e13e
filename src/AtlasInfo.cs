/*
 * Describes a texture atlas laid out as a grid of frames and maps a frame index to its UV
 * rectangle. AnimateTarget attaches a UVAtlasAnimator and a TimeIntDriver to the target's slot, so
 * the UV offset and scale fields step through those frames over time.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Rendering")]
[PreserveWithAssets]
public class AtlasInfo : Component
{
    public readonly Sync<int2> GridSize;

    public readonly Sync<int> GridFrames;

    public int Frames
    {
        get
        {
            // A GridFrames of zero means every grid cell is a frame, so a 4x2 grid gives 8 frames.
            if (GridFrames.Value == 0)
            {
                return GridSize.Value.x * GridSize.Value.y;
            }

            return GridFrames.Value;
        }
    }

    public BoundingBox2D GetFrame(int index)
    {
        // Wraps the index into the frame count: with 8 frames, index 10 picks frame 2.
        index %= Frames;
        int2 value = GridSize.Value;
        return MathX.AtlasElementUV(in value, index);
    }

    protected override void OnAttach()
    {
        GridSize.Value = int2.One;
    }

    public void AnimateTarget(IField<float2> uvOffset, IField<float2> uvScale, float framerate)
    {
        Slot slot = uvOffset.FindNearestParent<Slot>();
        UVAtlasAnimator animator = slot.AttachComponent<UVAtlasAnimator>();
        animator.AtlasInfo.Target = this;
        animator.ScaleField.Target = uvScale;
        animator.OffsetField.Target = uvOffset;
        TimeIntDriver timeIntDriver = slot.AttachComponent<TimeIntDriver>();
        timeIntDriver.Target.Target = animator.Frame;
        timeIntDriver.Scale.Value = framerate;
    }

    public void AnimateTarget(UnlitMaterial material, float framerate)
    {
        AnimateTarget(material.TextureOffset, material.TextureScale, framerate);
    }

    public void AnimateTarget(PBS_Material material, float framerate)
    {
        AnimateTarget(material.TextureOffset, material.TextureScale, framerate);
    }
}
