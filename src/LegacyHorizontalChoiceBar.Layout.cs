using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class LegacyHorizontalChoiceBar
{
    /// <summary>
    /// Splits Width into equal segments, Spacing apart and centered on the slot. The inner ends are
    /// slanted by Slant, the two outer ends stay straight; Symmetrical mirrors the slant on the right
    /// half. Runs one update after the change, so items added in the same update are laid out too.
    /// </summary>
    private IEnumerator<Context> UpdateLayout()
    {
        yield return Context.WaitForNextUpdate();
        if (IsRemoved || _root.Target == null)
        {
            yield break;
        }
        _rootScale.Target.Value = float3.One;
        int count = _items.Count;
        float segment = (Width.Value - Spacing.Value * (count - 1)) / count;
        float3 textPosition = new float3(0f, 0f, Thickness.Value * -0.5f - 0.0005f);
        for (int i = 0; i < count; i++)
        {
            Item item = _items[i];
            float x = Width.Value * -0.5f + segment * 0.5f + i * (segment + Spacing.Value);
            float slant = Symmetrical.Value && x > 0f ? -Slant.Value : Slant.Value;
            item._position.Target.Value = new float3(x, 0f, 0f);
            BevelStripeMesh mesh = item._mesh.Target;
            mesh.Width = segment;
            mesh.Height = Height.Value;
            mesh.Thickness = Thickness.Value;
            mesh.SlantLeft = i == 0 ? 0f : slant;
            mesh.SlantRight = i == count - 1 ? 0f : slant;
            item._textPosition.Target.Value = textPosition;
            item._textBounds.Target.Value = new float2(mesh.UsefulWidth, mesh.UsefulHeight);
            item._colliderSize.Target.Value = new float3(segment, Height.Value, Thickness.Value);
            item._colliderOffset.Target.Value = float3.Zero;
            // A highlighted segment is lightened by a quarter of white over its own color.
            colorX color = item.Highlight.Value ? colorX.AlphaBlend(colorX.White.SetA(0.25f), item.OverrideColor.Value) : item.OverrideColor.Value;
            Style.UpdateMaterial(item._material.Target, item._slot.Target, color, isEnabled: true, flat: true);
        }
    }
}
