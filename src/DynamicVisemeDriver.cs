/*
 * Drives float fields from viseme strengths by mixing a voice analyzer's output with
 * mouth-tracking data. On each update it reads the analyzer's silence and uses it to weaken the
 * mouth-tracking contribution while voice is present. For each driver with a valid link, it sums
 * each source's viseme value times that source's influence, then scales the sum by a strength
 * factor. When it loads data older than type version 1, it may attach an assigner that fills the
 * mouth-tracking reference.
 */
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class DynamicVisemeDriver : Component
{
    // One viseme and its weight inside a driver's sum; influence starts at 1 on awake.
    public class VisemeSource : SyncObject
    {
        public readonly Sync<Viseme> Viseme;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> Influence;

        protected override void OnAwake()
        {
            Influence.Value = 1f;
        }
    }

    // One driven float and the sources summed into it.
    public class TargetDriver : SyncObject
    {
        public readonly FieldDrive<float> Target;

        public readonly SyncList<VisemeSource> Sources;
    }

    public readonly SyncRef<VisemeAnalyzer> Source;

    public readonly SyncRef<IMouthTrackingSourceComponent> MouthTrackingSource;

    [Range(0.1f, 2f, "0.00")]
    public readonly Sync<float> StrengthMultiplier;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> VoiceMouthSupressWeight;

    public readonly SyncList<TargetDriver> Drivers;

    public override int Version => 1;

    protected override void OnAwake()
    {
        base.OnAwake();
        VoiceMouthSupressWeight.Value = 0.9f;
        StrengthMultiplier.Value = 1f;
    }

    protected override void OnCommonUpdate()
    {
        VisemeAnalyzer target = Source.Target;
        IMouthTrackingSourceComponent mouthTracking = MouthTrackingSource.Target;
        float silence = 1f;
        if (target != null)
        {
            silence = target.Silence.Value;
        }
        // When there is no analyzer, silence stays 1 and tracking counts fully. For example,
        // silence 0.2 and suppress weight 0.9 give 1 - 0.8 * 0.9 = 0.28.
        float trackingWeight = 1f - (1f - silence) * VoiceMouthSupressWeight;
        float strength = StrengthMultiplier.Value;
        if (base.Engine.IsAprilFools)
        {
            // Applies only when the engine reports April Fools, and falls back to 1 when the
            // setting is absent.
            strength *= Settings.GetActiveSetting<MysterySettings>()?.Expressiveness.Value ?? 1f;
        }
        foreach (TargetDriver driver in Drivers)
        {
            if (!driver.Target.IsLinkValid)
            {
                continue;
            }
            float drivenValue = 0f;
            foreach (VisemeSource source in driver.Sources)
            {
                Viseme viseme = source.Viseme.Value;
                // Uses 0 when there is no analyzer or it gives no entry for this viseme.
                float visemeValue = target?[viseme]?.Value ?? 0f;
                if (mouthTracking != null)
                {
                    visemeValue += mouthTracking.GetViseme(source.Viseme.Value) * trackingWeight;
                    // The clamp to 1 runs only when tracking is added. The sum across sources and
                    // the strength factor are not clamped, so two fully open sources at influence
                    // 1 with strength 2 give 4.
                    if (visemeValue > 1f)
                    {
                        visemeValue = 1f;
                    }
                }
                drivenValue += source.Influence.Value * visemeValue;
            }
            driver.Target.Target.Value = drivenValue * strength;
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Migration step for data saved before version 1.
        if (control.GetTypeVersion(GetType()) < 1)
        {
            RunSynchronously(delegate
            {
                Slot slot = Slot.GetComponentInParents<AvatarRoot>()?.Slot;
                if (slot == null)
                {
                    slot = Slot.GetComponentInParents<AvatarGroup>()?.Slot;
                }
                Slot avatarRoot = slot;
                // Needs an avatar root or group above this slot with no raw mouth data below it.
                // The assigner is attached to this slot and pointed at MouthTrackingSource.
                if (avatarRoot != null && avatarRoot.GetComponentInChildren<AvatarRawMouthData>() == null)
                {
                    Slot.AttachComponent<AvatarMouthDataSourceAssigner>().TargetReference.Target = MouthTrackingSource;
                }
            });
        }
    }
}
