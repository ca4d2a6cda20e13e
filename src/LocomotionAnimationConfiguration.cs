/*
 * Holds locomotion animation settings, a global parameter set plus a list of per-gait sets, seeded
 * from a shared default simulator when the component is attached. A change to the global set, or
 * to any gait added after OnAwake, marks the component change-dirty. When data saved under a type
 * version older than Version is loaded, every stored value is overwritten with the defaults.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class LocomotionAnimationConfiguration : LocomotionAnimationParametersBase
{
    public override int Version => 2;

    public readonly LocomotionAnimationGlobalParameters GlobalParameters;

    public readonly SyncList<LocomotionAnimationGaitParameters> Gaits;

    /// <summary>
    /// One instance shared by all configurations, used only as a source of default values.
    /// </summary>
    private static LocomotionSimulator DefaultSimulator = new LocomotionSimulator();

    protected override void OnAwake()
    {
        base.OnAwake();
        GlobalParameters.Changed += GlobalParameters_Changed;
        Gaits.ElementsAdded += Gaits_ElementsAdded;
    }

    private void Gaits_ElementsAdded(SyncElementList<LocomotionAnimationGaitParameters> list, int startIndex, int count)
    {
        for (int i = startIndex; i < startIndex + count; i++)
        {
            list[i].Changed += LocomotionAnimationConfiguration_Changed;
        }
    }

    private void LocomotionAnimationConfiguration_Changed(IChangeable obj)
    {
        MarkChangeDirty();
    }

    private void GlobalParameters_Changed(IChangeable obj)
    {
        MarkChangeDirty();
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        GlobalParameters.AssignFrom(DefaultSimulator);
        foreach (LocomotionGaitParameters gaitParameter in DefaultSimulator.GaitParameters)
        {
            Gaits.Add().AssignFrom(gaitParameter);
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        if (control.GetTypeVersion(GetType()) < Version)
        {
            GlobalParameters.AssignFrom(DefaultSimulator);
            for (int i = 0; i < Gaits.Count; i++)
            {
                // Clamps to the last default gait: with five saved gaits and three defaults, gaits
                // 3 and 4 both copy default 2.
                LocomotionGaitParameters source = DefaultSimulator.GaitParameters[Math.Min(i, DefaultSimulator.GaitParameters.Count - 1)];
                Gaits[i].AssignFrom(source);
            }
        }
    }
}
