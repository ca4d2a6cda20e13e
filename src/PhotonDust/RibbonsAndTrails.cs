/*
 * Defines the engine-side components for ribbon and trail particle features. Each one holds synced
 * settings and copies them onto a matching native PhotonDust module. Every class follows the same
 * two-step pattern: OnAwake calls the base awake and then seeds default values, and
 * UpdateParameters gets a binding manager and writes the current settings onto its NativeModule.
 * Initializers come in constant and range forms, and constant colors are converted to the sRGB
 * profile before being handed over. The trails module creates its own binding manager subclass,
 * which remembers the last resolved space between updates so existing trails can be cleared when
 * that space changes.
 */
using Elements.Core;
using Renderite.Shared;
using System;

namespace FenrefenEngine.PhotonDust;


/// <summary>
/// Range initializer for ribbon follower width. It hands the native module a minimum and maximum
/// width, which default to 0.1 and 1.
/// </summary>
public class RibbonFollowerWidthRangeInitializer : RangeValueInitializer<global::PhotonDust.RibbonFollowerWidthRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // Defaults are written only after base.OnAwake has run, so they are the last values
        // assigned during awake.
        MinValue.Value = 0.1f;
        MaxValue.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonFollowerWidthRangeInitializer> manager)
    {
        // Each Sync<float> converts implicitly to its current value, so this copies a snapshot of
        // the setting on every call rather than keeping any link to the field.
        manager.NativeModule.MinWidth = MinValue;
        manager.NativeModule.MaxWidth = MaxValue;
    }
}

public class RibbonFollowerColorConstantInitializer : ConstantValueInitializer<global::PhotonDust.RibbonFollowerColorConstantInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonFollowerColorConstantInitializer> manager)
    {
        // The stored color is converted to the sRGB profile before assignment, so the native
        // module gets one fixed profile whatever profile the synced value uses.
        manager.NativeModule.Color = Value.Value.ToProfile(ColorProfile.sRGB);
    }
}

public class RibbonFollowerColorRangeInitializer : RangeValueInitializer<global::PhotonDust.RibbonFollowerColorRangeInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = colorX.Black;
        MaxValue.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonFollowerColorRangeInitializer> manager)
    {
        // Range colors are copied from Value directly, without the ToProfile conversion used by
        // the constant color initializers.
        manager.NativeModule.MinColor = MinValue.Value;
        manager.NativeModule.MaxColor = MaxValue.Value;
    }
}

public class RibbonWidthConstantInitializer : ConstantValueInitializer<global::PhotonDust.RibbonWidthConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonWidthConstantInitializer> manager)
    {
        // A single width value is copied, with a default of 1 set in OnAwake.
        manager.NativeModule.Width = Value;
    }
}

public class RibbonWidthRangeInitializer : RangeValueInitializer<global::PhotonDust.RibbonWidthRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 0.1f;
        MaxValue.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonWidthRangeInitializer> manager)
    {
        manager.NativeModule.MinWidth = MinValue;
        manager.NativeModule.MaxWidth = MaxValue;
    }
}

public class RibbonColorConstantInitializer : ConstantValueInitializer<global::PhotonDust.RibbonColorConstantInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonColorConstantInitializer> manager)
    {
        manager.NativeModule.Color = Value.Value.ToProfile(ColorProfile.sRGB);
    }
}

public class RibbonColorRangeInitializer : RangeValueInitializer<global::PhotonDust.RibbonColorRangeInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = colorX.Black;
        MaxValue.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RibbonColorRangeInitializer> manager)
    {
        manager.NativeModule.MinColor = MinValue.Value;
        manager.NativeModule.MaxColor = MaxValue.Value;
    }
}

/// <summary>
/// Renderer module that turns particles into ribbons. It copies point ratio, distribution, point
/// limit, interweaving and inheritance settings to the native ribbons module on each update.
/// </summary>
public class ParticleRibbonsModule : TrailRendererModule<global::PhotonDust.ParticleRibbonsModule>
{
    /// <summary>
    /// The inspector range limits edits to 0 to 1 and shows two decimals. UpdateParameters itself
    /// passes the value on without clamping.
    /// </summary>
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> RibbonPointRatio;

    public readonly Sync<global::PhotonDust.ParticleFollowerDistribution> Distribution;

    public readonly Sync<int> MaxRibbonPoints;

