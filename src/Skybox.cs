using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Rendering")]
public partial class Skybox : Component, ICustomInspector
{
    public readonly AssetRef<Material> Material;
    public readonly RawOutput<bool> IsActive;

    public override int Version => 1;

    public static string ACTIVE_SKYBOX_KEY => "Skybox";
    
    /// <summary>
    /// Active means this component holds the world key. The setter only assigns or removes the key
    /// when the state actually changes, so setting the same value twice does nothing.
    /// </summary>
    public bool ActiveSkybox
    {
        get => HasKey(ACTIVE_SKYBOX_KEY);
        set
        {
            if (!ActiveSkybox && value) AssignKey(ACTIVE_SKYBOX_KEY, 0);
            if (ActiveSkybox && !value) RemoveKey(ACTIVE_SKYBOX_KEY);
        }
    }
    
    /// <summary>
    /// Makes this skybox active when no skybox in the world is active.
    /// </summary>
    private void CheckActiveSkyboxes()
    {
        // Claims the key only when nothing in the world holds it, so starting a second skybox
        // never takes over from the active one.
        if (!World.IsKeyInUse(ACTIVE_SKYBOX_KEY)) ActiveSkybox = true;
    }

    /// <summary>
    /// Set the skybox material to listen to asset updates.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        Material.ListenToAssetUpdates = true;
    }

    /// <summary>
    /// Check if skybox is currently active.
    /// </summary>
    protected override void OnStart()
    {
        CheckActiveSkyboxes();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // IsActive mirrors key ownership and is recomputed on every change pass.
        IsActive.Value = ActiveSkybox;
    }

    public override void OnFocusChanged(World.WorldFocus focus)
    {
        CheckActiveSkyboxes();
        MarkChangeDirty();
        // Marks changes now and again one second later, so IsActive is refreshed twice after a
        // focus change.
        RunInSeconds(1f, MarkChangeDirty);
    }

    /// <summary>
    /// Set the active skybox here.
    /// </summary>
    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui, null);
        ui.Button("Inspector.Skybox.SetActiveSkybox".AsLocaleKey(), SetActive);
    }

    /// <summary>
    /// Lights the world ambiently from this skybox: a probe that renders only the sky whenever the
    /// material changes, its harmonics, and an ambient light driven from them.
    /// </summary>
    public void SetupAmbientLight()
    {
        var probe = Slot.AttachComponent<ReflectionProbe>();
        probe.ProbeType.Value = ReflectionProbeType.OnChanges;
        probe.SkyboxOnly.Value = true;
        probe.ChangesSources.Add().Target = Material.Target;
        var sh2 = Slot.AttachComponent<ReflectionProbeSH2>();
        sh2.Probe.Target = probe;
        Slot.AttachComponent<AmbientLightSH2>().AmbientLight.DriveFrom(sh2.ComputedSH);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void SetActive(IButton button, ButtonEventData eventData) => ActiveSkybox = true;

    [SyncMethod(typeof(Action), [])]
    public void SetActive() => ActiveSkybox = true;

    /// <summary>
    /// Sets up the ambient light for data from the first version, and injects a transparent unlit material
    /// when data saved without the NetCore feature flag has no material.
    /// </summary>
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Type version 0 is data saved before Version became 1. Ambient light setup waits until
        // loading finishes.
        if (control.GetTypeVersion(GetType()) == 0)
        {
            control.OnLoaded(this, SetupAmbientLight);
        }
        if (control.GetFeatureFlag("NetCore") == null)
        {
            control.OnLoaded(this, () =>
            {
                // Runs after load, and only if no material was loaded. A clear, alpha-blended
                // unlit material keeps the skybox valid without visibly drawing anything.
                if (Material.Target != null) return;
                UniLog.Log($"Skybox material is null! Injecting fake material for compatibility. On:\n{this}");
                var unlitMaterial = Slot.AttachComponent<UnlitMaterial>();
                unlitMaterial.BlendMode.Value = BlendMode.Alpha;
                unlitMaterial.TintColor.Value = colorX.Clear;
                Material.Target = unlitMaterial;
            });
        }
    }
}
