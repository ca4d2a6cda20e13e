/*
 * Merges every mesh renderer under a root slot into one mesh and places it on a new sibling slot.
 * Renderer data is gathered on the world thread and merged in the background, with a read lock
 * held on each source mesh while it is appended. The result is saved to the local database as LZ4,
 * and the new slot, renderer, materials and optional grabbable, collider and object root are set
 * up back on the world thread. Skinned mode keeps bones and blendshapes as live references;
 * otherwise skinning and blendshapes are baked into the vertices. Receivers are then notified, and
 * the originals can be destroyed within one undo batch.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Undo;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace FenrefenEngine;

public static class MeshBaker
{
    /// <summary>
    /// Runs the bake as a global task so it can switch between background and world threads. The
    /// task yields null when avatar protection forbids the local user.
    /// </summary>
    public static Task<Slot> BakeMeshes(this Slot root, bool destroyOriginal, bool undoable, bool includeInactive = false, bool skinnedMeshMode = false, ComponentHandling grabbable = ComponentHandling.IfExists, ComponentHandling collider = ComponentHandling.IfExists, Slot? assetsSlot = null)
    {
         return root.StartGlobalTask(async delegate
        {
            return await root.BakeMeshesAsync(destroyOriginal, undoable, includeInactive, skinnedMeshMode, grabbable, collider, assetsSlot);
        });
    }
    /// <summary>
    /// Per-renderer snapshot taken on the world thread, so the background phase does not read live
    /// components. Skinned mode fills bones and blendshapes; otherwise transform, boneTransforms
    /// and blendshapeWeights are filled.
    /// </summary>
    private class MeshData
    {
        public float4x4? transform;
        public float4x4[] boneTransforms;
        public Dictionary<int, float> blendshapeWeights;

        public Mesh mesh;
        public MeshRenderer renderer;
        public List<IAssetProvider<Material>> materials;
        public List<Slot> bones;
        public List<Sync<float>> blendshapes;

        public AppendResult appendResult;
    }

    /// <summary>
    /// Submeshes are merged by material and topology together, so the same material used with two
    /// topologies produces two submeshes.
    /// </summary>
    private readonly struct MappingKey
    {
        public readonly IAssetProvider<Material> material;
        public readonly SubmeshTopology topology;

        public MappingKey(IAssetProvider<Material> material, SubmeshTopology topology)
        {
            this.material = material;
            this.topology = topology;
        }
    }

    private static async Task<Slot> BakeMeshesAsync(this Slot root, bool destroyOriginal, bool undoable, bool includeInactive = false, bool skinnedMeshMode = false, ComponentHandling grabbableHandling = ComponentHandling.IfExists, ComponentHandling colliderHandling = ComponentHandling.IfExists, Slot assetsSlot = null)
    {
        World world = root.World;

        bool simpleAvatarProtected = false;
        // One protection component the local user may not use cancels the whole bake. Any
        // protection found is carried over to the baked slot.
        foreach (FenrefenEngine.CommonAvatar.SimpleAvatarProtection avatarProtection in root.GetComponentsInChildren<FenrefenEngine.CommonAvatar.SimpleAvatarProtection>())
        {
            if (!avatarProtection.CanUse(root.LocalUser)) return null;
            simpleAvatarProtected = true;
        }

        List<MeshData> meshRendererDatas = new List<MeshData>();

        foreach (MeshRenderer m in root.GetComponentsInChildren<MeshRenderer>(filter: delegate (MeshRenderer m)
        {
            // In skinned mode plain MeshRenderers are skipped. Unless includeInactive is set,
            // disabled renderers and renderers on inactive slots are skipped too.
            if (skinnedMeshMode && ((m as SkinnedMeshRenderer) == null))
                return false;
            if (!includeInactive)
            {
                if (!m.Enabled || !m.Slot.IsActive)
                    return false;
            }
            return true;
        }))
        {
            var mesh = m.Mesh.Asset;
            // Renderers whose mesh asset is not loaded are skipped.
            if (mesh == null)
                continue;

            MeshData data = new MeshData
            {
                mesh = mesh,
            };

            if (!skinnedMeshMode)
                data.transform = m.Slot.GetLocalToSpaceMatrix(root);

            data.materials = m.Materials.ToList();
            data.renderer = m;
            if (m is SkinnedMeshRenderer skm)
            {
                if (skinnedMeshMode)
                {
                    data.bones = skm.Bones.ToList();
                    data.blendshapes = skm.BlendShapeWeights.Elements.ToList();
                }
                else
                {
                    data.boneTransforms = skm.GetBoneTransforms();
                    data.blendshapeWeights = skm.GetBlendshapeWeights();
                }
            }

            meshRendererDatas.Add(data);
        }

        // Everything after this runs off the world thread until the switch back below.
        await default(ToBackground);

        MeshX combined = new MeshX();
        var submeshMapping = new Dictionary<MappingKey, int>();
        List<Slot> allBones = new List<Slot>();
        List<List<Sync<float>>> allBlendshapes = new List<List<Sync<float>>>();
        // Shared token that pairs each read-lock request with its release in the finally block.
        object processToken = new object();
    
        foreach (MeshData data in meshRendererDatas)
        {
            int GetMaterialIndex (Submesh submesh)
            {
                // A submesh index past the end of the material list falls back to the last
                // material, and to null when the list is empty.
                IAssetProvider<Material> material = data.materials.ElementAtOrDefault(submesh.Index) ?? data.materials.LastOrDefault();
                MappingKey key = new MappingKey(material, submesh.Topology);
                if (!submeshMapping.TryGetValue(key, out var idx))
                {
                    // New keys get consecutive indices 0, 1, 2 as they are first seen, so the
                    // combined mesh has one submesh per distinct key.
                    idx = submeshMapping.Count;
                    submeshMapping.Add(key, idx);
                }
                return idx;
            }

            try
            {
                await data.mesh.RequestReadLock(processToken);
                MeshX appendData = data.mesh.Data;

                if ((data.renderer is SkinnedMeshRenderer) && !skinnedMeshMode)
                {
                    // baking skinned mesh to world space without bones, transform the vertices and blendshapes 
                    appendData = new MeshX(appendData);

                    // Baking happens on the copy made above, so the source mesh asset is left
                    // unchanged.
                    appendData.BakeBlendShapes(data.blendshapeWeights);

                    if(data.boneTransforms.Length > 0)
                        appendData.BakeSkinnedMesh(data.boneTransforms);
                }
                
                // Append applies the transform and maps each source submesh to a combined submesh
                // through GetMaterialIndex. The result records where bones and blendshapes ended
                // up.
                data.appendResult = combined.Append(appendData, true, ref data.transform, GetMaterialIndex);

                if (data.appendResult.boneMapping != null && data.bones != null)
                {
                    for (int i = 0; i < data.appendResult.boneMapping.Count; i++)
                    {
                        // A bone is added only when its mapped index is past the current end of
                        // allBones. This relies on new bones being mapped to consecutive indices
                        // after the existing ones.
                        if (data.appendResult.boneMapping[i] >= allBones.Count && i < data.bones.Count)
                        {
                            allBones.Add(data.bones[i]);
                        }
                    }
                }

                if (data.appendResult.blendshapeMapping != null && data.blendshapes != null)
                {
                    for (int i = 0; i < data.appendResult.blendshapeMapping.Count; i++)
                    {
                        var mappedIndex = data.appendResult.blendshapeMapping[i];
                        // Grows the list so mappedIndex is valid. Sources whose blendshapes map to
                        // the same combined blendshape gather all their weight fields in one inner
                        // list.
                        while (allBlendshapes.Count <= mappedIndex)
                        {
                            allBlendshapes.Add(new List<Sync<float>>());
                        }
                        if (i < data.blendshapes.Count)
                        {
                            allBlendshapes[mappedIndex].Add(data.blendshapes[i]);
                        }
                    }
                }
            }
            finally
            {
                data.mesh.ReleaseReadLock(processToken);
            }
        }

        // Saving runs in the background. ConfigureAwait(false) lets it resume on any thread until
        // the switch to the world thread.
        var meshUri = await root.Engine.LocalDB.SaveAssetAsync(combined, MeshX.Encoding.LZ4).ConfigureAwait(false);

        await default(ToWorld);

        // The baked slot is a sibling of the root and copies its transform, persistence, active
        // state and tag.
        Slot bakedRoot = root.Parent.AddSlot(name: root.Name + " (Baked)");
        bakedRoot.CopyTransform(root);
        bakedRoot.PersistentSelf = root.PersistentSelf;
        bakedRoot.ActiveSelf = root.ActiveSelf;
        bakedRoot.Tag = root.Tag;

        if (simpleAvatarProtected)
        {
            bakedRoot.AttachComponent<FenrefenEngine.CommonAvatar.SimpleAvatarProtection>();
        }

        // Without an explicit assets slot, a new child of the world's assets slot holds the
        // StaticMesh that points at the saved mesh.
        Slot assetsParent = assetsSlot ?? root.World.AssetsSlot.AddSlot(root.Name + " - Baked Mesh");
        StaticMesh staticMesh = assetsParent.AttachComponent<StaticMesh>();
        staticMesh.URL.Value = meshUri;

        MeshRenderer resultRenderer;

        if (skinnedMeshMode)
        {
            var smr = bakedRoot.AttachComponent<SkinnedMeshRenderer>();
            smr.Mesh.Target = staticMesh;

            smr.Bones.AddRange(allBones);

            for (int i = 0; i < allBlendshapes.Count; i++)
            {
                Sync<float> newShape = smr.BlendShapeWeights.Add();
                foreach (var oldShape in allBlendshapes[i])
                {
                    if(oldShape != null)
                    {
                        // Every ISyncRef in the world that targets an old weight field is moved to
                        // the new one, so drivers of the originals drive the baked blendshape.
                        // Each old field costs one scan of the whole world.
                        world.ForeachWorldElement<ISyncRef>(delegate (ISyncRef syncRef)
                        {
                            if (syncRef.Target != oldShape)
                                return;
                            syncRef.Target = newShape;
                        }, null);
                    }
                }
            }

            resultRenderer = smr;
        }
        else
        {
            resultRenderer = bakedRoot.AttachComponent<MeshRenderer>();
            resultRenderer.Mesh.Target = staticMesh;
            var grabbable = root.GetComponentInChildren<Grabbable>();
            bool hasGrabbable = false;
            // IfExists and AlwaysAdd copy the first grabbable found anywhere under the root. AlwaysAdd
            // attaches a fresh scalable one when none was copied.
            if (grabbable != null && (grabbableHandling == ComponentHandling.IfExists || grabbableHandling == ComponentHandling.AlwaysAdd))
            {
                bakedRoot.DuplicateComponent(grabbable);
                hasGrabbable = true;
            }
            else if (grabbableHandling == ComponentHandling.AlwaysAdd)
            {
                grabbable = bakedRoot.AttachComponent<Grabbable>();
                grabbable.Scalable.Value = true;
                hasGrabbable = true;
            }

            // NeverAdd never adds a collider and AlwaysAdd always adds one. IfExists adds one only
            // when a grabbable was copied or created.
            if ((hasGrabbable && colliderHandling != ComponentHandling.NeverAdd) || colliderHandling == ComponentHandling.AlwaysAdd)
            {
                var collider = bakedRoot.AttachComponent<MeshCollider>();
                collider.Mesh.Target = staticMesh;
            }

            if (root.GetComponent<ObjectRoot>() != null)
                bakedRoot.AttachComponent<ObjectRoot>();
        }


        // One material slot per distinct material and topology key gathered in GetMaterialIndex.
        foreach (var kvp in submeshMapping)
        {
            resultRenderer.Materials.Add(kvp.Key.material);
        }

        // Receivers are notified before any original is destroyed, so they can still reach the
        // original slots.
        root.GetComponentsInChildren<IMeshBakeEventReceiver>()
            .ForEach((IMeshBakeEventReceiver r) =>
            {
                r.OnMeshBaked(resultRenderer, destroyOriginal);
            });

        if (undoable)
        {
            world.BeginUndoBatch(root.GetLocalized("Undo.BakeMeshes", null, "name", root.Name));
            // The spawn undo point is recorded before the destroys, so the spawn and the destroys
            // fall in the same batch and undo as one step.
            bakedRoot.CreateSpawnUndoPoint();
        }

        if (destroyOriginal)
        {
            if (skinnedMeshMode)
            {
                foreach (var data in meshRendererDatas)
                {
                    Slot renderSlot = data.renderer.Slot;
                    if (undoable)
                    {
                        data.renderer.UndoableDestroy();
                    }
                    else
                    {
                        data.renderer.Destroy();
                    }
                    // In skinned mode, slots that still hold components after losing their
                    // renderer are moved under the baked root, so they survive the root's
                    // destruction.
                    if (renderSlot.ComponentCount > 0)
                    {
                        renderSlot.Parent = bakedRoot;
                    }
                }
            }
            if (undoable)
            {
                root.UndoableDestroyPreservingAssets();
            }
            else
            {
                // Destroys the original hierarchy except bakedRoot, keeping its assets.
                root.DestroyPreservingAssets(bakedRoot, true);
            }
        }

        if (undoable)
        {
            world.EndUndoBatch();
        }

        return bakedRoot;
    }
}
