/*
 * While primary is held, aims a directional light in the world opposite to the tool's pointing
 * direction. Its intensity fades, and it is disabled, as the tool's direction drops toward and
 * below the horizon.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
public class SunMover : Tool
{
    private Light target;

    public override bool UsesLaser => true;

    public override void OnPrimaryPress()
    {
        // The light is found once per press; with no directional light, holding does nothing.
        target = World.RootSlot.GetComponentInChildren((Light l) => l.LightType.Value == LightType.Directional);
    }

    public override void OnPrimaryHold()
    {
        if (target != null)
        {
            Slot slot = target.Slot;
            // Slot here is the tool's own slot, so the light faces down when the tool points up.
            float3 forward = Slot.Forward;
            slot.Forward = -forward;
            Sync<float> intensity = target.Intensity;
            forward = Slot.Forward;
            float3 up = float3.Up;
            // Intensity ramps from 0 to full over the first 0.1 of the upward dot product, so a
            // dot of 0.05 gives 0.5; it clamps at 1 above that and at 0 below the horizon.
            intensity.Value = MathX.Clamp01(MathX.Dot(in forward, in up) * 10f);
            Light light = target;
            forward = Slot.Forward;
            up = float3.Up;
            // The light is enabled only while the tool points above the horizon (dot > 0).
            light.Enabled = MathX.Dot(in forward, in up) > 0f;
        }
    }

    public static SunMover __New()
    {
        return new SunMover();
    }
}
