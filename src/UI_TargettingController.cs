/*
 * Camera controller aimed at an IUIInterface held in Target, with no laser and no reported
 * transitions. It tracks a current and a target framing (center, plane, up and distance), limited
 * by the distance constants. TargetGlobalSize and ComputeMinimumDistance relate the UI's size to
 * how far away it must be to fit the field of view. UpdateSpace moves the current framing and view
 * pose into a new space, and IsValidSpace rejects spaces inside the local user's own hierarchy.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using SkyFrost.Base;

#pragma warning disable CS8618, CS0169
namespace FenrefenEngine
{
    [Category(new string[] { "Hidden" })]
    public class UI_TargettingController : FreeformCursorTargettingControllerBase<UICameraInputs>
    {
        public const float MIN_DISTANCE = 0.2f;
        public const float START_MIN_DISTANCE = 0.5f;
        public const float MAX_DISTANCE = 100f;
        public readonly SyncRef<IUIInterface> Target;
        private float3 _targetCenter;
        private float3 _targetPlane;
        private float3 _targetUp;
        private float _targetDistance;
        private float3 _currentCenter;
        private float3 _currentPlane;
        private float3 _currentUp;
        private float _currentDistance;
        public override bool ShowLaser
        {
            get
            {
                return false;
            }
        }
        public override bool IsViewTransitioning
        {
            get
            {
                return false;
            }
        }
        protected override float SelfIgnoreDistance
        {
            get
            {
                return 0.3f;
            }
        }
        // The larger of the target's width and height, or 1 when no target is set.
        public float TargetGlobalSize
        {
            get
            {
                if (this.Target.Target == null)
                {
                    return 1f;
                }
                return MathX.Max(this.Target.Target.UI_Size.x, this.Target.Target.UI_Size.y);
            }
        }
        // Distance at which the given size fills the field of view, with fov in degrees: half the
        // size divided by the tangent of half the fov. For example, fov 90 and size 2 give 1 /
        // tan(45°) = 1.
        private float ComputeMinimumDistance(float fov, float size)
        {
            float halfSize = size * 0.5f;
            float halfFov = fov * 0.5f;
            return halfSize / MathX.Tan(halfFov * 0.017453292f);
        }
        private bool IsValidSpace(Slot space)
        {
            // Any slot under the local user's root is rejected.
            return !space.IsChildOf(this.LocalUser.Root.Slot, false);
        }
        // Assigns the new space first, then converts the current framing and view pose into it
        // from the old space, which is the own slot when unset.
        private void UpdateSpace(Slot targetSpace)
        {
            Slot slot = this.ViewSpace ?? this.Slot;
            this.ViewSpace = targetSpace;
            if (this.ViewSpace != slot)
            {
                this._currentCenter = this.ViewSpace.SpacePointToLocal(in this._currentCenter, slot);
                this._currentPlane = this.ViewSpace.SpaceDirectionToLocal(in this._currentPlane, slot);
                this._currentUp = this.ViewSpace.SpaceDirectionToLocal(in this._currentUp, slot);
                // Distance is a scalar, so it is only rescaled, not rotated.
                this._currentDistance = this.ViewSpace.SpaceScaleToLocal(this._currentDistance, slot);
                Slot viewSpace = this.ViewSpace;
                float3 previousPoint = this.ViewPosition;
                this.ViewPosition = viewSpace.SpacePointToLocal(in previousPoint, slot);
                Slot viewSpace2 = this.ViewSpace;
                floatQ previousRotation = this.ViewRotation;
                this.ViewRotation = viewSpace2.SpaceRotationToLocal(in previousRotation, slot);
            }
        }
        public override void OnAfterHeadUpdate()
        {
        }
    }
}
