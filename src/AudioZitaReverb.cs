/*
 * Wraps a Zita reverb filter as a component whose reverb settings are synced float fields, and the
 * explicit interface members forward to those fields. On awake it applies the generic preset and
 * then creates the filter. Each effect update copies the fields into a parameter struct, validates
 * it, and passes it to the filter together with the change batch. The inspector adds one button
 * per public method whose name starts with "Preset". The static setup methods and legacy loading
 * attach a child slot with a blend wrapper and a sphere spatial variable, so the reverb is
 * weighted by position.
 */
using Awwdio;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;
using System;
using System.Linq;
using System.Reflection;

namespace FenrefenEngine;

[Category(new string[] { "Audio" })]
[OldTypeName("FenrefenEngine.AudioReverbZone", null)]
public class AudioZitaReverb : AudioDSP_Effect, SharpPipe.IZitaFilter, ICustomInspector, IWorker, IWorldElement
{
    // Each Range attribute gives the inspector a minimum, a maximum and a display format.
    // UpdateEffect still passes the values through EnsureValidParameters before the filter sees
    // them.
    [Range(0f, 900f, "0.00")]
    public readonly Sync<float> InDelay;

    [Range(20f, 20000f, "0.00")]
    public readonly Sync<float> Crossover;

    [Range(0.05f, 40f, "0.00")]
    public readonly Sync<float> RT60Low;

    [Range(0.05f, 40f, "0.00")]
    public readonly Sync<float> RT60Mid;

    [Range(20f, 20000f, "0.00")]
    public readonly Sync<float> HighFrequencyDamping;

    [Range(20f, 20000f, "0.00")]
    public readonly Sync<float> EQ1Frequency;

    [Range(-90f, 45f, "0.00")]
    public readonly Sync<float> EQ1Level;

    [Range(20f, 20000f, "0.00")]
    public readonly Sync<float> EQ2Frequency;

    [Range(-90f, 45f, "0.00")]
    public readonly Sync<float> EQ2Level;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Mix;

    [Range(-90f, 45f, "0.00")]
    public readonly Sync<float> Level;

    // This is null until OnAwake creates it, and the Filter override hands it to the base effect
    // class.
    private Awwdio.ZitaReverbFilter? _filter;

    internal override Awwdio.IAudioDSP_Filter? Filter => _filter;
    // These forwards let any code that takes the interface read and write the same synced values
    // as the public fields.
    float SharpPipe.IZitaFilter.InDelay { get => InDelay.Value; set => InDelay.Value = value; }
    float SharpPipe.IZitaFilter.Crossover { get => Crossover.Value; set => Crossover.Value = value; }
    float SharpPipe.IZitaFilter.RT60Low { get => RT60Low.Value; set => RT60Low.Value = value; }
    float SharpPipe.IZitaFilter.RT60Mid { get => RT60Mid.Value; set => RT60Mid.Value = value; }
    float SharpPipe.IZitaFilter.HighFrequencyDamping { get => HighFrequencyDamping.Value; set => HighFrequencyDamping.Value = value; }
    float SharpPipe.IZitaFilter.EQ1Frequency { get => EQ1Frequency.Value; set => EQ1Frequency.Value = value; }
    float SharpPipe.IZitaFilter.EQ1Level { get => EQ1Level.Value; set => EQ1Level.Value = value; }
    float SharpPipe.IZitaFilter.EQ2Frequency { get => EQ2Frequency.Value; set => EQ2Frequency.Value = value; }
    float SharpPipe.IZitaFilter.EQ2Level { get => EQ2Level.Value; set => EQ2Level.Value = value; }
    float SharpPipe.IZitaFilter.Mix { get => Mix.Value; set => Mix.Value = value; }
    float SharpPipe.IZitaFilter.Level { get => Level.Value; set => Level.Value = value; }

    protected override void OnAwake()
    {
        base.OnAwake();
        // The preset runs before the filter exists, so a new component starts with the generic
        // preset's field values.
        PresetGeneric();
        _filter = new ZitaReverbFilter(Audio.Simulator);
    }

