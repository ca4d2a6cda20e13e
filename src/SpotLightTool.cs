/*
 * Handheld spotlight: secondary press switches the light slot and the emissive glow of the tool's
 * material together, while the primary trigger dims the light on every update.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.SpotLightTip", null)]
public class SpotLightTool : Tool
{
    protected readonly SyncRef<PBS_Metallic> Material;

    protected readonly SyncRef<Light> Light;

    private void FlipLight(bool state)
    {
        // On gives a pale yellow emission; off gives black.
        Material.Target.EmissiveColor.Value = (state ? new colorX(1f, 1f, 0.5f, 1f, ColorProfile.sRGB) : colorX.Black);
        Light.Target.Slot.ActiveSelf = state;
    }

    public override void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
    {
        // Intensity falls linearly with trigger strength: 0 gives 2, 0.5 gives 1, and fully
        // pressed gives 0.
        Light.Target.Intensity.Value = 2f - primaryStrength * 2f;
    }

    public override void OnSecondaryPress()
    {
        // Toggles based on whether the light slot is actually active in the hierarchy.
        FlipLight(!Light.Target.Slot.IsActive);
    }

    public static SpotLightTool __New()
    {
        return new SpotLightTool();
    }
}
