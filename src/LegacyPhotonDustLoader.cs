/*
 * Maps saved particle components with legacy names onto their PhotonDust equivalents while a world
 * loads. CanLoad accepts a saved worker by its type name, FindType rewrites that name into the
 * PhotonDust namespace and resolves it, and LoadWorker then fills the worker it created. For a
 * ParticleStyle, it builds a fixed tree of child slots and modules, wires drives and adapters
 * between them, lets the style load its own data, and then copies old named values from the saved
 * dictionary into the new modules. Any other worker loads through its own Load, with this loader
 * set as custom load data only for that call.
 */
using Elements.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace FenrefenEngine;

internal class LegacyPhotonDustLoader : IWorkerLoader
{
    /// <summary>
    /// Used only by FindType, which resolves rewritten type names through this world's type
    /// registry.
    /// </summary>
    public World World { get; private set; }

    public LegacyPhotonDustLoader(World world)
    {
        World = world;
    }

    /// <summary>
    /// Chooses the path by the runtime type of the worker that was created. A ParticleStyle gets
    /// the full conversion, and every other worker reads its own node.
    /// </summary>
    public void LoadWorker(IWorker worker, DataTreeNode node, LoadControl loadControl)
    {
        if (worker is PhotonDust.ParticleStyle style)
        {
            LoadParticleStyle(style, node, loadControl);
        }
        else
        {
            // The loader is attached as custom load data just for this worker's Load and cleared
            // afterward, so the next worker does not see it.
            loadControl.SetCustomLoadData(this);
            worker.Load(node, loadControl);
            loadControl.ClearCustomLoadData();
        }
    }

