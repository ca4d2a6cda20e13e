/*
 * Ties a transform to one triangle of a skinned mesh and caches which bones and blend shapes can
 * move that triangle. EnsureComputeData rebuilds the cache only when the mesh instance or
 * TriangleIndex changes. PrepareCompute returns the mesh only when a computation can run, and
 * returns null otherwise. The inspector button starts the asynchronous parameter computation and
 * reports the outcome on the button. OnLoading upgrades data saved at type version 0, converting
 * LocalScale from the renderer's slot space into the parent's space.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public partial class SkinnedMeshPositioner : Component, ICustomInspector, IWorker
{
    public readonly SyncRef<SkinnedMeshRenderer> Skin;
    public readonly Sync<int> TriangleIndex;
    public readonly Sync<float3> BarycentricCoordinate;
    public readonly Sync<float3> LocalPosition;
    public readonly Sync<floatQ> LocalRotation;
    public readonly Sync<float3> LocalScale;
    public readonly FieldDrive<float3> PositionDrive;
    public readonly FieldDrive<floatQ> RotationDrive;
    public readonly FieldDrive<float3> ScaleDrive;
    public readonly Sync<bool> AlwaysUseFlatNormal;

    /// <summary>
    /// Raising this from 0 to 1 is what lets OnLoading recognise older saves that need LocalScale
    /// converted.
    /// </summary>
    public override int Version => 1;

    private MeshX? _cachedMesh;
    private int _cachedIndex;
    private Triangle _cachedTriangle;
    private int[] _boneIndexes;
    private int[] _blendshapeIndexes;

    /// <summary>
    /// The cache key is the mesh reference plus TriangleIndex, so a new mesh object invalidates it
    /// even when it has the same content.
    /// </summary>
    private void EnsureComputeData(MeshX mesh)
    {
        if (ReferenceEquals(mesh, _cachedMesh) && TriangleIndex.Value == _cachedIndex)
            return;

        _cachedMesh = mesh;
        _cachedIndex = TriangleIndex;
        _cachedTriangle = mesh.GetTriangleFromAllTriangleSubmeshes(_cachedIndex);

        // Each vertex has four binding slots, and a slot with a negative bone index is skipped;
        // the set removes bones shared by the three vertices.
        HashSet<int> boneIndexes = new HashSet<int>();
        // bone indexes
        for (int i = 0; i < 3; i++)
        {
            int vertex = _cachedTriangle.GetVertexIndexUnsafe(i);
            BoneBinding binding = mesh.RawBoneBindings[vertex];
            for (int j = 0; j < 4; j++)
            {
                binding.GetBinding(j, out int boneIndex, out float weight);
                if (boneIndex >= 0)
                {
                    boneIndexes.Add(boneIndex);
                }
            }
        }
        _boneIndexes = boneIndexes.ToArray();
        // Bone indexes are sorted ascending, while the blend shape indexes below keep the set's
        // enumeration order.
        Array.Sort(_boneIndexes);

        // blendshape indexes
        boneIndexes.Clear();
        foreach (var blendshape in mesh.BlendShapes)
        {
            // A blend shape counts as soon as any one of the three vertices is affected.
            bool affected = false;
            for (int i = 0; i < 3; i++)
            {
                int vertex = _cachedTriangle.GetVertexIndexUnsafe(i);
                if (blendshape.AffectsVertex(vertex))
                {
                    affected = true;
                    break;
                }
            }
            if (affected)
            {
                boneIndexes.Add(blendshape.Index);
            }
        }
        _blendshapeIndexes = boneIndexes.ToArray();
    }

    /// <summary>
    /// Example: with TotalTriangleCount 100, index 99 passes and index 100 or -1 returns null, as
    /// do a missing renderer, asset or data, or a mesh without bone bindings.
    /// </summary>
    private MeshX? PrepareCompute()
    {
        // index is negative
        if (TriangleIndex.Value < 0)
            return null;

        // check mesh
        var mesh = Skin.Target?.Mesh?.Asset?.Data;
        if (mesh is null)
            return null;

        // check for bone bindings
        if (!mesh.HasBoneBindings)
            return null;

        // check triangle index
        if (TriangleIndex.Value >= mesh.TotalTriangleCount)
            return null;

        return mesh;
    }

    [SyncMethod(typeof(Delegate), null)]
    private void ComputeParameters(IButton button, ButtonEventData eventData)
    {
        // The button is disabled while the task runs, so it cannot be pressed twice at once.
        button.LabelText = "Computing...";
        button.Enabled = false;

        StartTask(async () =>
        {
            bool success = await ComputeParameters();
            // On success the button stays disabled; only a failure re-enables it for a retry.
            if (success)
            {
                button.LabelText = "Computed!";
            }
            else
            {
                button.LabelText = "FAILED!";
                button.Enabled = true;
            }
        });
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Compute parameters", ComputeParameters);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // Only version 0 data is converted, and the conversion is deferred until the load finishes
        // so that Skin and Slot.Parent are resolved.
        if (control.GetTypeVersion(GetType()) == 0)
        {
            control.OnLoaded(this, () =>
            {
                var rendererSpace = Skin.Target?.Slot;
                // If Skin has no target, the null propagates and LocalScale is left unchanged.
                var newScale = rendererSpace?.LocalScaleToSpace(LocalScale, Slot.Parent);
                if (newScale.HasValue)
                {
                    LocalScale.Value = newScale.Value;
                }
            });
        }
    }
}
