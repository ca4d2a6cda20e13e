/*
 * Base for components that compute a haptic intensity for a sampler. When a filter starts or is
 * destroyed, each HapticVolume on the same slot is told to mark its filters dirty.
 */
namespace FenrefenEngine;

[Category("Input/Haptics/Filters")]
public abstract class HapticFilter : Component
{
    public abstract float ComputeIntensity(HapticSampler sampler);

    protected override void OnStart()
    {
        base.OnStart();
        base.Slot.ForeachComponent<HapticVolume>((HapticVolume v) =>
        {
            v.MarkFiltersDirty();
        }, false, false);
    }

    protected override void OnDestroy()
    {
        base.Slot.ForeachComponent<HapticVolume>((HapticVolume v) =>
        {
            v.MarkFiltersDirty();
        }, false, false);

        base.OnDestroy();
    }
}
