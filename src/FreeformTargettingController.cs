/*
 * A freeform camera controller that always shows the laser, never reports a view transition and
 * uses the head as its locomotion reference. Before each head update it looks up the hand target
 * source for the primary hand. Locomotion stays blocked unless that source reports an empty
 * interaction, and the same source supplies the hit that Focus targets. UpdateSpace keeps the
 * current and target view poses in the same space: it converts both out of the old space before
 * switching. ComputeWorldDistance measures from the view position, converted to global from
 * ViewSpace or, when that is unset, from the controller's own slot.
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
    public partial class FreeformTargettingController : FreeformCursorTargettingControllerBase<FreeformCameraInputs>
    {
        // Unfocus clears this reference.
        public readonly SyncRef<Slot> FocusTarget;
        public readonly Sync<float3> FocusCenterPoint;
        private bool _initialized;
        private bool _focused;
        private Slot _actualFocusTarget;
        private float3? _stashedFocusTargetPos;
        private floatQ? _stashedFocusTargetRot;
        private float3 _originalViewPos;
        private floatQ _originalViewRot;
        // Held in the same space as ViewPosition; UpdateSpace converts it together with the view
        // pose.
        private float3 _targetViewPos;
        private floatQ _targetViewRot;
        public override bool ShowLaser
        {
            get
            {
                return true;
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
        public override LocomotionReference LocomotionReference
        {
            get
            {
                return LocomotionReference.Head;
            }
        }
        // Reads the flag that OnBeforeHeadUpdate recomputes on every update.
        protected override bool BlockLocomotion
        {
            get
            {
                return this._blockLocomotion;
            }
        }
        // Re-expresses the view pose and the target pose from the old space in newTargetSpace,
        // keeping their world placement. A null space on either side stands for the controller's
        // own slot, and an unchanged space does nothing.
        private void UpdateSpace(Slot newTargetSpace)
        {
            if (newTargetSpace != this.ViewSpace)
            {
                Slot slot = this.ViewSpace ?? this.Slot;
                Slot target = newTargetSpace ?? this.Slot;
                Slot slot2 = slot;
                float3 globalPoint = this.ViewPosition;
                this.ViewPosition = slot2.LocalPointToSpace(in globalPoint, target);
                Slot slot3 = slot;
                floatQ globalRotation = this.ViewRotation;
                this.ViewRotation = slot3.LocalRotationToSpace(in globalRotation, target);
                this._targetViewPos = slot.LocalPointToSpace(in this._targetViewPos, target);
                this._targetViewRot = slot.LocalRotationToSpace(in this._targetViewRot, target);
                // Assigned last, because the conversions above still need the old space as their
                // source.
                this.ViewSpace = newTargetSpace;
            }
        }
        // Treats a scale as uniform when y and z are each within 1% of x. For example, (1, 1.005,
        // 0.995) passes and (1, 1.02, 1) fails. A negative x makes the tolerance negative, so such
        // a scale never passes.
        private bool IsValidScale(float3 scale)
        {
            return MathX.Abs(scale.x - scale.y) <= scale.x * 0.01f && MathX.Abs(scale.x - scale.z) <= scale.x * 0.01f;
        }
        public void Focus()
        {
            // Only the source on the primary hand side counts; without a source or a hit, nothing
            // is focused.
            IHandTargetInfoSource registeredComponent = this.LocalUserRoot.GetRegisteredComponent<IHandTargetInfoSource>((IHandTargetInfoSource s) => s.HandSide == this.InputInterface.PrimaryHand);
            if (((registeredComponent != null) ? registeredComponent.InteractionTargetHit : null) != null)
            {
                // Passes the hit's object root to the Focus overload that takes a slot.
                this.Focus(registeredComponent.InteractionTargetHit.GetObjectRoot(false));
            }
        }
        public void Unfocus()
        {
            this.FocusTarget.Target = null;
        }
        public override void OnAfterHeadUpdate()
        {
        }
        public override void OnBeforeHeadUpdate()
        {
            IHandTargetInfoSource registeredComponent = this.LocalUserRoot.GetRegisteredComponent<IHandTargetInfoSource>((IHandTargetInfoSource s) => s.HandSide == this.InputInterface.PrimaryHand);
            // A missing hand source counts as a non-empty interaction, so locomotion stays
            // blocked.
            this._blockLocomotion = !(registeredComponent != null ? registeredComponent.EmptyInteraction : false);
            base.OnBeforeHeadUpdate();
            this.ComputeHeadDirection(null);
        }
        public override float? ComputeWorldDistance(in float3 point)
        {
            // An unset ViewSpace falls back to the controller's own slot, matching UpdateSpace.
            Slot slot = this.ViewSpace;
            if (slot == null)
            {
                slot = this.Slot;
            }
            Slot slot2 = slot;
            float3 localPoint = this.ViewPosition;
            float3 a = slot2.LocalPointToGlobal(in localPoint);
            return new float?(MathX.Distance(in point, in a));
        }
        // Starts true, so locomotion is blocked until the first OnBeforeHeadUpdate runs.
        private bool _blockLocomotion = true;
        private float _viewLerp = 1f;
    }
}
