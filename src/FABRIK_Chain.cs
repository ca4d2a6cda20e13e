/*
 * Holds a synced list of bones that form an inverse-kinematics chain, plus a StrikePose bone chain
 * created in OnAwake, and notes when the list's structure changes. SetupFrom fills the list from a
 * rig's bone hierarchies. Effector slots feed target poses, in this slot's local space, into each
 * bone's mapped effector, and results are written back bone by bone. A debug helper draws a
 * StrikePose chain's bones as spheres joined to their parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using StrikePose;

namespace FenrefenEngine;

[InspectorHeader("Inspector.NewSystem.Warning", 200)]
[Category(["Transform/Inverse Kinematics"])]
public class FABRIK_Chain : Component
{
    public readonly Sync<int> MaxIterations;
    public readonly SyncList<ChainBone> Bones;

    [NonPersistent]
    public readonly Sync<bool> ShowDebugVisuals;

    private StrikePose.BoneChain _chain;
    private bool _chainIsValid = false;

    protected override void OnAwake()
    {
        base.OnAwake();
        MaxIterations.Value = 8;
        _chain = new StrikePose.BoneChain();
        // Any change to the bone list only marks the structure dirty; nothing is rebuilt at this
        // point.
        Bones.Changed += Bones_Changed;
    }

    /// <summary>
    /// Is a bone part of the IK chain?
    /// </summary>
    public bool HasBone(Slot bone)
    {
        return (TryGetChainBone(bone) != null);
    }

    public ChainBone TryGetChainBone(Slot bone)
    {
        if (bone == null)
            return null;
        // Linear search that returns the first entry whose Bone targets the slot, so with
        // duplicate entries only the earliest is found; yields null when none matches.
        return Bones.FirstOrDefault(b => b.Bone.Target == bone);
    }

    /// <summary>
    /// Try to get an effector on the bone, if it has one
    /// </summary>
    public Slot TryGetBoneEffector(Slot bone)
    {
        // Null both when the slot is not in the chain and when its entry has no effector target.
        return TryGetChainBone(bone)?.Effector.Target;
    }

    public void SetupFrom(Rig rig)
    {
        // Clearing first makes setup replace the existing bones rather than append to them; each
        // hierarchy root gets a null parent.
        Bones.Clear();
        foreach (var bone in rig.GenerateBoneHierarchies())
            SetupFrom(bone, null);
    }

    /// <summary>
    /// Adds the node's bone, then recurses depth-first into its children with the new entry as
    /// their parent, so each parent precedes its children in Bones. For a root with children A and
    /// B, where A has child C, the order is root, A, C, B.
    /// </summary>
    private void SetupFrom(BoneNode node, ChainBone parent)
    {
        var bone = Bones.Add();
        bone.Bone.Target = node.bone;
        bone.ParentBone.Target = parent;
        bone.SetupFromBone();
        if (node.children != null)
            foreach (var child in node.children)
                SetupFrom(child, bone);
    }

    private void Bones_Changed(IChangeable obj)
    {
        _structureDirty = true;
    }

    private bool _structureDirty = true;
    /// <summary>
    /// Entries whose MappedEffector gets refreshed on each UpdateEffectors pass.
    /// </summary>
    private List<ChainBone> _effectorBones = [];
    private void UpdateEffectors()
    {
        foreach (var bone in _effectorBones)
        {
            var target = bone.Effector.Target;
            // A cleared effector target flags the structure for rebuilding instead of feeding a
            // stale pose, and the loop carries on with the remaining bones.
            if (target == null)
            {
                _structureDirty = true;
                continue;
            }
            var effector = bone.MappedEffector;
            // The effector's global pose is converted into this component's slot space before it
            // is handed to the solver.
            effector.TargetPosition = Slot.GlobalPointToLocal(target.GlobalPosition);
            effector.TargetRotation = Slot.GlobalRotationToLocal(target.GlobalRotation);
        }
    }

    private void WriteBackResults()
    {
        foreach (var bone in Bones)
            bone.WriteBackResult();
    }

    /// <summary>
    /// One bone entry with an optional effector slot, its priority, and start and end stiffness
    /// limited to 0..1; MappedEffector links it to the solver's effector object.
    /// </summary>
    public class ChainBone : ParentableChainBone<ChainBone>
    {
        public readonly SyncRef<Slot> Effector;
        public readonly Sync<int> EffectorPriority;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> StartStiffness;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> EndStiffness;

        internal StrikePose.Effector MappedEffector;
    }
}

public static class StrikePoseHelper
{
    public static void DebugDrawBones(this DebugManager debug, BoneChain chain, Slot space)
    {
        foreach (var current in chain.Bones)
        {
            // Bone positions are local to the given space, so they are converted to global before
            // drawing; root bones get a sphere but no line.
            var pos = space.LocalPointToGlobal(current.Position);
            debug.Sphere(pos, 0.01f, Elements.Core.colorX.Green);
            if (current.Parent != null)
            {
                var parentPos = space.LocalPointToGlobal(current.Parent.Position);
                debug.Line(pos, parentPos, Elements.Core.colorX.Yellow, 0.02f);
            }
        }
    }
}
