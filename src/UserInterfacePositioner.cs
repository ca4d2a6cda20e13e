/*
 * Moves its slot smoothly toward a target pose tied to one user. Each update eases the slot's
 * global position and rotation toward TargetPosition and TargetRotation, which UpdateTargets
 * recomputes only on the target user's own client. On other clients the slot just eases toward the
 * synced targets. TeleportAtTarget recomputes the targets and snaps the slot to them at once.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    [Category(new string[] { "Transform/Drivers" })]
    public partial class UserInterfacePositioner : Component
    {
        public readonly UserRef TargetUser;

        public readonly Sync<bool> UseHead;

        public readonly Sync<bool> RotateVerticalOnly;

        public readonly Sync<float> PositionSpeed;

        public readonly Sync<float> RotationSpeed;

        public readonly Sync<float> ActivationDistance;

        public readonly Sync<float> ActivationAngle;

        public readonly Sync<float> DeactivationDistance;

        public readonly Sync<float> DeactivationAngle;

        public readonly Sync<float3> TargetPosition;

        public readonly Sync<floatQ> TargetRotation;

        protected readonly FieldDrive<float3> _position;

        protected readonly FieldDrive<floatQ> _rotation;

        public override int Version => 1;

        protected override void OnAwake()
        {
            base.OnAwake();
            // Speeds scale the frame delta in the lerp, so 3 at 60 frames per second closes about
            // 5% of the remaining gap each frame.
            PositionSpeed.Value = 3f;
            RotationSpeed.Value = 3f;
            ActivationDistance.Value = 0.75f;
            ActivationAngle.Value = 140f;
            DeactivationDistance.Value = 0.1f;
            DeactivationAngle.Value = 10f;
            RotateVerticalOnly.Value = true;
            TargetPosition.Value = float3.Zero;
            TargetRotation.Value = floatQ.Identity;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Only the target user seeds the targets from the current pose, so the slot does not
            // start easing toward the origin.
            if (TargetUser.Target == base.LocalUser)
            {
                TargetPosition.Value = base.Slot.GlobalPosition;
                TargetRotation.Value = base.Slot.GlobalRotation;
            }
        }

        private bool _activated;

        public void Activate()
        {
            _activated = true;
        }

        public void TeleportAtTarget()
        {
            RunInUpdateScope(delegate
            {
                // The flag is set just for this UpdateTargets call and cleared afterwards, even if
                // Activate had set it earlier.
                _activated = true;
                UpdateTargets();
                base.Slot.GlobalPosition = TargetPosition.Value;
                base.Slot.GlobalRotation = TargetRotation.Value;
                _activated = false;
            });
        }

        protected override void OnAttach()
        {
            // A newly attached positioner follows the user who attached it.
            TargetUser.Target = base.LocalUser;
        }

        protected override void OnCommonUpdate()
        {
            // Without a root the local user has no pose to follow, so the targets stay as they
            // are.
            if (TargetUser.Target == base.LocalUser && base.LocalUser.Root != null)
            {
                UpdateTargets();
            }

            base.Slot.GlobalPosition = MathX.Lerp(base.Slot.GlobalPosition, TargetPosition, Time.Delta * PositionSpeed);
            base.Slot.GlobalRotation = MathX.Slerp(base.Slot.GlobalRotation, TargetRotation, Time.Delta * RotationSpeed);
        }

        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            // Saves at type version 0 drove the slot's position and rotation fields, so loading
            // one links the two drives to those fields again.
            if (control.GetTypeVersion(GetType()) == 0)
            {
                RunSynchronously(delegate
                {
                    _position.Target = base.Slot.Position_Field;
                    _rotation.Target = base.Slot.Rotation_Field;
                });
            }
        }
    }
}
