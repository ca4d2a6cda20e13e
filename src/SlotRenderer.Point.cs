using Elements.Core;

namespace FenrefenEngine;

public static partial class SlotRenderer
{
    /// <summary>
    /// Places a camera on the side of the slot's global bounds that faces the source position, at
    /// the distance where the bounding sphere fits the narrower of the two fields of view, looking
    /// at the center. The near clip is the distance to the sphere's front, the far clip its depth.
    /// </summary>
    public static void GetRenderPoint(this Slot slot, out float3 globalPosition, out floatQ globalRotation,
        out float nearClip, out float farClip, int2 size, float3 sourcePosition, float fov = 60f)
    {
        BoundingBox bounds = slot.ComputeBoundingBox();
        // A slot with nothing bounded is framed as a small sphere around its own position.
        if (!bounds.IsValid) bounds = BoundingBox.CenterRadius(slot.GlobalPosition, 0.05f);
        float3 center = bounds.Center;
        float radius = MathX.Max(bounds.Extents.Magnitude, 0.001f);
        float3 direction = sourcePosition - center;
        if (direction.SqrMagnitude < 1E-08f) direction = float3.Backward;
        direction = direction.Normalized;
        // fov is vertical; a narrow image (x < y) has the smaller horizontal half angle.
        float halfVertical = fov * 0.5f * MathX.Deg2Rad;
        float halfHorizontal = MathX.Atan(MathX.Tan(halfVertical) * size.x / MathX.Max(size.y, 1));
        float distance = radius / MathX.Sin(MathX.Min(halfVertical, halfHorizontal));
        globalPosition = center + direction * distance;
        globalRotation = floatQ.LookRotation(-direction);
        nearClip = MathX.Max(distance - radius, 0.001f);
        farClip = radius * 2f;
    }
}