    protected override void UpdateEffect(Awwdio.ChangesBatch? batch)
    {
        // Parameters are built fresh from a default struct on every update. Only the validated
        // copy reaches the filter, and the synced fields are not rewritten here.
        SharpPipe.ZitaParameters result = default;
        result = SharpPipe.ZitaHelpers.FromOther(result, this);
        result = SharpPipe.ZitaHelpers.EnsureValidParameters(result);

        // The null-forgiving operator relies on OnAwake having already assigned the filter.
        _filter!.Update(batch, result);
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Text("Presets:");
        // GetMethods returns public methods, including inherited ones. The button label is the
        // method name with "Preset" removed, so PresetStoneCorridor shows as "StoneCorridor".
        foreach (MethodInfo item in from m in GetType().GetMethods()
                                    where m.Name.StartsWith("Preset")
                                    select m)
        {
            // The method is bound by name to this instance as a parameterless Action. The button
            // stores that delegate and passes it to SetPreset when pressed.
            ui.Button(item.Name.Replace("Preset", "")).SetupDelegateAction(SetPreset, (Action)Delegate.CreateDelegate(typeof(Action), this, item.Name));
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void SetPreset(IButton button, ButtonEventData eventData, Action method)
    {
        // Runs whichever preset method the pressed button was built with.
        method();
    }

    // Each preset method only forwards this component to the matching ZitaReverbHelper routine.
    // The SyncMethod attribute marks it as usable as an Action, and the name prefix makes it
    // appear in the inspector.
    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetOff()
    {
        ZitaReverbHelper.PresetOff(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetGeneric()
    {
        ZitaReverbHelper.PresetGeneric(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetPaddedCell()
    {
        ZitaReverbHelper.PresetPaddedCell(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetRoom()
    {
        ZitaReverbHelper.PresetRoom(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetBathroom()
    {
        ZitaReverbHelper.PresetBathroom(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetLivingroom()
    {
        ZitaReverbHelper.PresetLivingroom(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetStoneroom()
    {
        ZitaReverbHelper.PresetStoneroom(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetAuditorium()
    {
        ZitaReverbHelper.PresetAuditorium(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetConcerthall()
    {
        ZitaReverbHelper.PresetConcerthall(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetCave()
    {
        ZitaReverbHelper.PresetCave(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetArena()
    {
        ZitaReverbHelper.PresetArena(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetHangar()
    {
        ZitaReverbHelper.PresetHangar(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetCarpetedHallway()
    {
        ZitaReverbHelper.PresetCarpetedHallway(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetHallway()
    {
        ZitaReverbHelper.PresetHallway(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetStoneCorridor()
    {
        ZitaReverbHelper.PresetStoneCorridor(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetAlley()
    {
        ZitaReverbHelper.PresetAlley(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetForest()
    {
        ZitaReverbHelper.PresetForest(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetCity()
    {
        ZitaReverbHelper.PresetCity(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetMountains()
    {
        ZitaReverbHelper.PresetMountains(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetQuarry()
    {
        ZitaReverbHelper.PresetQuarry(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetPlain()
    {
        ZitaReverbHelper.PresetPlain(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetParkingLot()
    {
        ZitaReverbHelper.PresetParkingLot(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetSewerPipe()
    {
        ZitaReverbHelper.PresetSewerPipe(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetUnderwater()
    {
        ZitaReverbHelper.PresetUnderwater(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetDrugged()
    {
        ZitaReverbHelper.PresetDrugged(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetDizzy()
    {
        ZitaReverbHelper.PresetDizzy(this);
    }

    [SyncMethod(typeof(Action), new string[] { })]
    public void PresetPsychotic()
    {
        ZitaReverbHelper.PresetPsychotic(this);
    }

    // Sets the zone radius to the outer distance and the blend width to the gap between the two
    // distances. For example, minDistance 2 and maxDistance 10 give Radius 10 and BlendDistance 8.
    public static AudioZitaReverb SetupReverb(Slot slot, float minDistance, float maxDistance, out SphereConstantReferenceSpatialVariable<AudioDSP_Effect> variable)
    {
        AudioZitaReverb component = slot.AttachComponent<AudioZitaReverb>();
        variable = SetupReverbZone(component);
        variable.Radius.Value = maxDistance;
        variable.BlendDistance.Value = maxDistance - minDistance;
        return component;
    }

    // Puts a blend wrapper on a new "ReverbEffect" child slot, nesting the reverb inside it. A
    // blend driver feeds the wrapper's weight, and a sphere spatial variable on the reverb's own
    // slot publishes the wrapper under a fixed variable name.
    public static SphereConstantReferenceSpatialVariable<AudioDSP_Effect> SetupReverbZone(AudioZitaReverb reverb)
    {
        Slot slot = reverb.Slot;
        Slot effectSlot = slot.AddSlot("ReverbEffect");
        AudioFilterBlendWrapper audioFilterBlendWrapper = effectSlot.AttachComponent<AudioFilterBlendWrapper>();
        audioFilterBlendWrapper.NestedFilter.Target = reverb;
        effectSlot.AttachComponent<SpatialVariableBlendDriver>().BlendWeight.Target = audioFilterBlendWrapper.BlendWeight;
        SphereConstantReferenceSpatialVariable<AudioDSP_Effect> sphereConstantReferenceSpatialVariable = slot.AttachComponent<SphereConstantReferenceSpatialVariable<AudioDSP_Effect>>();
        sphereConstantReferenceSpatialVariable.VariableName.Value = "Resonite.Audio.Filters";
        sphereConstantReferenceSpatialVariable.Reference.Target = audioFilterBlendWrapper;
        // Absolute mode matches the distance-valued BlendDistance that SetupReverb and the range
        // mapper write.
        sphereConstantReferenceSpatialVariable.BlendDistanceMode.Value = SpatialVariableBlendDistanceMode.Absolute;
        return sphereConstantReferenceSpatialVariable;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Data saved without the "Awwdio" feature flag gets the zone built here. A range mapper
        // then drives the zone's radius and blend. The legacy reverb settings are upgraded, and
        // the old MinDistance and MaxDistance entries are loaded into the mapper.
        if (!control.GetFeatureFlag("Awwdio").HasValue)
        {
            SphereConstantReferenceSpatialVariable<AudioDSP_Effect> sphereConstantReferenceSpatialVariable = SetupReverbZone(this);
            LegacyRangeMapper legacyRangeMapper = Slot.AttachComponent<LegacyRangeMapper>();
            legacyRangeMapper.Radius.Target = sphereConstantReferenceSpatialVariable.Radius;
            legacyRangeMapper.BlendDistance.Target = sphereConstantReferenceSpatialVariable.BlendDistance;
            LegacyReverbHelper.UpgradeReverb(this, node, control);
            // The cast expects this component's saved node to be a dictionary holding the two
            // distance keys.
            DataTreeDictionary dataTreeDictionary = (DataTreeDictionary)node;
            legacyRangeMapper.MinDistance.Load(dataTreeDictionary["MinDistance"], control);
            legacyRangeMapper.MaxDistance.Load(dataTreeDictionary["MaxDistance"], control);
        }
    }

    // Rewrites the driven radius and blend distance on every common update. It divides the stored
    // distances by the slot's average global scale, so a distance saved in world units becomes a
    // local one.
    [Category(new string[] { "Hidden" })]
    public class LegacyRangeMapper : Component
    {
        public readonly Sync<float> MinDistance;

        public readonly Sync<float> MaxDistance;

        public readonly FieldDrive<float> Radius;

        public readonly FieldDrive<float> BlendDistance;

        protected override void OnCommonUpdate()
        {
            float3 globalScale = Slot.GlobalScale;
            // For example, a global scale of 2 on every axis gives 0.5, so MinDistance 2 and
            // MaxDistance 10 become 1 and 5. The radius is then 5 and the blend 4.
            float inverseScale = 1f / MathX.AvgComponent(ref globalScale);
            float minDistance = MinDistance.Value * inverseScale;
            float maxDistance = MaxDistance.Value * inverseScale;
            // Each target is written only while its drive link is valid, so clearing a drive
            // leaves that field alone.
            if (Radius.IsLinkValid)
            {
                Radius.Target.Value = maxDistance;
            }
            if (BlendDistance.IsLinkValid)
            {
                BlendDistance.Target.Value = maxDistance - minDistance;
            }
        }
    }
}
