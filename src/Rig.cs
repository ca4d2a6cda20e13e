/*
 * Keeps a synced list of a skinned model's bone slots and derives bone trees, mesh bone nodes and
 * bone lookups from it. Inspector buttons call private sync methods that strip capsule colliders
 * or create and clear debug bone visuals. The list is filled from the bones of every
 * SkinnedMeshRenderer below the rig's slot, both when a rig is generated for a hierarchy and when
 * data saved at type version 0 loads without any non-null bone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    [Category(new string[] { "Rendering" })]
    public partial class Rig : Component, ICustomInspector
    {
        // Matches the literal tag that the static ClearDebugSkeleton searches by.
        private const string DEBUG_BONE_TAG = "RIG_DEBUG";
        public readonly SyncRefList<Slot> Bones;

        public override int Version => 1;

        // A null filter keeps every entry of Bones; otherwise only slots passing the filter reach
        // the tree builder.
        public List<BoneNode> GenerateBoneHierarchies(Func<Slot, bool> filter = null)
        {
            IEnumerable<Slot> bones = this.Bones;
            if (filter != null)
            {
                bones = bones.Where(filter);
            }
            return BoneNode.ConstructBoneNodeHiearchies(bones);
        }

        public List<MeshBoneNode> GenerateMeshBoneNodes(Slot meshSpace, Dictionary<MeshBoneNode, BoneNode> mapping = null)
        {
            return MeshBoneNodeHelper.Construct(GenerateBoneHierarchies(), meshSpace, mapping);
        }

        public bool IsBone(Slot slot)
        {
            return Bones.Contains(slot);
        }

        public void BuildInspectorUI(UIBuilder ui)
        {
            WorkerInspector.BuildInspectorUI(this, ui);

            ui.Button("Inspector.Rig.CleanupBoneColliders".AsLocaleKey(), CleanupBoneColliders);
            ui.Button("Inspector.Rig.GenerateDebugVisuals".AsLocaleKey(), GenerateDebugVisual);
            ui.Button("Inspector.Rig.ClearDebugVisuals".AsLocaleKey(), ClearDebugVisual);
        }

        [SyncMethod(typeof(Action<IButton, ButtonEventData>), new string[0])]
        private void CleanupBoneColliders(IButton button, ButtonEventData eventData)
        {
            // Disabling the button first makes the cleanup one-shot for that button.
            button.Enabled = false;
            foreach (CapsuleCollider capsuleCollider in base.Slot.GetComponentsInChildren<CapsuleCollider>())
            {
                Slot slot = capsuleCollider.Slot;
                capsuleCollider.Destroy();
                // A slot emptied by removing its collider is deleted only if nothing else is left
                // on it and it is not a bone, so bone slots survive.
                if (slot.ComponentCount == 0 && slot.ChildrenCount == 0 && !Bones.Contains(slot))
                {
                    slot.Destroy();
                }
            }
            button.LabelText = "Done!";
        }

        [SyncMethod(typeof(Action<IButton, ButtonEventData>), new string[0])]
        private void GenerateDebugVisual(IButton button, ButtonEventData eventData)
        {
            this.GenerateDebugSkeleton();
        }

        [SyncMethod(typeof(Action<IButton, ButtonEventData>), new string[0])]
        private void ClearDebugVisual(IButton button, ButtonEventData eventData)
        {
            this.ClearDebugSkeleton();
        }

        // Clearing first keeps repeated calls from stacking visuals; material and radius go
        // unchanged to the per-tree overload.
        public void GenerateDebugSkeleton(IAssetProvider<Material> material = null, float radius = 0.01f)
        {
            this.ClearDebugSkeleton();
            foreach (BoneNode hierarchy in GenerateBoneHierarchies())
            {
                GenerateDebugVisual(hierarchy, material, radius);
            }
        }

        public void ClearDebugSkeleton()
        {
            // The tagged search starts at the root bone slot of each tree.
            foreach (BoneNode hierarchy in GenerateBoneHierarchies())
            {
                ClearDebugSkeleton(hierarchy.bone);
            }
        }

        public static void ClearDebugSkeleton(Slot root)
        {
            foreach (Slot childrenWithTag in root.GetChildrenWithTag("RIG_DEBUG"))
            {
                childrenWithTag.Destroy();
            }
        }

        public void AutoRepair()
        {
            // All is also true for an empty list, so an empty rig and one holding only null
            // references are both rebuilt, while any non-null entry leaves the list as it is.
            if (Bones.All((Slot s) => s == null))
            {
                this.Bones.Clear();
                foreach (SkinnedMeshRenderer renderer in this.Slot.GetComponentsInChildren<SkinnedMeshRenderer>())
                {
                    // AddRangeUnique keeps a bone shared by several renderers only once.
                    Bones.AddRangeUnique(renderer.Bones);
                }
            }
        }

        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            base.OnLoading(node, control);
            // Only data saved at type version 0 is repaired, and the repair goes through
            // RunSynchronously instead of being called inline here.
            if (control.GetTypeVersion(this.GetType()) == 0)
            {
                base.RunSynchronously(AutoRepair);
            }
        }
    }

    public static class RigExtensions
    {
        public static Rig GenerateRigFromHierarchy(this Slot slot)
        {
            // A new Rig is attached on every call, without checking for an existing one.
            Rig rig = slot.AttachComponent<Rig>();
            foreach (SkinnedMeshRenderer renderer in slot.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                rig.Bones.AddRangeUnique(renderer.Bones);
            }
            return rig;
        }

        /// <summary>
        /// The starting slot always becomes the root node, whatever the filter says.
        /// </summary>
        public static BoneNode SlotHierarchyToBoneHiearchy(this Slot slot, Func<Slot, bool> filter = null)
        {
            BoneNode result = new BoneNode(slot);
            foreach (Slot child in slot.Children)
            {
                child.SlotHierarchyToBoneHiearchy(result, filter);
            }
            return result;
        }

        private static void SlotHierarchyToBoneHiearchy(this Slot slot, BoneNode parentNode, Func<Slot, bool> filter = null)
        {
            // A rejected slot gets no node, but its children still attach to the nearest accepted
            // ancestor: with A > B > C and B rejected, C becomes a child of A.
            if (filter == null || filter(slot))
            {
                BoneNode boneNode = new BoneNode(slot);
                boneNode.parent = parentNode;
                parentNode.children.Add(boneNode);
                parentNode = boneNode;
            }
            foreach (Slot child in slot.Children)
            {
                child.SlotHierarchyToBoneHiearchy(parentNode, filter);
            }
        }

        /// <summary>
        /// Walks up from the slot itself to the first bone of the Rig found by
        /// GetComponentInParents; the root slot is never checked, and null comes back when there is
        /// no Rig or no bone on the way.
        /// </summary>
        public static Slot GetBone(this Slot slot)
        {
            Rig rig = slot.GetComponentInParents<Rig>();
            if (rig == null)
            {
                return null;
            }
            Slot current = slot;
            while (!current.IsRootSlot)
            {
                if (rig.IsBone(current))
                {
                    return current;
                }
                current = current.Parent;
            }
            return null;
        }
    }
}
