using Elements.Core;

namespace FenrefenEngine
{
    public partial class LegacySegmentCircleMenuController
    {
        /// <summary>
        /// Lays out one item: its mesh segment (for ring items the item's angles and radii are
        /// offsets from the ring slot the mesh gives it; independent segments take them as they
        /// are), the icon and label at the segment's middle and the collider over it. A
        /// highlighted item eases outward by HighlightRadiusOffset; a disabled one takes the
        /// disabled colours.
        /// </summary>
        private void UpdateItem(Item item, int index, bool inCircle)
        {
            LegacyCircleSegmentMesh mesh = logoMenuMesh.Target;
            LegacyCircleSegmentMesh.MenuSegment segment = inCircle ? mesh.CircleItemOverrides[index] : mesh.IndependentSegments[index];
            float highlightTarget = item.Highlight.Value ? HighlightRadiusOffset.Value : 0f;
            item.HighlightRadiusOffset = MathX.Lerp(item.HighlightRadiusOffset, highlightTarget, Time.Delta * HIGHLIGHT_SPEED);
            bool enabled = item.Enabled.Value;
            segment.OverrideColor.Value = true;
            segment.FillColor.Value = enabled ? item.FillColor.Value : DisabledFillColor.Value;
            segment.OutlineColor.Value = enabled ? item.OutlineColor.Value : DisabledOutlineColor.Value;
            segment.AngleStart.Value = item.AngleStart.Value;
            segment.ArcLength.Value = item.ArcLength.Value;
            segment.RadiusStart.Value = item.RadiusStart.Value + item.HighlightRadiusOffset;
            segment.Thickness.Value = item.Thickness.Value;

            float3 center;
            float angle;
            float width;
            float height;
            float show;
            if (inCircle)
            {
                // The mesh computed the ring slot's middle and how far it is shown on its last
                // update.
                center = mesh.GetItemPosition(index);
                angle = MathX.Atan2(center.y, center.x) * MathX.Rad2Deg;
                show = mesh.GetItemShowLerp(index);
                width = mesh.MenuSegmentArcLength * show;
                height = mesh.CalculatedMenuSegmentThickness;
            }
            else
            {
                // The segment's middle, with the angle negated as the mesh does for its centres.
                angle = -item.AngleMiddle;
                center = CircleSegmentShaderMesh.Generator.ComputePoint(angle, item.RadiusMiddle + item.HighlightRadiusOffset);
                width = item.MiddleArcCircumference;
                height = item.Thickness.Value;
                show = item.ArcLength.Value > 0f ? 1f : 0f;
            }

            // Rotated so the item's up points away from the menu's centre.
            floatQ outward = floatQ.AxisAngle(float3.Forward, angle - 90f);
            float size = MathX.Max(0f, MathX.Min(width, height));
            if (item.IconPosition.IsLinkValid)
            {
                item.IconPosition.Target.Value = center;
                item.IconScale.Target.Value = float3.One * size;
                item.IconRotation.Target.Value = item.RotateIcon.Value ? outward : floatQ.Identity;
            }
            if (item.ColliderPosition.IsLinkValid)
            {
                item.ColliderPosition.Target.Value = center;
                item.ColliderRotation.Target.Value = outward;
                item.ColliderScale.Target.Value = new float3(MathX.Max(0f, width), MathX.Max(0f, height), 1f);
            }
            if (item.LabelPosition.IsLinkValid)
            {
                // The label sits under the icon and fades with the item.
                item.LabelPosition.Target.Value = center - new float3(0f, size * 0.5f, 0f);
                item.LabelScale.Target.Value = float3.One * (size * 0.05f);
            }
            if (item.LabelColorDrive.IsLinkValid)
            {
                item.LabelColorDrive.Target.Value = item.LabelColor.Value.MulA(show);
            }
        }
    }
}