    public readonly Sync<int> InterweavedRibbonCount;

    public readonly Sync<bool> UseParticleColor;

    public readonly Sync<bool> UseParticleSize;

    public readonly Sync<bool> ShuffleInterweavedRibbons;

    public readonly Sync<global::PhotonDust.UniformSizeMode> SizeInheritanceMode;

    protected override void OnAwake()
    {
        base.OnAwake();
        RibbonPointRatio.Value = 1f;
        Distribution.Value = (global::PhotonDust.ParticleFollowerDistribution)0;
        // Default cap of 65536 ribbon points. The value is passed to the native module as
        // MaxFollowers.
        MaxRibbonPoints.Value = 65536;
        InterweavedRibbonCount.Value = 1;
        UseParticleColor.Value = true;
        UseParticleSize.Value = true;
        ShuffleInterweavedRibbons.Value = false;
        // The size inheritance mode defaults to the enum member with numeric value 15, set through
        // an explicit cast.
        SizeInheritanceMode.Value = (global::PhotonDust.UniformSizeMode)15;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleRibbonsModule> manager)
    {
        // The native module is read once into a local, and every setting below is written onto
        // that instance.
        global::PhotonDust.ParticleRibbonsModule nativeModule = manager.NativeModule;
        nativeModule!.MaxFollowers = MaxRibbonPoints;
        nativeModule.Ratio = RibbonPointRatio;
        // The synced enum is cast explicitly to the native enum type before assignment.
        nativeModule.Distribution = (global::PhotonDust.ParticleFollowerDistribution)Distribution;
        nativeModule.InterweavedRibbonCount = InterweavedRibbonCount;
        nativeModule.UseParticleColor = UseParticleColor;
        nativeModule.UseParticleSize = UseParticleSize;
        nativeModule.ShuffleInterweavedRibbons = ShuffleInterweavedRibbons;
        nativeModule.SizeInheritanceMode = (global::PhotonDust.UniformSizeMode)SizeInheritanceMode;
    }
}

/// <summary>
/// Constant trail lifetime, defaulting to 1, copied to the native module's Lifetime.
/// </summary>
public class TrailLifetimeConstantInitializer : ConstantValueInitializer<global::PhotonDust.TrailLifetimeConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailLifetimeConstantInitializer> manager)
    {
        manager.NativeModule.Lifetime = Value;
    }
}

/// <summary>
/// Range trail lifetime. Minimum and maximum default to 0.1 and 1 and are copied as MinLifetime and
/// MaxLifetime.
/// </summary>
public class TrailLifetimeRangeInitializer : RangeValueInitializer<global::PhotonDust.TrailLifetimeRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 0.1f;
        MaxValue.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailLifetimeRangeInitializer> manager)
    {
        manager.NativeModule.MinLifetime = MinValue;
        manager.NativeModule.MaxLifetime = MaxValue;
    }
}

/// <summary>
/// Constant trail width, defaulting to 1.
/// </summary>
public class TrailWidthConstantInitializer : ConstantValueInitializer<global::PhotonDust.TrailWidthConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailWidthConstantInitializer> manager)
    {
        manager.NativeModule.Width = Value;
    }
}

/// <summary>
/// Range trail width, defaulting to 0.1 through 1.
/// </summary>
public class TrailWidthRangeInitializer : RangeValueInitializer<global::PhotonDust.TrailWidthRangeInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = 0.1f;
        MaxValue.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailWidthRangeInitializer> manager)
    {
        manager.NativeModule.MinWidth = MinValue;
        manager.NativeModule.MaxWidth = MaxValue;
    }
}

/// <summary>
/// Constant trail color, defaulting to white and converted to sRGB on each update.
/// </summary>
public class TrailColorConstantInitializer : ConstantValueInitializer<global::PhotonDust.TrailColorConstantInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailColorConstantInitializer> manager)
    {
        manager.NativeModule.Color = Value.Value.ToProfile(ColorProfile.sRGB);
    }
}

/// <summary>
/// Range trail color, defaulting from black to white.
/// </summary>
public class TrailColorRangeInitializer : RangeValueInitializer<global::PhotonDust.TrailColorRangeInitializer, colorX>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        MinValue.Value = colorX.Black;
        MaxValue.Value = colorX.White;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailColorRangeInitializer> manager)
    {
        manager.NativeModule.MinColor = MinValue.Value;
        manager.NativeModule.MaxColor = MaxValue.Value;
    }
}

