/*
 * Switches a driven material list between stored sets. Whenever something changes, it copies the
 * set chosen by ActiveSetIndex into Target and resizes Target to match. SetupFromMeshRenderer,
 * also run from an inspector button, stores a renderer's current materials as a new set and takes
 * that renderer's material list as the target. AddHomogenousSet adds a set that repeats one
 * material for every current entry of the target.
 */
using Elements.Core;
using Elements.Assets;
using System.Linq;
using SkyFrost.Base;
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Rendering/Drivers" })]
public class MaterialSet : Component, ICustomInspector
{
    public readonly Sync<int> ActiveSetIndex;

    public readonly DriveRef<SyncAssetList<Material>> Target;

    public readonly SyncList<SyncAssetList<Material>> Sets;

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        // No sets or a negative index empties the target.
        if (Sets.Count == 0 || ActiveSetIndex.Value < 0)
        {
            Target.Target.Clear();
            return;
        }
        // The index wraps: with 3 sets, index 4 picks set 1.
        SyncAssetList<Material> syncAssetList = Sets[ActiveSetIndex % Sets.Count];
        // An exact count drops leftover entries from a longer previous set.
        Target.Target.EnsureExactCount(syncAssetList.Count);
        for (int i = 0; i < syncAssetList.Count; i++)
        {
            Target.Target[i] = syncAssetList[i];
        }
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Setup From Mesh Renderer", OnSetupFromMeshRenderer);
    }

    [SyncMethod(typeof(Delegate), new string[] { })]
    private void OnSetupFromMeshRenderer(IButton button, ButtonEventData eventData)
    {
        MeshRenderer component = Slot.GetComponent<MeshRenderer>();
        if (component != null)
        {
            SetupFromMeshRenderer(component);
        }
    }

    public void SetupFromMeshRenderer(MeshRenderer meshRenderer)
    {
        SyncAssetList<Material> syncAssetList = Sets.Add();
        foreach (IAssetProvider<Material> item in meshRenderer.Materials)
        {
            syncAssetList.Add(item);
        }
        // The target is assigned after copying, so the new set holds the renderer's original
        // materials.
        Target.Target = meshRenderer.Materials;
    }

    public void AddHomogenousSet(IAssetProvider<Material> material)
    {
        // The target is required because its count sets the set's size.
        if (Target.Target == null)
        {
            throw new InvalidOperationException("Cannot add homogenous set without the target being assigned");
        }
        SyncAssetList<Material> syncAssetList = Sets.Add();
        // Matches the target's current count, for example 3 entries give three copies; later
        // changes to the target's size don't update this set.
        for (int i = 0; i < Target.Target.Count; i++)
        {
            syncAssetList.Add(material);
        }
    }
}