    /// <summary>
    /// The order of steps matters. Modules, drives and most adapters are built before style.Load,
    /// so the style's own data loads into a finished module graph. The sizing adapter is created
    /// after style.Load. The old named values are read last through the local helpers, and any key
    /// missing from the dictionary leaves that field at its default.
    /// </summary>
    private void LoadParticleStyle(PhotonDust.ParticleStyle style, DataTreeNode node, LoadControl loadControl)
    {
        // The cast throws if the saved node is not a dictionary, because every later lookup needs
        // named keys.
        DataTreeDictionary dict = (DataTreeDictionary)node;

        // Configure style
        style.UseSystemLocalScale.Value = true;
        style.ParticleScaleMode.Value = global::PhotonDust.ScaleMultiplierMode.MultiplyFromBase;

        // Global object groups used to sort initializers, simulators, and renderer.
        Slot initializers = style.Slot.AddSlot("INJECTED ParticleSystem Initializers", true);
        Slot simulators = style.Slot.AddSlot("INJECTED ParticleSystem Simulators", true);
        Slot renderers = style.Slot.AddSlot("INJECTED ParticleSystem Renderers", true);
        Slot legacyAdapters = style.Slot.AddSlot("INJECTED ParticleSystem LegacyAdapters", true);
        Slot trailsribbonInit = style.Slot.AddSlot("INJECTED ParticleSystem Trail/Ribbon Initializers", true);

        initializers.Tag = "AUTO_INJECTED";
        simulators.Tag = "AUTO_INJECTED";
        renderers.Tag = "AUTO_INJECTED";
        legacyAdapters.Tag = "AUTO_INJECTED";
        trailsribbonInit.Tag = "AUTO_INJECTED";

        // Initializers
        PhotonDust.LifetimeRangeInitializer lifetmimeInitializer = style.AddModule<PhotonDust.LifetimeRangeInitializer>(initializers);
        PhotonDust.UniformSizeRangeInitializer particleSize = style.AddModule<PhotonDust.UniformSizeRangeInitializer>(initializers);
        PhotonDust.SpeedRangeInitializer particleSpeed = style.AddModule<PhotonDust.SpeedRangeInitializer>(initializers);
        PhotonDust.RotationRangeInitializer particleRotation = style.AddModule<PhotonDust.RotationRangeInitializer>(initializers);
        PhotonDust.Rotation3DEulerRangeInitializer particleRotation3D = style.AddModule<PhotonDust.Rotation3DEulerRangeInitializer>(initializers);
        PhotonDust.AngularVelocityRangeInitializer particleAngularVelocity = style.AddModule<PhotonDust.AngularVelocityRangeInitializer>(initializers);
        PhotonDust.AngularVelocity3DRangeInitializer particleAngularVelocity3D = style.AddModule<PhotonDust.AngularVelocity3DRangeInitializer>(initializers);
        PhotonDust.ColorRangeInitializer particleColor = style.AddModule<PhotonDust.ColorRangeInitializer>(initializers);

        // Trail and ribbon initializers share one group, and only the trail ones have saved keys
        // of their own.
        PhotonDust.TrailColorRangeInitializer trailColor = style.AddModule<PhotonDust.TrailColorRangeInitializer>(trailsribbonInit);
        PhotonDust.TrailWidthRangeInitializer trailWidth = style.AddModule<PhotonDust.TrailWidthRangeInitializer>(trailsribbonInit);
        PhotonDust.TrailLifetimeRangeInitializer trailLifetime = style.AddModule<PhotonDust.TrailLifetimeRangeInitializer>(trailsribbonInit);
        PhotonDust.TrailLifetimeFromSizeInitializer trailLifetimeFromSize = style.AddModule<PhotonDust.TrailLifetimeFromSizeInitializer>(trailsribbonInit);

        PhotonDust.RibbonFollowerColorRangeInitializer ribbonColor = style.AddModule<PhotonDust.RibbonFollowerColorRangeInitializer>(trailsribbonInit);
        PhotonDust.RibbonFollowerWidthRangeInitializer ribbonWidth = style.AddModule<PhotonDust.RibbonFollowerWidthRangeInitializer>(trailsribbonInit);

        // Ribbon color and width ranges have no legacy keys. They follow the trail ranges through
        // drives, so loading MinTrailColor or MinTrailWidth later sets both the trail and the
        // ribbon values.
        ribbonColor.MinValue.DriveFrom(trailColor.MinValue);
        ribbonColor.MaxValue.DriveFrom(trailColor.MaxValue);

        ribbonWidth.MinValue.DriveFrom(trailWidth.MinValue);
        ribbonWidth.MaxValue.DriveFrom(trailWidth.MaxValue);

        // Simulators
        PhotonDust.AlphaOverLifetimeLinearGradient alphaOverLifeTime = style.AddModule<PhotonDust.AlphaOverLifetimeLinearGradient>(simulators);
        PhotonDust.ColorOverLifetimeLinearGradient colorOverLifetime = style.AddModule<PhotonDust.ColorOverLifetimeLinearGradient>(simulators);
        PhotonDust.GravityForce gravityForce = style.AddModule<PhotonDust.GravityForce>(simulators);
        PhotonDust.PositionSimulatorModule positionSimulator = style.AddModule<PhotonDust.PositionSimulatorModule>(simulators);
        PhotonDust.RotationSimulatorModule rotationSimulator = style.AddModule<PhotonDust.RotationSimulatorModule>(simulators);
        PhotonDust.TextureSheetAnimator textureAnimator = style.AddModule<PhotonDust.TextureSheetAnimator>(simulators);
        PhotonDust.OrientByVelocity orientByVelocity = style.AddModule<PhotonDust.OrientByVelocity>(simulators);
        PhotonDust.SizeModifier sizeModifier = style.AddModule<PhotonDust.SizeModifier>(simulators);
        PhotonDust.SizeMultiplierByVelocity sizeMultiplier = style.AddModule<PhotonDust.SizeMultiplierByVelocity>(simulators);
        PhotonDust.SizeOffsetByVelocity sizeOffset = style.AddModule<PhotonDust.SizeOffsetByVelocity>(simulators);
        PhotonDust.PivotFromVelocityMagnitude pivotFromVelocity = style.AddModule<PhotonDust.PivotFromVelocityMagnitude>(simulators);
        PhotonDust.PivotModule pivot = style.AddModule<PhotonDust.PivotModule>(simulators);
        // Pivot-from-velocity is switched on and off with the pivot module. The sizing adapter
        // later targets the pivot module's enabled field, so it controls both.
        pivotFromVelocity.EnabledField.DriveFrom(pivot.EnabledField);

        // default legacy velocity multipliers
        sizeMultiplier.VelocityMultiplier.Value = float3.MaxValue;
        sizeMultiplier.MultiplierClampMax.Value = float3.One;
        sizeMultiplier.VelocityMask.Value = new bool3(false, true, true);

        // Size-by-velocity follows orient-by-velocity, so the sizing adapter, which targets
        // orientByVelocity.EnabledField, turns both on or off together.
        sizeMultiplier.EnabledField.DriveFrom(orientByVelocity.EnabledField);
        // OrientUp on the sizing adapter later targets this field, so this value is only a
        // starting point.
        orientByVelocity.Up.Value = float3.Forward;

        // Renderers
        PhotonDust.BillboardParticleRenderer billboardParticleRenderer = renderers.AttachComponent<PhotonDust.BillboardParticleRenderer>();
        PhotonDust.MeshParticleRenderer meshRenderer = renderers.AttachComponent<PhotonDust.MeshParticleRenderer>();

        PhotonDust.ParticleLightsModule particleLights = style.AddModule<PhotonDust.ParticleLightsModule>(renderers);
        PhotonDust.ParticleTrailsModule particleTrails = style.AddModule<PhotonDust.ParticleTrailsModule>(renderers);
        PhotonDust.ParticleRibbonsModule particleRibbons = style.AddModule<PhotonDust.ParticleRibbonsModule>(renderers);

        // The trail initializers follow the trails module's enabled state. TrailLifetimeFromSize
        // is not driven here and gets its own key, ParticleSizeAffectsTrailLifetime, near the end.
        trailColor.EnabledField.DriveFrom(particleTrails.EnabledField);
        trailWidth.EnabledField.DriveFrom(particleTrails.EnabledField);
        trailLifetime.EnabledField.DriveFrom(particleTrails.EnabledField);

        // The ribbon initializers follow the ribbons module, which the trail/ribbon adapter
        // switches through its RibbonModule target.
        ribbonColor.EnabledField.DriveFrom(particleRibbons.EnabledField);
        ribbonWidth.EnabledField.DriveFrom(particleRibbons.EnabledField);
        particleRibbons.MaxRibbonPoints.Value = 100000;

        // Legacy adapters
        PhotonDust.LegacyLightsModuleAdapter lightsModuleAdapter = legacyAdapters.AttachComponent<PhotonDust.LegacyLightsModuleAdapter>();

        // A disabled light is used as the TemplateLight of the lights module and as the
        // ReferenceLight of the lights adapter.
        Light referenceLight = legacyAdapters.AttachComponent<Light>();
        referenceLight.Enabled = false;

        PhotonDust.LegacyRendererSwitcher rendererSwitcher = legacyAdapters.AttachComponent<PhotonDust.LegacyRendererSwitcher>();
        rendererSwitcher.BillboardRenderer.Target = billboardParticleRenderer;
        rendererSwitcher.MeshRenderer.Target = meshRenderer;
        rendererSwitcher.RendererDrive.Target = style.Renderer;
        rendererSwitcher.ParticleMesh.Target = meshRenderer.Mesh;

        // The adapter gets references to the enabled flags and settings of both the trails and
        // ribbons modules. The single saved ParticleTrails value, loaded into TrailsMode later,
        // can then be applied to either module.
        PhotonDust.LegacyTrailsRibbonAdapter trailRibbonAdapter = legacyAdapters.AttachComponent<PhotonDust.LegacyTrailsRibbonAdapter>();
        trailRibbonAdapter.TrailsModule.Target = particleTrails.EnabledField;
        trailRibbonAdapter.RibbonModule.Target = particleRibbons.EnabledField;
        trailRibbonAdapter.TrailsSpace.Target = particleTrails.SimulationSpace;
        trailRibbonAdapter.TrailSizeInheritance.Target = particleTrails.ParticleSizeInheritance;
        trailRibbonAdapter.TrailColorInheritance.Target = particleTrails.ParticleColorInheritance;
        trailRibbonAdapter.RibbonUseParticleSize.Target = particleRibbons.UseParticleSize;
        trailRibbonAdapter.RibbonUseParticleColor.Target = particleRibbons.UseParticleColor;

        // Runs after every module and drive above exists and before any legacy key is copied.
        // Values written afterward by LoadField therefore take effect over whatever the style load
        // left in those fields.
        style.Load(node, loadControl);

        // create after style is loaded so renderer is able to find it
        var sizingAdapter = legacyAdapters.AttachComponent<PhotonDust.LegacyAlignmentSizingAdapter>();
        sizingAdapter.ParticleMesh.Target = meshRenderer.Mesh;
        sizingAdapter.RotationSimulator.Target = rotationSimulator.EnabledField;
        sizingAdapter.OrientByVelocity.Target = orientByVelocity.EnabledField;
        sizingAdapter.PivotModule.Target = pivot.EnabledField;
        sizingAdapter.PivotMultiplier.Target = pivotFromVelocity.PivotBaseOffset;
        sizingAdapter.OrientUp.Target = orientByVelocity.Up;
        sizingAdapter.UseLocalRotation.Target = style.UseSystemLocalRotation;
        sizingAdapter.LengthSizeMultiplier.Target = sizeModifier.Multiplier;
        sizingAdapter.VelocitySizeMultiplier.Target = sizeOffset.VelocityMultiplier;
        sizingAdapter.BillboardAlignment.Target = billboardParticleRenderer.Alignment;
        sizingAdapter.MeshAlignment.Target = meshRenderer.Alignment;
        sizingAdapter.SizeModifierEnabled.Target = sizeModifier.EnabledField;
        sizingAdapter.SizeOffsetByvelocityEnabled.Target = sizeOffset.EnabledField;
        // The adapter's targets are all set before its three legacy values are loaded.
        LoadField(sizingAdapter.LengthScale, "LengthScale");
        LoadField(sizingAdapter.VelocityScale, "VelocityScale");
        LoadField(sizingAdapter.Alignment, "Alignment");

        // load values in alphabetically order of final categories
        LoadField(lifetmimeInitializer.MinValue, "MinStartLifetime");
        LoadField(lifetmimeInitializer.MaxValue, "MaxStartLifetime");
        LoadField(particleSize.MinValue, "MinStartSize");
        LoadField(particleSize.MaxValue, "MaxStartSize");
        LoadField(particleSpeed.MinValue, "MinStartSpeed");
        LoadField(particleSpeed.MaxValue, "MaxStartSpeed");
        // Rotation values go through LoadConvert with a rotation adapter rather than a plain field
        // load. Each call also creates an adapter that is linked to the mesh and to the stretch
        // state.
        LoadRotation(particleRotation.MinValue, "MinStartRotation");
        LoadRotation(particleRotation.MaxValue, "MaxStartRotation");
        LoadRotation3D(particleRotation3D.MinValue, "MinStartRotation3D");
        LoadRotation3D(particleRotation3D.MaxValue, "MaxStartRotation3D");
        LoadRotation(particleAngularVelocity.MinValue, "MinStartAngularVelocity");
        LoadRotation(particleAngularVelocity.MaxValue, "MaxStartAngularVelocity");
        LoadRotation3D(particleAngularVelocity3D.MinValue, "MinStartAngularVelocity3D");
        LoadRotation3D(particleAngularVelocity3D.MaxValue, "MaxStartAngularVelocity3D");
        LoadField(particleColor.MinValue, "MinStartColor");
        LoadField(particleColor.MaxValue, "MaxStartColor");
        LoadField(positionSimulator.Collisions, "Collisions");
        LoadField(positionSimulator.CollisionBounceRatio, "Bounce");
        LoadField(positionSimulator.CollisionLifetimeLossRatio, "LifetimeLoss");
        // Gravity is converted from a saved float through LegacyGravityAdapter instead of being
        // loaded directly.
        loadControl.LoadConvert<PhotonDust.LegacyGravityAdapter, float>(gravityForce.Gravity, "GravityStrength", node);

        // Use3DRotation selects between the 3D and 2D rotation sets. 3D angular velocity follows
        // the flag, while 2D rotation and 2D angular velocity take its inverse. For example, true
        // enables both 3D modules and disables both 2D modules, and false does the reverse.
        LoadField(particleRotation3D.EnabledField, "Use3DRotation");
        particleAngularVelocity3D.EnabledField.DriveFrom(particleRotation3D.EnabledField);
        particleRotation.EnabledField.DriveInverted(particleRotation3D.EnabledField);
        particleAngularVelocity.EnabledField.DriveInverted(particleRotation3D.EnabledField);

        // make color over lifetime
        var colorGradient = colorOverLifetime.ColorOverLifetime;
        // Alpha over lifetime has no enable key of its own and is switched by UseColorOverLifetime
        // through the drive that follows.
        LoadField(colorOverLifetime.EnabledField, "UseColorOverLifetime");
        alphaOverLifeTime.EnabledField.DriveFrom(colorOverLifetime.EnabledField);
        LoadField(alphaOverLifeTime.AlphaOverLifetime, "AlphaOverLifetime");
        LoadField(colorGradient, "ColorOverLifetime");

        // After colorOverLifetime finishes loading, the alpha of every key in the color gradient
        // is set to 1, so transparency over lifetime is left to the separate alpha gradient.
        loadControl.OnLoaded(colorOverLifetime, () => colorGradient.ProcessKeyValues((colorX v) => v.SetA(1f)));

        LoadField(billboardParticleRenderer.Material, "Material");
        // Only one Material key exists. The mesh renderer uses the billboard renderer's material
        // through a reference drive.
        meshRenderer.Material.DriveFromRef(billboardParticleRenderer.Material);
        LoadField(billboardParticleRenderer.MotionVectorMode, "MotionVectorMode");

        // Both modules take size from the particle, and this is set as a constant because no
        // legacy key is read for it.
        particleTrails.SizeInheritanceMode.Value = global::PhotonDust.UniformSizeMode.Particle;
        particleRibbons.SizeInheritanceMode.Value = global::PhotonDust.UniformSizeMode.Particle;

        particleRibbons.ShuffleInterweavedRibbons.Value = true;

        // Trails and ribbons take their motion vector mode from the billboard renderer, which
        // holds the one loaded MotionVectorMode value.
        particleTrails.MotionVectorMode.DriveFrom(billboardParticleRenderer.MotionVectorMode);
        particleRibbons.MotionVectorMode.DriveFrom(billboardParticleRenderer.MotionVectorMode);

        LoadField(billboardParticleRenderer.MinBillboardScreenSize, "MinParticleSize");
        LoadField(billboardParticleRenderer.MaxBillboardScreenSize, "MaxParticleSize");
        LoadField(meshRenderer.Mesh, "Mesh");

        LoadField(particleTrails.TextureMode, "TrailTextureMode");
        // Ribbons reuse the trail settings here and in the next drives: texture mode, material and
        // lighting data all come from the trail keys.
        particleRibbons.TextureMode.DriveFrom(particleTrails.TextureMode);

        LoadField(particleTrails.TrailsRatio, "TrailRatio");
        LoadField(particleTrails.MinVertexDistance, "TrailMinimumVertexDistance");
        LoadField(particleTrails.TrailDiesWithParticle, "TrailDiesWithParticle");
        LoadField(particleTrails.Material, "TrailMaterial");
        particleRibbons.Material.DriveFromRef(particleTrails.Material);

        LoadField(particleTrails.GenerateLightingData, "GenerateLightingDataForTrails");
        particleRibbons.GenerateLightingData.DriveFrom(particleTrails.GenerateLightingData);

        // Trail colors are read through an sRGB reinterpret adapter rather than loaded as-is. The
        // ribbon colors pick up the result through the drives set earlier.
        loadControl.LoadConvert<LegacyColorToLinearReinterpret_sRGB_Adapter, colorX>(trailColor.MinValue, "MinTrailColor", dict);
        loadControl.LoadConvert<LegacyColorToLinearReinterpret_sRGB_Adapter, colorX>(trailColor.MaxValue, "MaxTrailColor", dict);

        LoadField(trailWidth.MinValue, "MinTrailWidth");
        LoadField(trailWidth.MaxValue, "MaxTrailWidth");
        LoadField(trailLifetime.MinValue, "MinTrailLifetime");
        LoadField(trailLifetime.MaxValue, "MaxTrailLifetime");
        // The single legacy ParticleTrails value goes to the adapter, which decides what happens
        // with the trails and ribbons modules it references.
        LoadField(trailRibbonAdapter.TrailsMode, "ParticleTrails");

        LoadField(trailRibbonAdapter.TrailWorldSpace, "TrailWorldSpace");
        LoadField(trailRibbonAdapter.ParticleSizeAffectsTrailWidth, "ParticleSizeAffectsTrailWidth");
        LoadField(trailRibbonAdapter.InheritTrailColorFromParticle, "InheritTrailColorFromParticle");

        LoadField(trailLifetimeFromSize.EnabledField, "ParticleSizeAffectsTrailLifetime");
        LoadField(particleRibbons.InterweavedRibbonCount, "RibbonCount");

        // The adapter's targets are set before its LegacyLight value is loaded.
        lightsModuleAdapter.LightsModuleEnabled.Target = particleLights.EnabledField;
        lightsModuleAdapter.ReferenceLight.Target = referenceLight;
        LoadField(lightsModuleAdapter.LegacyLight, "Light");
        LoadField(particleLights.LightsRatio, "LightsRatio");
        LoadField(particleLights.MaxLights, "MaximumLights");
        particleLights.TemplateLight.Target = referenceLight;
        LoadField(particleLights.MultiplyColorByParticle, "LightsUseParticleColor");
        LoadField(particleLights.MultiplyRangeBySize, "SizeAffectsLightRange");
        LoadField(particleLights.MultiplyIntensityByAlpha, "AlphaAffectsLightIntensity");
        LoadField(particleLights.IntensityMultiplier, "LightIntensityMultiplier");
        LoadField(particleLights.RangeMultiplier, "LightRangeMultiplier");

        // Created late, then its Distribution target is set before the random-distribution flag is
        // loaded into it.
        var distributionAdapter = legacyAdapters.AttachComponent<PhotonDust.LegacyDistributionAdapter>();
        distributionAdapter.Distribution.Target = particleLights.Distribution;
        LoadField(distributionAdapter.UseRandomDistribution, "LightRandomDistribution");

        LoadField(textureAnimator.TileGridSize, "AnimationTiles");
        LoadField(textureAnimator.AnimationCycleCount, "AnimationCycles");
        LoadField(textureAnimator.RowIndex, "UseRowIndex");
        LoadField(textureAnimator.UseRandomRow, "UseRandomRow");

        // Target is set before Source is loaded. AnimationEnabled and AnimationTiles are set after
        // the load, pointing at the animator's enabled field and at the tile grid size loaded
        // above.
        var animAdaptor = legacyAdapters.AttachComponent<PhotonDust.LegacyAnimationTypeAdapter>();
        animAdaptor.Target.Target = textureAnimator.AnimationType;
        LoadField(animAdaptor.Source, "AnimationType");
        animAdaptor.AnimationEnabled.Target = textureAnimator.EnabledField;
        animAdaptor.AnimationTiles.Target = textureAnimator.TileGridSize;

        // Loads a field only when its key is present. An absent key leaves the field unchanged and
        // raises no error, so older saves that lack a key keep the defaults set above.
        void LoadField(IWorldElement field, string name)
        {
            if (dict.ContainsKey(name))
                field.Load(dict[name], loadControl);
        }

        // Converts a saved scalar rotation through LegacyRotationAdapter. The returned adapter is
        // then linked to the particle mesh and to the sizing adapter's UsingStretch, which this
        // function captures from the enclosing method.
        void LoadRotation(Sync<float> field, string oldName)
        {
            var adapter = loadControl.LoadConvert<PhotonDust.LegacyRotationAdapter, float>(field, oldName, node);
            adapter.ParticleMesh.Target = meshRenderer.Mesh;
            adapter.UsingStretch.Target = sizingAdapter.UsingStretch;
        }

        // Does the same as LoadRotation for float3 values, using LegacyRotation3DAdapter.
        void LoadRotation3D(Sync<float3> field, string oldName)
        {
            var adapter = loadControl.LoadConvert<PhotonDust.LegacyRotation3DAdapter, float3>(field, oldName, node);
            adapter.ParticleMesh.Target = meshRenderer.Mesh;
            adapter.UsingStretch.Target = sizingAdapter.UsingStretch;
        }
    }

