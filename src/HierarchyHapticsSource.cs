/*
 * Every Interval seconds of world time, vibrates TargetHierarchy, or this component's own slot
 * when that is unset, at RelativeIntensity.
 */
namespace FenrefenEngine;

[Category(new string[] { "Input/Haptics" })]
public class HierarchyHapticsSource : Component
{
    public readonly SyncRef<Slot> TargetHierarchy;

    public readonly Sync<float> Interval;

    public readonly Sync<float> RelativeIntensity;

    private double _lastTrigger;

    protected override void OnCommonUpdate()
    {
        var target = TargetHierarchy.Target ?? Slot;

        // An Interval of zero or less fires on every update.
        if (Time.WorldTime - _lastTrigger >= Interval.Value)
        {
            _lastTrigger = Time.WorldTime;
            HapticHelper.TryVibrateRelative(target, RelativeIntensity);
        }
    }
}
