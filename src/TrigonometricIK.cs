/*
 * Solves a fixed three-bone chain of base, mid and end with a StrikePose bone chain built and
 * linked parent to child in OnAwake, where the end bone carries the single effector. SetupFrom
 * maps a rig with one hierarchy, whose first two bones each have exactly one child, onto the three
 * entries, and any change to an entry marks the structure dirty. Rebuild revalidates the mapping,
 * rebuilds the solver chain and has TrigonometricSolver compute the base and mid segment lengths.
 * Any failure leaves the chain invalid.
 */
using System;
using System.Collections.Generic;
using StrikePose;

namespace FenrefenEngine;

[InspectorHeader("Inspector.NewSystem.Warning", 200)]
[Category(["Transform/Inverse Kinematics"])]
public partial class TrigonometricIK : Component
{
    public readonly SyncRef<Slot> TargetEffector;
    public readonly SyncRef<Slot> BendEffector;

    public readonly ChainBone BaseBone;
    public readonly ChainBone MidBone;
    public readonly ChainBone EndBone;

    private StrikePose.BoneChain _chain;
    private StrikePose.Effector _effector;
    private bool _chainIsValid = false;

    /// <summary>
    /// Segment lengths written by ValidateChainAndComputeLengths during Rebuild; they only mean
    /// something while _chainIsValid is true.
    /// </summary>
    private float _baseLength;
    private float _midLength;

    public IEnumerable<ChainBone> AllBones
    {
        get
        {
            // The order base, mid, end matches the parent links set in OnAwake.
            yield return BaseBone;
            yield return MidBone;
            yield return EndBone;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        _chain = new StrikePose.BoneChain();
        BaseBone.MappedBone = _chain.AddBone();
        MidBone.MappedBone = _chain.AddBone();
        EndBone.MappedBone = _chain.AddBone();
        MidBone.MappedBone.Parent = BaseBone.MappedBone;
        EndBone.MappedBone.Parent = MidBone.MappedBone;
        // The single effector is attached to the end bone, the tip of the chain.
        _effector = _chain.AddEffector(EndBone.MappedBone);

        foreach (var bone in AllBones)
            bone.Changed += BoneChanged;
    }

    private void BoneChanged(IChangeable obj)
    {
        _structureDirty = true;
    }

    private void WriteBackResults()
    {
        foreach (var bone in AllBones)
            bone.WriteBackResult();
    }

    public void SetupFrom(Rig rig)
    {
        var hierarchies = rig.GenerateBoneHierarchies();
        // Throws before touching any bone if the rig has zero or several hierarchies; later throws
        // leave earlier bones assigned. For example, a root with two children sets BaseBone and
        // then fails.
        if (hierarchies.Count != 1)
            throw new ArgumentException("Setup requires exactly one hierarchy");
        var root = hierarchies[0];

        BaseBone.Bone.Target = root.bone;
        BaseBone.SetupFromBone();

        if (root.children.Count != 1)
            throw new ArgumentException("Root bone must have exactly 1 child");
        var middle = root.children[0];
        MidBone.Bone.Target = middle.bone;
        MidBone.SetupFromBone();

        if (middle.children.Count != 1)
            throw new ArgumentException("Middle bone must have exactly 1 child");
        var end = middle.children[0];
        EndBone.Bone.Target = end.bone;
        EndBone.SetupFromBone();
    }

    private bool _structureDirty = true;
    private void Rebuild()
    {
        try
        {
            // Short-circuits, so a failed Assign on the base skips the mid and end bones.
            _chainIsValid = Assign(BaseBone) && Assign(MidBone) && Assign(EndBone);
            if (_chainIsValid)
            {
                _chain.Rebuild();
                // The &= keeps the solver's validation result, and the lengths come back through
                // the ref parameters into the fields.
                _chainIsValid &= TrigonometricSolver.ValidateChainAndComputeLengths(BaseBone.MappedBone, MidBone.MappedBone,
                                                                                    EndBone.MappedBone, ref _baseLength, ref _midLength);
            }

        }
        catch (Exception)
        {
            // Any exception during assignment or rebuilding counts as an invalid chain instead of
            // propagating.
            _chainIsValid = false;
        }
        // Cleared even when the chain is invalid, so a failed rebuild is not retried until
        // something marks the structure dirty again, such as a bone change.
        _structureDirty = false;
    }
}