/// <summary>
/// Binding manager subclass for trails. Its only addition is memory of the space resolved on the
/// previous UpdateParameters call.
/// </summary>
internal class ParticleTrailsModuleBindingManager : ParticleModuleBindingManager<global::PhotonDust.ParticleTrailsModule>
{
    /// <summary>
    /// Starts as null. If the first update resolves a non-null space, it differs from null, so
    /// followers are cleared once and this field is set to that space.
    /// </summary>
    public Slot? LastSpace;

    public ParticleTrailsModuleBindingManager(ParticleSystemBindingManager bindingManager, global::PhotonDust.ParticleTrailsModule nativeModule, IParticleSystemModule<global::PhotonDust.ParticleTrailsModule> bindingModule)
        : base(bindingManager, nativeModule, bindingModule)
    {
    }
}

[OldTypeName("FenrefenEngine.PhotonDust.TrailsModule", null)]
public class ParticleTrailsModule : TrailRendererModule<global::PhotonDust.ParticleTrailsModule>
{
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> TrailsRatio;

    public readonly Sync<global::PhotonDust.ParticleFollowerDistribution> Distribution;

    public readonly Sync<int> MaxTrails;

    public readonly RootSpace SimulationSpace;

    public readonly Sync<float> MinVertexDistance;

    public readonly Sync<bool> TrailDiesWithParticle;

    public readonly Sync<global::PhotonDust.TrailParticleInheritance> ParticleColorInheritance;

    public readonly Sync<global::PhotonDust.TrailParticleInheritance> ParticleSizeInheritance;

    public readonly Sync<global::PhotonDust.UniformSizeMode> SizeInheritanceMode;

    /// <summary>
    /// Reports that this module needs continuous updates. The transform computed in
    /// UpdateParameters depends on slot placement, which can change between frames.
    /// </summary>
    public override bool RequiresContinuousUpdates => true;

    protected override Slot? GetTargetSpace(ParticleSystemBindingManager manager)
    {
        // An assigned SimulationSpace wins. When it is null, which is the default set in OnAwake,
        // the base module's target space is used instead.
        return SimulationSpace.Space ?? base.GetTargetSpace(manager);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        TrailsRatio.Value = 1f;
        Distribution.Value = (global::PhotonDust.ParticleFollowerDistribution)0;
        // Default cap of 16384 trails. It is clamped to be non-negative before it reaches the
        // native module.
        MaxTrails.Value = 16384;
        TrailDiesWithParticle.Value = true;
        MinVertexDistance.Value = 0.2f;
        // Color and size inheritance both default to the enum member with numeric value 2.
        ParticleColorInheritance.Value = (global::PhotonDust.TrailParticleInheritance)2;
        ParticleSizeInheritance.Value = (global::PhotonDust.TrailParticleInheritance)2;
        // Defaulting SimulationSpace to Null makes GetTargetSpace fall back to the base space
        // unless a space is set explicitly.
        SimulationSpace.Default.Value = RootSpace.DefaultSpace.Null;
        SizeInheritanceMode.Value = (global::PhotonDust.UniformSizeMode)15;
    }

