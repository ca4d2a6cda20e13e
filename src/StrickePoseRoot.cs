/*
 * Drives a humanoid skeleton with an inverse-kinematics solver from synced head, hips, hand and
 * foot target poses. AssignFrom fills the ChainBone fields from a rig, records each bone's rest
 * pose and takes over the bones' transform fields; editing a bone or the spine list only sets a
 * dirty flag. Each common update rebuilds when that flag is set, copies the targets into the
 * solver, solves, writes results back and draws debug gizmos. ChainBone connects one skeleton slot
 * to one solver bone, and ParentableChainBone adds a check that a referenced parent bone shares
 * its sync parent.
 */
using StrikePose;
using Elements.Core;
using System;
using FenrefenEngine;
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine
{
    [InspectorHeader("Inspector.NewSystem.Warning", 200)]
    [Category(["Hidden"])]
    public partial class BipedIK : Component
    {
        /// <summary>
        /// Shown in the inspector as 0 to 1 with two decimals; OnAwake starts it at 1.
        /// </summary>
        [Range(0.0f, 1.0f, "0.00")]
        public readonly Sync<float> Weight;

        public readonly ChainBone Head;

        public readonly ChainBone Neck;

        /// <summary>
        /// AssignFrom fills this base to tip from Hips, Spine, Chest and UpperChest, skipping nodes
        /// the rig lacks, so it holds zero to four entries.
        /// </summary>
        public readonly SyncList<ChainBone> Spine;

        public readonly ChainBone LeftShoulder;
        public readonly ChainBone LeftUpperArm;
        public readonly ChainBone LeftLowerArm;
        public readonly ChainBone LeftHand;

        public readonly ChainBone RightShoulder;
        public readonly ChainBone RightUpperArm;
        public readonly ChainBone RightLowerArm;
        public readonly ChainBone RightHand;

        public readonly ChainBone LeftUpperLeg;
        public readonly ChainBone LeftLowerLeg;
        public readonly ChainBone LeftFoot;

        public readonly ChainBone RightUpperLeg;
        public readonly ChainBone RightLowerLeg;
        public readonly ChainBone RightFoot;

        /// <summary>
        /// The debug drawing converts these with Slot.LocalPointToGlobal and LocalRotationToGlobal,
        /// so they are read as local to this component's slot.
        /// </summary>
        public readonly Sync<float3> TargetHeadPosition;
        public readonly Sync<floatQ> TargetHeadRotation;

        /// <summary>
        /// Nullable: the solver gets a hips target only while both the position and the rotation
        /// have values.
        /// </summary>
        public readonly Sync<float3?> TargetHipsPosition;
        public readonly Sync<floatQ?> TargetHipsRotation;

        public readonly Sync<float3> TargetLeftHandPosition;
        public readonly Sync<floatQ> TargetLeftHandRotation;

        public readonly Sync<float3> TargetRightHandPosition;
        public readonly Sync<floatQ> TargetRightHandRotation;

        public readonly Sync<float3> TargetLeftFootPosition;
        public readonly Sync<floatQ> TargetLeftFootRotation;

        public readonly Sync<float3> TargetRightFootPosition;
        public readonly Sync<floatQ> TargetRightFootRotation;

        /// <summary>
        /// A lazy iterator that reads Spine on each enumeration, so it yields the current spine
        /// entries followed by 16 fixed bones, e.g. 20 bones for a full four-bone spine.
        /// </summary>
        public IEnumerable<ChainBone> AllBones
        {
            get
            {
                // This is ordered in the order it'll get solved depending on dependencies!

                foreach (var b in this.Spine)
                {
                    yield return b;
                }

                // neck dependency on head changes
                yield return this.Neck;

                // head dependency on neck changes
                yield return this.Head;

                // because the target is on top of the upper body, the shoulder only has a valid target IK position if the head/neck bones are resolved first
                yield return this.LeftShoulder;
                yield return this.LeftUpperArm;
                yield return this.LeftLowerArm;
                yield return this.LeftHand;

                // because the target is on top of the upper body, the shoulder only has a valid target IK position if the head/neck bones are resolved first
                yield return this.RightShoulder;
                yield return this.RightUpperArm;
                yield return this.RightLowerArm;
                yield return this.RightHand;

                yield return this.LeftUpperLeg;
                yield return this.LeftLowerLeg;
                yield return this.LeftFoot;

                yield return this.RightUpperLeg;
                yield return this.RightLowerLeg;
                yield return this.RightFoot;
            }
        }

        /// <summary>
        /// Solver state and config are created in OnAwake; they are not synced.
        /// </summary>
        private StrikePose.Biped _biped;
        private StrikePose.BipedConfig _config;

        /// <summary>
        /// Starts true so the first common update rebuilds before solving.
        /// </summary>
        private bool _structureDirty = true;

        /// <summary>
        /// Handlers are attached to the bones AllBones yields at this moment; spine entries added
        /// later are covered by the list's own Changed event rather than per bone.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();

            this.Weight.Value = 1.0f;

            this._biped = new();
            this._config = new();

            this.Spine.Changed += this.SpineChanged;

            foreach (var b in this.AllBones)
            {
                b.Changed += this.BoneChanged;
            }
        }

        /// <summary>
        /// Both handlers only raise the flag, so many edits within one frame lead to a single
        /// rebuild on the next update.
        /// </summary>
        private void BoneChanged(IChangeable obj)
        {
            this._structureDirty = true;
        }

        private void SpineChanged(IChangeable obj)
        {
            this._structureDirty = true;
        }

        /// <summary>
        /// Missing rig nodes leave the matching bone with a null target, which the loop below turns
        /// into a Clear call.
        /// </summary>
        public void AssignFrom(BipedRig rig)
        {
            this.Head.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.Head);
            this.Neck.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.Neck);

            // Cleared first so repeated calls replace the spine instead of appending to it.
            this.Spine.Clear();
            // ordered in the base->tip as the spine is generally ordered
            foreach (var c in new[]
            {
                Renderite.Shared.BodyNode.Hips,
                Renderite.Shared.BodyNode.Spine,
                Renderite.Shared.BodyNode.Chest,
                Renderite.Shared.BodyNode.UpperChest,
            })
            {
                // A rig without UpperChest, for example, yields three spine entries: Hips, Spine,
                // Chest.
                var s = rig.TryGetBone(c);
                if (s != null)
                {
                    var bone = this.Spine.Add();
                    bone.Bone.Target = s;
                }
            }

            this.LeftShoulder.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftShoulder);
            this.LeftUpperArm.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftUpperArm);
            this.LeftLowerArm.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftLowerArm);
            this.LeftHand.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftHand);

            this.RightShoulder.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightShoulder);
            this.RightUpperArm.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightUpperArm);
            this.RightLowerArm.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightLowerArm);
            this.RightHand.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightHand);

            this.LeftUpperLeg.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftUpperLeg);
            this.LeftLowerLeg.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftLowerLeg);
            this.LeftFoot.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.LeftFoot);

            this.RightUpperLeg.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightUpperLeg);
            this.RightLowerLeg.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightLowerLeg);
            this.RightFoot.Bone.Target = rig.TryGetBone(Renderite.Shared.BodyNode.RightFoot);

            // Runs after every target is assigned so the new spine entries are included; found
            // bones record their rest pose and take over their transform fields.
            foreach (var b in this.AllBones)
            {
                if (b.Bone.Target != null)
                {
                    b.SetupFromBone();
                }
                else
                {
                    b.Clear();
                }
            }

            // Each target starts at its bone's recorded rest pose so the first solve begins from
            // the current pose; the hips targets are left as they are.
            if (this.Head.Bone.Target != null)
            {
                this.TargetHeadPosition.Value = this.Head.InitialPosition;
                this.TargetHeadRotation.Value = this.Head.InitialRotation;
            }
            if (this.LeftHand.Bone.Target != null)
            {
                this.TargetLeftHandPosition.Value = this.LeftHand.InitialPosition;
                this.TargetLeftHandRotation.Value = this.LeftHand.InitialRotation;
            }
            if (this.RightHand.Bone.Target != null)
            {
                this.TargetRightHandPosition.Value = this.RightHand.InitialPosition;
                this.TargetRightHandRotation.Value = this.RightHand.InitialRotation;
            }
            if (this.LeftFoot.Bone.Target != null)
            {
                this.TargetLeftFootPosition.Value = this.LeftFoot.InitialPosition;
                this.TargetLeftFootRotation.Value = this.LeftFoot.InitialRotation;
            }
            if (this.RightFoot.Bone.Target != null)
            {
                this.TargetRightFootPosition.Value = this.RightFoot.InitialPosition;
                this.TargetRightFootRotation.Value = this.RightFoot.InitialRotation;
            }
        }


        /// <summary>
        /// Order matters: rebuild if dirty, push effectors, solve, then write back, so the solver
        /// always sees this frame's targets on an up-to-date structure.
        /// </summary>
        protected override void OnCommonUpdate()
        {
            base.OnCommonUpdate();

            if (this._structureDirty)
            {
                this.Rebuild();
            }

            this.UpdateEffectors();

            this._biped.Solve();

            this.WriteBackResults();
            // Up and forward are drawn as directions from the slot origin; the effector and
            // skeleton centers as vectors from it.
            this.Debug.Vector(this.Slot.GlobalPosition, this.Slot.LocalDirectionToGlobal(this._biped.SolveUp), colorX.Green, 1f);
            this.Debug.Vector(this.Slot.GlobalPosition, this.Slot.LocalDirectionToGlobal(this._biped.SolveForward), colorX.Blue, 1f);

            this.Debug.Vector(this.Slot.GlobalPosition, this.Slot.LocalVectorToGlobal(this._biped.SolveEffectorCenter), colorX.Orange, 1f);
            this.Debug.Vector(this.Slot.GlobalPosition, this.Slot.LocalVectorToGlobal(this._biped.SolveSkeletonCenter), colorX.Purple, 1f);

            // Axis gizmos, 0.1 in size, mark each target pose; hips only when both hips values
            // exist.
            this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetHeadPosition), this.Slot.LocalRotationToGlobal(this.TargetHeadRotation), 0.1f);

            if (this.TargetHipsPosition.Value.HasValue && this.TargetHipsRotation.Value.HasValue)
            {
                this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetHipsPosition.Value.Value), this.Slot.LocalRotationToGlobal(this.TargetHipsRotation.Value.Value), 0.1f);
            }

            this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetLeftHandPosition), this.Slot.LocalRotationToGlobal(this.TargetLeftHandRotation), 0.1f);
            this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetRightHandPosition), this.Slot.LocalRotationToGlobal(this.TargetRightHandRotation), 0.1f);

            this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetLeftFootPosition), this.Slot.LocalRotationToGlobal(this.TargetLeftFootRotation), 0.1f);
            this.Debug.Axes(this.Slot.LocalPointToGlobal(this.TargetRightFootPosition), this.Slot.LocalRotationToGlobal(this.TargetRightFootRotation), 0.1f);


            // Faint spheres (alpha 0.1) mark the solver's internal targets, and stronger ones
            // (alpha 0.5) below mark the targets as handed in, so the two can be compared.
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.Spine.InternalTargetHeadPose.position), 0.1f, 
                colorX.Yellow.SetA(0.1f)
            );
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.LeftArm.InternalTargetHandPose.position), 0.1f,
                colorX.Yellow.SetA(0.1f)
            );
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.RightArm.InternalTargetHandPose.position), 0.1f, 
                colorX.Yellow.SetA(0.1f)
            );
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.LeftLeg.InternalTargetFootPose.position), 0.1f, 
                colorX.Yellow.SetA(0.1f)
            );
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.RightLeg.InternalTargetFootPose.position), 0.1f, 
                colorX.Yellow.SetA(0.1f)
            );

            if (this._biped.Spine.InternalTargetHipsPose.HasValue)
            {
                this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.Spine.InternalTargetHipsPose.Value.position), 0.1f, 
                    colorX.Yellow.SetA(0.1f)
                );
            }

            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.Spine.TargetHeadPose.position), 0.1f, colorX.Yellow.SetA(0.5f));
            if (this._biped.Spine.TargetHipsPose.HasValue)
            {
                this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.Spine.TargetHipsPose.Value.position), 0.1f, colorX.Yellow.SetA(0.5f));
            }

            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.LeftArm.TargetHandPose.position), 0.1f, colorX.Yellow.SetA(0.5f));
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.RightArm.TargetHandPose.position), 0.1f, colorX.Yellow.SetA(0.5f));

            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.LeftLeg.TargetFootPose.position), 0.1f, colorX.Yellow.SetA(0.5f));
            this.Debug.Sphere(this.Slot.LocalPointToGlobal(this._biped.RightLeg.TargetFootPose.position), 0.1f, colorX.Yellow.SetA(0.5f));

            // Draws the solver's bone chain in this slot's space.
            StrikePoseHelper.DebugDrawBones(this.Debug, this._biped.Chain, this.Slot);
        }

        /// <summary>
        /// Sync fields are passed straight into the pose constructors, so each call copies their
        /// current values.
        /// </summary>
        private void UpdateEffectors()
        {
            this._biped.Spine.TargetHeadPose = new(this.TargetHeadPosition, this.TargetHeadRotation);

            // If only one of the two hips values is set, e.g. a position with a null rotation, the
            // hips target is cleared to null.
            if (this.TargetHipsPosition.Value.HasValue && this.TargetHipsRotation.Value.HasValue)
            {
                this._biped.Spine.TargetHipsPose = new(this.TargetHipsPosition.Value.Value, this.TargetHipsRotation.Value.Value);
            }
            else
            {
                this._biped.Spine.TargetHipsPose = null;
            }


            this._biped.LeftArm.TargetHandPose = new(this.TargetLeftHandPosition, this.TargetLeftHandRotation);
            this._biped.RightArm.TargetHandPose = new(this.TargetRightHandPosition, this.TargetRightHandRotation);


            this._biped.LeftLeg.TargetFootPose = new(this.TargetLeftFootPosition, this.TargetLeftFootRotation);
            this._biped.RightLeg.TargetFootPose = new(this.TargetRightFootPosition, this.TargetRightFootRotation);
        }

        /// <summary>
        /// Links each ChainBone to the solver bone whose result it will receive; bones with no link
        /// are skipped by WriteBackResult.
        /// </summary>
        private void AssignMappedBones()
        {
            this.Head.MappedBone = this._biped.Spine.Head;
            this.Neck.MappedBone = this._biped.Spine.Neck;

            // Counts valid spine entries only, so skipped entries do not shift the mapping.
            int index = 0;
            foreach (var b in this.Spine)
            {
                if (!b.IsValid)
                {
                    // Invalid entries are unlinked so WriteBackResult leaves them alone.
                    b.MappedBone = null;
                    continue;
                }

                // Reverses the order: with three valid entries and SpineBoneCount 3, Hips maps to
                // solver index 2, Spine to 1 and Chest to 0.
                b.MappedBone = this._biped.Spine.GetSpineBone(this._biped.Spine.SpineBoneCount - (index++) - 1);
            }

            this.LeftShoulder.MappedBone = this._biped.LeftArm.Shoulder;
            this.LeftUpperArm.MappedBone = this._biped.LeftArm.UpperArm;
            this.LeftLowerArm.MappedBone = this._biped.LeftArm.LowerArm;
            this.LeftHand.MappedBone = this._biped.LeftArm.Hand;

            this.RightShoulder.MappedBone = this._biped.RightArm.Shoulder;
            this.RightUpperArm.MappedBone = this._biped.RightArm.UpperArm;
            this.RightLowerArm.MappedBone = this._biped.RightArm.LowerArm;
            this.RightHand.MappedBone = this._biped.RightArm.Hand;

            this.LeftUpperLeg.MappedBone = this._biped.LeftLeg.UpperLeg;
            this.LeftLowerLeg.MappedBone = this._biped.LeftLeg.LowerLeg;
            this.LeftFoot.MappedBone = this._biped.LeftLeg.Foot;

            this.RightUpperLeg.MappedBone = this._biped.RightLeg.UpperLeg;
            this.RightLowerLeg.MappedBone = this._biped.RightLeg.LowerLeg;
            this.RightFoot.MappedBone = this._biped.RightLeg.Foot;
        }
    }

    /// <summary>
    /// Synced reference to one skeleton slot, its rest pose and the drives that hold its transform
    /// fields.
    /// </summary>
    public class ChainBone : SyncObject
    {
        public readonly SyncRef<Slot> Bone;

        /// <summary>
        /// Local position
        /// </summary>
        public readonly Sync<float3> InitialPosition;

        /// <summary>
        /// Local rotation
        /// </summary>
        public readonly Sync<floatQ> InitialRotation;

        // keeps a link to the bone's transforms
        protected readonly FieldDrive<float3> _position;
        protected readonly FieldDrive<floatQ> _rotation;

        /// <summary>
        /// Not synced; null makes WriteBackResult a no-op.
        /// </summary>
        internal StrikePose.Bone MappedBone;

        /// <summary>
        /// True only when a target exists and both drives still hold their links.
        /// </summary>
        public virtual bool IsValid => this.Bone.Target != null && this._position.IsLinkValid && this._rotation.IsLinkValid;

        /// <summary>
        /// Throws when no bone is assigned.
        /// </summary>
        public void SetupFromBone()
        {
            var bone = this.Bone.Target ?? throw new InvalidOperationException("Bone must be assigned to setup from bone");
            var origin = this.FindNearestParent<Slot>();

            // Stores the bone's global pose in the space of the slot this object belongs to, the
            // same space the targets are read in.
            this.InitialPosition.Value = origin.GlobalPointToLocal(bone.GlobalPosition);
            this.InitialRotation.Value = origin.GlobalRotationToLocal(bone.GlobalRotation);

            this.AssignDrives();
        }

        /// <summary>
        /// ForceLink takes over the bone's Position and Rotation fields, so the bone's local
        /// transform is now driven from here.
        /// </summary>
        public void AssignDrives()
        {
            var bone = this.Bone.Target ?? throw new InvalidOperationException("Cannot assign drives when bone isn't assigned");

            this._position.ForceLink(bone.Position_Field);
            this._rotation.ForceLink(bone.Rotation_Field);
        }

        /// <summary>
        /// Also releases both drives, so a cleared bone no longer drives any slot.
        /// </summary>
        public void Clear()
        {
            this.Bone.Target = default;

            this.InitialPosition.Value = float3.Zero;
            this.InitialRotation.Value = floatQ.Identity;

            this._position.Clear();
            this._rotation.Clear();
        }

        /// <summary>
        /// Precondition: a non-null MappedBone implies Bone.Target is set, since b is used without
        /// a check.
        /// </summary>
        public void WriteBackResult()
        {
            if (this.MappedBone is null)
            {
                return;
            }

            var b = this.Bone.Target;
            var p = b.Parent;

            // The solver pose is local to this slot; it is converted into the bone's parent space
            // before being written as the bone's local pose.
            b.LocalPosition = this.Slot.LocalPointToSpace(this.MappedBone.Position, p);
            b.LocalRotation = this.Slot.LocalRotationToSpace(this.MappedBone.Rotation, p);
        }
    }

    /// <summary>
    /// Self-referencing type parameter limits T to this type or its subclasses.
    /// </summary>
    public class ParentableChainBone<T> : ChainBone
        where T : ParentableChainBone<T>
    {
        public readonly SyncRef<ChainBone> ParentBone;

        /// <summary>
        /// Adds one rule to the base checks: with no parent bone it passes; otherwise the parent
        /// bone must have the same sync parent as this one.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }

                var parentBone = this.ParentBone.Target;
                // The object casts force a reference comparison, ignoring any overloaded equality.
                return parentBone == null || (object)parentBone.Parent == (object)this.Parent;
            }
        }
    }

    /// <summary>
    /// Closed form for use where no subclass of its own is needed.
    /// </summary>
    public class ParentableChainBone : ParentableChainBone<ParentableChainBone>
    {
    }
}
