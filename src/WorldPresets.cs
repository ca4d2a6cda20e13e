/*
 * Builds world contents: each preset method takes a World and adds slots and components to it.
 * VoidWorld and BlankWorld combine shared setup helpers. DebugWorld and ErrorPlatform build on
 * SimplePlatform. LocalWorld loads saved data, and UtilityWorld runs LocalWorld and then fires an
 * "EngineReady" impulse. The static list registers four presets, all with weight zero.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using System;
using System.Collections.Generic;
using System.IO;

namespace FenrefenEngine;

public static partial class WorldPresets
{
    private static object _presetsLock = new object();

    private static List<WorldPreset> _presets = new List<WorldPreset>
    {
        new WorldPreset("Grid", 0, Grid),
        new WorldPreset("Platform", 0, SimplePlatform),
        new WorldPreset("Blank", 0, BlankWorld),
        new WorldPreset("DebugWorld", 0, DebugWorld)
    };

    /// <summary>
    /// The list itself is returned as IEnumerable, without a copy.
    /// </summary>
    public static IEnumerable<WorldPreset> Presets => _presets;
    
    public static void VoidWorld(World w)
    {
        SetupWorldControllers(w);
        SetupSimpleWorldLighting(w);
        // No sun light is linked, and the sky exposure is 0.
        SetupSimpleSkyBox(w, null, 0f);
    }

    public static void LocalWorld(World w)
    {
        // Reads AppPath/RuntimeData/Local.bin. File.OpenRead throws if the file is missing, and
        // the stream is disposed once loading ends.
        using (FileStream stream = File.OpenRead(Path.Combine(w.Engine.AppPath, "RuntimeData", "Local.bin")))
        {
            DataTreeDictionary data = DataTreeConverter.LoadAuto(stream);
            LoadControl loadControl = new LoadControl(w, new ReferenceTranslator(), Engine.Version);
            // The world itself is the load root, so the saved data fills w directly.
            loadControl.SetLoadRoot(w);
            w.Load(data, loadControl);
        }
    }
    
    public static void BlankWorld(World w)
    {
        SetupWorldControllers(w);
        SetupBlankSkyBox(w);
    }

    public static void DebugWorld(World w)
    {
        SimplePlatform(w);

        var slot = w.AddSlot("Debug", persistent: true);
        slot.AttachComponent<DebugWorld>();
    }

    public static WorldAction LocalHome() => LocalWorld;
    /// <summary>
    /// Cloud and group homes do not load anything and show an error platform carrying the given
    /// text.
    /// </summary>
    public static WorldAction CloudHome(string text) => ErrorPlatform(text);
    public static WorldAction GroupHome(string text) => ErrorPlatform(text);
    
    public static WorldAction ErrorPlatform(string message)
    {
        return new WorldAction((w) =>
        {
            SimplePlatform(w);

            // A null or empty message leaves a plain platform.
            if (!string.IsNullOrEmpty(message))
            {
                SetupMessage(w, message);
            }
        });
    }

    public static void UtilityWorld(World w)
    {
        LocalWorld(w);
        // After the saved world loads, the "EngineReady" dynamic impulse is triggered on the root
        // slot through RunSynchronously.
        w.RunSynchronously(() => ProtoFluxHelper.DynamicImpulseHandler.TriggerDynamicImpulse(w.RootSlot, "EngineReady", false, null), false, null, false);
    }

    public static void SetupWorldControllers(World w)
    {
        //Controllers, avatar spawning
        Slot controllers = w.AddSlot("Controllers");
        controllers.AttachComponent<SimpleUserSpawn>();
        controllers.AttachComponent<CommonAvatarBuilder>();

        //Clipboard importer
        Slot clipboard = w.AddSlot("Clipboard Importer");
        clipboard.AttachComponent<ClipboardImporter>();
        
        //Spawn area
        Slot spawn = w.AddSlot("SpawnArea");
        // The spawn area sits 0.01 above the origin.
        spawn.GlobalPosition = new float3(0.0f, 0.01f, 0.0f);
        var spawnA = spawn.AttachComponent<CommonSpawnArea>();
        var spawnPoint = spawn.AttachComponent<CirclePointGenerator>();
        spawnA.SpawnPointGenerator.Target = spawnPoint;
        spawnPoint.Radius.Value = 4f;

        //Spawn area visual
        Slot visual = spawn.AddSlot("Visual");
        var circle = visual.AttachComponent<LegacyGlowCircle>();
        // The circle's radius is driven from the spawn generator, so changing the spawn radius
        // from 4 also resizes the visual.
        circle.Radius.DriveFrom(spawnPoint.Radius);
        circle.Height.Value = 0.2f;
        circle.Color.Value = new colorX(0.2f, 0.2f, 0.2f, 2f);

        var cylinder = visual.GetComponentInChildren<CylinderMesh>();
        cylinder.Sides.Value = 32;
    }

    public static void SetupSimpleSkyBox(World w, Light l, float exposure = 0.8f)
    {
        var s = w.AddSlot("Skybox");
        var a = s.AttachSkybox<ProceduralSkyMaterial>();
        a.Exposure.Value = exposure;
        // The sun is linked only when a light is given, and a null light leaves it unset.
        if (l != null)
        {
            a.Sun.Target = l;
        }
    }

    public static void SetupBlankSkyBox(World w)
    {
        var s = w.AddSlot("BlankSkybox");
        var a = s.AttachSkybox<GradientSkyMaterial>();
        a.BaseColor.Value = colorX.DarkGray;
    }
}
