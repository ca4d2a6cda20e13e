/*
 * Moves a source rig's meshes and bones onto a target rig. TransferRig maps named source bones to
 * target slots in three passes: by bone name, then by VRIK bone reference index, then by copying
 * leftovers under an already mapped parent through Transplant. Each target SkinnedMeshRenderer is
 * then paired with a source renderer by FindClosestRenderer and takes that renderer's mesh,
 * blend-shape count and translated bones, and the target rig's bone list is replaced by the mapped
 * slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.FinalIK;

namespace FenrefenEngine
{
    public static class RigHelper
    {
        public static void TransferRig(Rig source, Rig target)
        {
            // Get all renderers, start with the source model.
            var sourceModelSlot = source.Slot;
            var targetModelSlot = target.Slot;
            List<SkinnedMeshRenderer> sourceModelRenderers = sourceModelSlot.GetComponentsInChildren<SkinnedMeshRenderer>();
            List<SkinnedMeshRenderer> targetModelRenderers = targetModelSlot.GetComponentsInChildren<SkinnedMeshRenderer>();

            // Target bones indexed by name; for a repeated name the first bone wins and later ones
            // are only logged, and null bones or names are skipped.
            Dictionary<string, Slot> newSlots = new Dictionary<string, Slot>();

            foreach (Slot targetBone in target.Bones)
            {
                if (targetBone?.Name != null)
                {
                    if (!newSlots.ContainsKey(targetBone.Name))
                    {
                        newSlots.Add(targetBone.Name, targetBone);
                    }
                    else
                    {
                        UniLog.Warning("Duplicate bone name on target rig during rig transfer: " + targetBone);
                    }
                }
            }
            Dictionary<Slot, Slot> translatedBones = new Dictionary<Slot, Slot>();
            // Named source bones with no same-named target, left for the VRIK and transplant
            // passes.
            HashSet<Slot> slots = new HashSet<Slot>();
            foreach (Slot sourceBone in source.Bones)
            {
                if (sourceBone?.Name != null)
                {
                    if (newSlots.TryGetValue(sourceBone.Name, out var newSlot))
                    {
                        translatedBones.Add(sourceBone, newSlot);
                        continue;
                    }
                    slots.Add(sourceBone);
                }
            }

            // If match by name failed, attempt to do a positional match with the IK targets
            VRIK sourceVRIK = source.Slot.GetComponentInParentsOrChildren<VRIK>();
            VRIK targetVRIK = target.Slot.GetComponentInParentsOrChildren<VRIK>();
            if (sourceVRIK != null && targetVRIK != null)
            {
                // Reference i of the source solver is mapped to reference i of the target; only
                // source references not yet mapped are taken, and each one taken leaves the
                // pending set.
                for (int i = 0; i < sourceVRIK.Solver.BoneReferences.ReferenceCount; i++)
                {
                    Slot sourceRef = sourceVRIK.Solver.BoneReferences[i];
                    if (sourceRef != null && !translatedBones.ContainsKey(sourceRef))
                    {
                        Slot targetRef = targetVRIK.Solver.BoneReferences[i];
                        if (targetRef != null)
                        {
                            translatedBones.Add(sourceRef, targetRef);
                            slots.Remove(sourceRef);
                        }
                    }
                }
            }

            // Running after the name and VRIK passes lets Transplant anchor copies on parents
            // those passes mapped; a failed transplant is still recorded, with a null target.
            foreach (Slot leftoverBone in slots)
            {
                Slot transplanted = Transplant(leftoverBone, source.Slot, translatedBones);
                if (transplanted == null)
                {
                    UniLog.Warning("Could not transplant source bone: " + leftoverBone);
                }
                translatedBones.Add(leftoverBone, transplanted);
            }

            
            foreach (SkinnedMeshRenderer targetRenderer in targetModelRenderers)
            {
                SkinnedMeshRenderer closestRenderer = FindClosestRenderer(targetRenderer, sourceModelRenderers, targetModelRenderers);
                if (closestRenderer == null)
                {
                    continue;
                }
                Dictionary<string, int> sourceIndices = new Dictionary<string, int>();
                for (int i = 0; i < closestRenderer.BlendShapeWeights.Count; i++)
                {
                    sourceIndices.Add(closestRenderer.BlendShapeName(i), i);
                }
                // Reorders the target blend-shape weights toward the source order: a slot is
                // inserted when the source index is further ahead, and a name missing from the
                // source is dropped. Names are read by their own index, so after RemoveAt the
                // next weight is checked against its own name.
                for (int weightIndex = 0, nameIndex = 0; weightIndex < targetRenderer.BlendShapeWeights.Count; weightIndex++, nameIndex++)
                {
                    // With target names X, A and source holding only A at index 0: X is removed,
                    // weightIndex stays 0 while nameIndex moves to 1, A's source index 0 is not
                    // ahead of 0, and the loop ends with one weight.
                    string key = targetRenderer.BlendShapeName(nameIndex);
                    if (sourceIndices.TryGetValue(key, out var sourceIndex))
                    {
                        if (sourceIndex > weightIndex)
                        {
                            targetRenderer.BlendShapeWeights.Insert(weightIndex);
                        }
                    }
                    else
                    {
                        targetRenderer.BlendShapeWeights.RemoveAt(weightIndex);
                        weightIndex--;
                    }
                }
                // Pads until the weight count equals the source renderer's.
                while (targetRenderer.BlendShapeWeights.Count < closestRenderer.BlendShapeWeights.Count)
                {
                    targetRenderer.BlendShapeWeights.Add();
                }
                targetRenderer.Mesh.Target = closestRenderer.Mesh.Target;
                // The bone list is rebuilt in the source renderer's order so the copied mesh's
                // bone indices point at the matching translated slots; each of that renderer's
                // bones needs an entry in translatedBones, or the indexer throws.
                targetRenderer.Bones.Clear();
                foreach (Slot sourceBone in closestRenderer.Bones)
                {
                    targetRenderer.Bones.Add(translatedBones[sourceBone]);
                }
            }
            
            VRIKAvatar vrikAvatar = target.Slot.GetComponentInParentsOrChildren<VRIKAvatar>();
            // Viseme setup is tried only under a VRIKAvatar that has no VisemeAnalyzer below it
            // yet.
            if (vrikAvatar != null && vrikAvatar.Slot.GetComponentInChildren<VisemeAnalyzer>() == null)
            {
                AvatarCreator.TrySetupVisemes(vrikAvatar.Slot);
            }
            target.Bones.Clear();
            target.Bones.AddRange(translatedBones.Values);
        }

        /// <summary>
        /// An exact slot-name match wins first; otherwise the source with the closest mesh vertex
        /// count is picked, skipping sources without a loaded asset. Ties keep the earlier one: for
        /// a 1000-vertex target, sources of 900 and 1100 both differ by 100 and the first stays.
        /// Null comes back when the target has no mesh asset or no source has one.
        /// </summary>
        private static SkinnedMeshRenderer FindClosestRenderer(SkinnedMeshRenderer target, List<SkinnedMeshRenderer> sources, List<SkinnedMeshRenderer> targets)
        {
            foreach (SkinnedMeshRenderer source in sources)
            {
                if (source.Slot.Name == target.Slot.Name)
                {
                    return source;
                }
            }
            if (target.Mesh.Asset == null)
            {
                return null;
            }
            // find closest vertex count
            int vertexCount = target.Mesh.Asset.Data.VertexCount;
            int closestDifference = int.MaxValue;
            SkinnedMeshRenderer result = null;
            foreach (SkinnedMeshRenderer source in sources)
            {
                if (source.Mesh.Asset != null)
                {
                    int difference = MathX.Abs(source.Mesh.Asset.Data.VertexCount - vertexCount);
                    if (difference < closestDifference)
                    {
                        closestDifference = difference;
                        result = source;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Known mappings are returned as they are; a slot directly under the source model root
        /// yields null, and any other slot needs its parent mapped first, recursively.
        /// </summary>
        private static Slot Transplant(Slot sourceSlot, Slot root, Dictionary<Slot, Slot> translatedBones)
        {
            if (translatedBones.TryGetValue(sourceSlot, out Slot value))
            {
                return value;
            }
            if (sourceSlot.Parent == root)
            {
                return null;
            }
            Slot parentSlot = Transplant(sourceSlot.Parent, root, translatedBones);
            if (parentSlot == null)
            {
                return null;
            }
            // Reusing a same-named slot under the mapped parent keeps a parent shared by several
            // leftover bones from being copied twice, since results for intermediate parents are
            // not stored in translatedBones.
            Slot hierarchySlot = parentSlot.FindChild(sourceSlot.Name);
            if (hierarchySlot == null)
            {
                hierarchySlot = parentSlot.FindChild((Slot s) => s.Name == sourceSlot.Name);
            }
            if (hierarchySlot != null)
            {
                return hierarchySlot;
            }
            hierarchySlot = sourceSlot.Duplicate(parentSlot);
            // The copy gets the source's local position, rotation and scale, so it keeps the same
            // pose relative to its new parent.
            hierarchySlot.LocalPosition = sourceSlot.LocalPosition;
            hierarchySlot.LocalRotation = sourceSlot.LocalRotation;
            hierarchySlot.LocalScale = sourceSlot.LocalScale;
            return hierarchySlot;
        }
    }
}
