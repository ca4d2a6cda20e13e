using Elements.Core;

namespace FenrefenEngine
{
    public partial class UserInterfacePositioner
    {
        /// <summary>
        /// Follows the local user's head (UseHead) or user root. Once the slot is farther than
        /// ActivationDistance or turned more than ActivationAngle from it (or Activate was called),
        /// the targets move to the user's pose until the slot comes within DeactivationDistance
        /// and DeactivationAngle of it. RotateVerticalOnly keeps the head's turn about the up axis.
        /// </summary>
        private void UpdateTargets()
        {
            UserRoot root = base.LocalUser.Root;
            float3 position;
            floatQ rotation;
            if (UseHead.Value)
            {
                position = root.HeadPosition;
                rotation = RotateVerticalOnly.Value ? root.HeadFacingRotation : root.HeadRotation;
            }
            else
            {
                position = root.Slot.GlobalPosition;
                rotation = root.Slot.GlobalRotation;
            }
            float3 current = base.Slot.GlobalPosition;
            floatQ currentRotation = base.Slot.GlobalRotation;
            float distance = MathX.Distance(in current, in position);
            float angle = MathX.Angle(in currentRotation, in rotation);
            if (distance > ActivationDistance.Value || angle > ActivationAngle.Value)
            {
                _activated = true;
            }
            if (!_activated)
            {
                return;
            }
            TargetPosition.Value = position;
            TargetRotation.Value = rotation;
            if (distance < DeactivationDistance.Value && angle < DeactivationAngle.Value)
            {
                _activated = false;
            }
        }
    }
}