    /// <summary>
    /// Decides from the saved type name alone. Any name containing PhotonDust is rejected. The
    /// namespace prefix with a dot must appear somewhere, after which an optional Legacy is
    /// skipped. For example, "FenrefenEngine.LegacyParticleSystem" returns true, and so does
    /// "FenrefenEngine.ParticleStyleX", because only the prefix is compared.
    /// </summary>
    public bool CanLoad(WorkerSaveLoad.WorkerData data)
    {
        // skip new photon dust
        if (data.workerTypename.Contains("PhotonDust"))
            return false;

        // IndexOf finds the first occurrence anywhere in the name, so the prefix need not be at
        // position 0.
        int index = data.workerTypename.IndexOf("FenrefenEngine.");
        if (index < 0)
            return false;
        index += "FenrefenEngine.".Length;

        // Skips Legacy so the checks below apply both to names with it and to names without it.
        if (data.workerTypename.StartsWith("Legacy", index))
            index += "Legacy".Length;

        if (data.workerTypename.StartsWith("ParticleSystem", index))
        {
            return true;
        }
        else if (data.workerTypename.StartsWith("ParticleStyle", index))
        {
            return true;
        }
        else
        {
            // Any other name is accepted only if the text between the namespace (after an optional
            // Legacy) and "Emitter" is letters only. For example,
            // "FenrefenEngine.LegacySphereEmitter" passes, while "FenrefenEngine.Foo.BarEmitter" fails
            // on the dot. A bare "Emitter" passes because the loop runs zero times.
            int emmiterIndex = data.workerTypename.IndexOf("Emitter", index);
            if (emmiterIndex >= 0)
            {
                for (int i = index; i < emmiterIndex; i++)
                {
                    if (!char.IsLetter(data.workerTypename[i]))
                        return false;
                }
                return true;
            }
        }

        // Reached when no known prefix matches and "Emitter" does not occur after the prefix.
        return false;
    }

    /// <summary>
    /// Rewrites the saved name into the PhotonDust namespace and resolves it through the world's
    /// type registry. LoadControl.LegacyTypes chooses between the legacy decoder and the normal
    /// decoder.
    /// </summary>
    public Type FindType(WorkerSaveLoad.WorkerData data, LoadControl loadControl)
    {
        string workerTypename = data.workerTypename;
        // Every occurrence of Legacy and of the namespace prefix is replaced, including any inside
        // generic arguments. For example, "FenrefenEngine.LegacyParticleSystem" becomes
        // "FenrefenEngine.PhotonDust.ParticleSystem".
        workerTypename = workerTypename.Replace("Legacy", "");
        workerTypename = workerTypename.Replace("FenrefenEngine.", "FenrefenEngine.PhotonDust.");

        Type type;
        if (loadControl.LegacyTypes)
        {
            type = World.Types.DecodeLegacyType(workerTypename);
        }
        else
        {
            type = World.Types.DecodeType(workerTypename);
        }

        // A failed lookup is logged with the original saved name and still returns null to the
        // caller.
        if (type == null)
            UniLog.Warning("Failed to map legacy particle system component: " + data.workerTypename);

        return type;
    }
}