    /// <summary>
    /// Adds a native trails module to the system and wraps it in the trails-specific binding
    /// manager. UpdateParameters casts the manager to that subclass, so any other manager type
    /// would make that cast throw InvalidCastException.
    /// </summary>
    public override ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager)
    {
        global::PhotonDust.ParticleTrailsModule nativeModule = systemManager.NativeSystem.AddModule<global::PhotonDust.ParticleTrailsModule>();
        return new ParticleTrailsModuleBindingManager(systemManager, nativeModule, this);
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleTrailsModule> manager)
    {
        global::PhotonDust.ParticleTrailsModule nativeModule = manager.NativeModule;
        // Ratio is clamped into 0 to 1, for example 1.4 becomes 1 and -0.2 becomes 0. MaxTrails is
        // floored at zero, so -5 becomes 0.
        nativeModule!.Ratio = MathX.Clamp01(TrailsRatio);
        nativeModule.Distribution = (global::PhotonDust.ParticleFollowerDistribution)Distribution;
        nativeModule.MaxFollowers = MathX.Max(0, MaxTrails);
        nativeModule.MinVertexDistance = MinVertexDistance;
        nativeModule.TrailDiesWithParticle = TrailDiesWithParticle;
        nativeModule.ParticleColorInheritance = (global::PhotonDust.TrailParticleInheritance)ParticleColorInheritance;
        nativeModule.ParticleSizeInheritance = (global::PhotonDust.TrailParticleInheritance)ParticleSizeInheritance;
        // Resolves the space trails are meant to live in: the explicit SimulationSpace, or the
        // base fallback.
        Slot targetSpace = GetTargetSpace(manager.BindingManager);
        ParticleTrailsModuleBindingManager particleTrailsModuleBindingManager = (ParticleTrailsModuleBindingManager)manager;
        // When the resolved space differs from the one seen last time, existing followers are
        // cleared and the new space is stored. Later calls with the same space skip the clear, so
        // clearing happens once per change.
        if (targetSpace != particleTrailsModuleBindingManager.LastSpace)
        {
            manager.NativeModule.ClearFollowers();
            particleTrailsModuleBindingManager.LastSpace = targetSpace;
        }
        // The binding system's own TargetSpace is compared with the resolved space to decide which
        // transform the native module gets.
        Slot simulationSpace = manager.BindingManager.BindingSystem.TargetSpace;
        if (targetSpace == simulationSpace)
        {
            // If both refer to the same slot, no conversion is needed, so the identity matrix is
            // used.
            nativeModule.Transform = float4x4.Identity;
        }
        else
        {
            // Otherwise the matrix maps from this system space's local coordinates into the
            // resolved space. It is recomputed on every call, which is why this module asks for
            // continuous updates.
            nativeModule.Transform = simulationSpace.GetLocalToSpaceMatrix(targetSpace);
        }
        nativeModule.SizeInheritanceMode = (global::PhotonDust.UniformSizeMode)SizeInheritanceMode;
    }

    /// <summary>
    /// Any renderer space change clears all followers, whatever the old and new spaces are.
    /// </summary>
    protected override void RendererSpaceChanged(TrailsRenderData data, Slot? oldSpace, Slot? newSpace)
    {
        data.ModuleManager.NativeModule.ClearFollowers();
    }
}

/// <summary>
/// Splitter module with minimum and maximum sequence counts, defaulting to 5 and 10. Both are
/// copied to the native module unchanged.
/// </summary>
public class SequenceRibbonSplitter : ParticleSystemModule<global::PhotonDust.SequenceRibbonSplitter>
{
    public readonly Sync<int> MinSequenceCount;

    public readonly Sync<int> MaxSequenceCount;

    protected override void OnAwake()
    {
        base.OnAwake();
        MinSequenceCount.Value = 5;
        MaxSequenceCount.Value = 10;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SequenceRibbonSplitter> manager)
    {
        manager.NativeModule.MinSequenceCount = MinSequenceCount;
        manager.NativeModule.MaxSequenceCount = MaxSequenceCount;
    }
}

/// <summary>
/// Time-based splitter holding an interval and a split mode.
/// </summary>
public class TimeProximityRibbonSplitter : ParticleSystemModule<global::PhotonDust.TimeProximityRibbonSplitter>
{
    public readonly Sync<float> Interval;

    public readonly Sync<global::PhotonDust.TimeSplitMode> Mode;

    protected override void OnAwake()
    {
        base.OnAwake();
        // Default interval of 0.25. The mode defaults to the TimeSplitMode member with numeric
        // value 1.
        Interval.Value = 0.25f;
        Mode.Value = (global::PhotonDust.TimeSplitMode)1;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TimeProximityRibbonSplitter> manager)
    {
        manager.NativeModule.Interval = Interval;
        manager.NativeModule.Mode = (global::PhotonDust.TimeSplitMode)Mode;
    }
}

/// <summary>
/// Initializer carrying a single ReferenceSize, defaulting to 1, which is copied to the native
/// module on each update.
/// </summary>
public class TrailLifetimeFromSizeInitializer : ParticleSystemModule<global::PhotonDust.TrailLifetimeFromSizeInitializer>
{
    public readonly Sync<float> ReferenceSize;

    protected override void OnAwake()
    {
        base.OnAwake();
        ReferenceSize.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.TrailLifetimeFromSizeInitializer> manager)
    {
        manager.NativeModule.ReferenceSize = ReferenceSize;
    }
}
