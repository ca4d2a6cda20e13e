/*
 * An orbit camera that sits behind the simulated head. On activation, yaw comes from the head's
 * current heading and pitch starts level. Look input, live only while the cursor is locked, turns
 * yaw and pitch before each head update, and those angles set the head and forward directions. Pan
 * input adjusts a sideways offset and an orbit distance, each clamped and eased toward its target
 * on every input update. After the head update, the camera is placed behind and beside the actual
 * head using the smoothed values.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine
{
    [Category(new string[] { "Hidden" })]
    public class ThirdPersonTargettingController : TargettingControllerBase<ScreenCameraInputs>
    {
        // Same value as the literal 2 used for the initial and reset orbit distance.
        public const float DEFAULT_OFFSET = 2f;
        // Same rate as the literal 10 used when smoothing offsets in OnInputUpdate.
        public const float SMOOTH_SPEED = 10f;
        public const float INTERACTION_HORIZONTAL_OFFSET = 0.25f;
        // OnAwake sets these to -89 and 89, and OnBeforeHeadUpdate clamps pitch between them.
        public readonly Sync<float> MinVerticalAngle;
        public readonly Sync<float> MaxVerticalAngle;
        private float3 _orbitDirection = float3.Forward;
        private float3 _faceDirection = float3.Forward;
        private float3 _headDirection;
        private float3 _forwardDirection;
        private float _horizontalAngle;
        private float _verticalAngle;
        private float _interactionLerp;
        private float _interactionLerpVelocity;
        private float _horizontalOffset;
        private float _smoothHorizontalOffset;
        private float _faceLerp;
        private bool _alignActivated;
        private float _alignActivation;
        private bool _alignFront;
        // Target orbit distance, clamped to 1..4; _smoothDistanceOffset eases toward it.
        private float _distanceOffset = 2f;
        private float _smoothDistanceOffset = 2f;
        public override bool ShowLaser
        {
            get
            {
                return true;
            }
        }
        protected override bool UseClickActivation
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
                // For example, a value of 0.5 counts as a transition, while 0 and 1 do not.
                return !MathX.Approximately(this._interactionLerp, 0f, 1E-06f) && !MathX.Approximately(this._interactionLerp, 1f, 1E-06f);
            }
        }
        protected override float OriginRayOffset
        {
            get
            {
                // Uses the target orbit distance, not the smoothed one, converted from this slot's
                // scale to global.
                return this.Slot.LocalScaleToGlobal(this._distanceOffset);
            }
        }
        protected override float SelfIgnoreDistance
        {
            get
            {
                // Global distance from the camera to the actual head, plus 0.3, so the ignore
                // radius grows with the orbit. At unit scale, a camera 2 units behind gives 2.3.
                Slot slot = this.Slot;
                float3 localPoint = this.ViewPosition;
                float3 a = slot.LocalPointToGlobal(in localPoint);
                Slot slot2 = this.Slot;
                float3 localPoint2 = base.Controller.ActualHeadPosition;
                return MathX.Distance(in a, slot2.LocalPointToGlobal(in localPoint2)) + 0.3f;
            }
        }
        protected override void OnAwake()
        {
            base.OnAwake();
            this.MinVerticalAngle.Value = -89f;
            this.MaxVerticalAngle.Value = 89f;
        }
        public override void BeforeInputUpdate()
        {
            if (this.Inputs != null)
            {
                // Look input is live only while the cursor is locked, so moving a free cursor does
                // not turn the camera.
                this.Inputs.Look.Active = this.InputInterface.IsCursorLocked;
            }
        }
        public override void OnInputUpdate()
        {
            base.OnInputUpdate();
            if (this.Inputs == null)
            {
                return;
            }
            float2 a = (float2)this.Inputs.Pan;
            // Pan x moves sideways, and pan y shortens the orbit.
            this._horizontalOffset += a.x;
            this._distanceOffset -= a.y;
            // For example, a distance of 2 with a pan y of 3 gives -1, which is clamped up to 1.
            this._distanceOffset = MathX.Clamp(this._distanceOffset, 1f, 4f);
            this._horizontalOffset = MathX.Clamp(this._horizontalOffset, -0.85f, 0.85f);
            // Exponential easing: with a delta of 0.01 each smoothed value closes 10% of its
            // remaining gap.
            this._smoothHorizontalOffset = MathX.Lerp(this._smoothHorizontalOffset, this._horizontalOffset, Time.Delta * 10f);
            this._smoothDistanceOffset = MathX.Lerp(this._smoothDistanceOffset, this._distanceOffset, Time.Delta * 10f);
            // The reset comes after smoothing, so the smoothed values glide back over the
            // following updates rather than jumping.
            if (this.Inputs.ResetPan.Pressed)
            {
                this._horizontalOffset = 0f;
                this._distanceOffset = 2f;
            }
        }
        /// <summary>
        /// Turns the orbit by the look input (pitch held between the vertical limits); the head
        /// stays at the simulated head, looking the way the camera does.
        /// </summary>
        public override void OnBeforeHeadUpdate()
        {
            if (this.Inputs != null)
            {
                float2 look = this.Inputs.Look.CurrentValue;
                this._horizontalAngle += look.x;
                this._verticalAngle = MathX.Clamp(this._verticalAngle + look.y, this.MinVerticalAngle.Value, this.MaxVerticalAngle.Value);
            }
            // Keeps the previous view position when no head is assigned.
            this.ViewPosition = base.Controller.Head.Target?.HeadPosition ?? this.ViewPosition;
            this.ViewRotation = floatQ.Euler(-this._verticalAngle, this._horizontalAngle, 0f);
            this._headDirection = this.ViewRotation * float3.Forward;
            // Built from yaw alone, so the forward direction stays horizontal whatever the pitch.
            this._forwardDirection = floatQ.Euler(0f, this._horizontalAngle, 0f) * float3.Forward;
            this.HeadDirection = this._headDirection;
            this.ForwardDirection = this._forwardDirection;
        }

        /// <summary>
        /// Moves the camera back from the head by the smoothed orbit distance and sideways by the
        /// smoothed pan offset.
        /// </summary>
        public override void OnAfterHeadUpdate()
        {
            floatQ rotation = base.Controller.ActualHeadRotation;
            // For example, a distance of 2 and an offset of 0.5 put the camera 2 units behind the
            // head and 0.5 to its right, along the head's own axes.
            this.ViewPosition = base.Controller.ActualHeadPosition - rotation * float3.Forward * this._smoothDistanceOffset + rotation * float3.Right * this._smoothHorizontalOffset;
            this.ViewRotation = rotation;
        }

        public override void ActivateController(ScreenController controller, IViewTargettingController lastTargetting, in float3 viewPosition, in floatQ viewRotation)
        {
            base.ActivateController(controller, lastTargetting, in viewPosition, in viewRotation);
            floatQ actualHeadRotation = controller.ActualHeadRotation;
            // Yaw continues from the head's heading, while pitch always restarts at zero.
            this._horizontalAngle = actualHeadRotation.EulerAngles.y;
            this._verticalAngle = 0f;
        }
    }
}
