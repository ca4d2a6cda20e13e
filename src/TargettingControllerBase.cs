/*
 * Base classes for view targetting controllers that a ScreenController switches between.
 * ActivateController stores the controller, and the generic subclass also creates and registers a
 * fresh input group whose updates call OnInputUpdate. DeactivateController reverses both steps.
 * The view pose lives in ViewSpace, and subclasses fill the head and forward directions and the
 * head update hooks. By default no world point, distance or alignment is reported.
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
    public abstract partial class TargettingControllerBase : UserRootComponent, IViewTargettingController, IInteractionOriginSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IInputUpdateReceiver
    {
        public abstract bool ShowLaser
        {
            get;
        }
        public bool LastPrimaryActivity { get; protected set; }
        public bool LastSecondaryActivity { get; protected set; }
        /// <summary>
        /// Space in which ViewPosition and ViewRotation are expressed; the subclasses here use
        /// their own slot when it is null.
        /// </summary>
        public Slot ViewSpace { get; protected set; }
        public float3 ViewPosition { get; protected set; }
        public floatQ ViewRotation { get; protected set; } = floatQ.Identity;
        public float3 HeadDirection { get; protected set; } = float3.Forward;
        public float3 ForwardDirection { get; protected set; } = float3.Forward;
        public virtual LocomotionReference LocomotionReference
        {
            get
            {
                return LocomotionReference.View;
            }
        }
        public abstract bool IsViewTransitioning
        {
            get;
        }
        /// <summary>
        /// Set between ActivateController and DeactivateController and null at other times.
        /// </summary>
        protected ScreenController Controller { get; private set; }
        /// <summary>
        /// Without an override this is always 0.
        /// </summary>
        protected virtual float OriginRayOffset
        {
            get;
        }
        protected virtual bool UseClickActivation
        {
            get
            {
                return false;
            }
        }
        protected abstract float SelfIgnoreDistance
        {
            get;
        }
        /// <summary>
        /// Stores only the controller; the other parameters are for subclasses.
        /// </summary>
        public virtual void ActivateController(ScreenController controller, IViewTargettingController lastTargetting, in float3 viewPosition, in floatQ viewRotation)
        {
            this.Controller = controller;
        }
        public virtual void DeactivateController()
        {
            this.Controller = null;
        }
        public virtual void BeforeInputUpdate()
        {
        }
        public virtual void AfterInputUpdate()
        {
        }
        public virtual void OnInputUpdate()
        {
            // Normalizing on every input update stops rotation error from building up; if the
            // result is not a valid rotation, identity is used instead.
            this.ViewRotation = this.ViewRotation.FastNormalized;
            if (!this.ViewRotation.IsValid)
            {
                this.ViewRotation = floatQ.Identity;
            }
        }
        /// <summary>
        /// Null means no world point is available.
        /// </summary>
        public virtual float3? ComputeWorldPoint(in float3 origin, in float3 direction, float? distance)
        {
            return null;
        }
        public virtual float? ComputeWorldDistance(in float3 point)
        {
            return null;
        }
        /// <summary>
        /// Returning false tells the caller that the out values carry no alignment.
        /// </summary>
        public virtual bool AlignItem(Slot root, out floatQ orientation, out float3? position, out float3? scale)
        {
            orientation = default(floatQ);
            position = null;
            scale = null;
            return false;
        }
        public abstract void OnBeforeHeadUpdate();
        public abstract void OnAfterHeadUpdate();
    }

    public abstract class TargettingControllerBase<I> : TargettingControllerBase where I : InputGroup, new()
    {
        /// <summary>
        /// Null before the first activation, so subclasses check it before reading input.
        /// </summary>
        private I _inputs;
        protected I Inputs
        {
            get
            {
                return this._inputs;
            }
        }
        public override void ActivateController(ScreenController controller, IViewTargettingController lastTargetting, in float3 viewPosition, in floatQ viewRotation)
        {
            base.ActivateController(controller, lastTargetting, in viewPosition, in viewRotation);
            // A new group is made on each activation, so input state does not carry over between
            // activations.
            this._inputs = new I();
            this.Input.RegisterInputGroup(this._inputs, this, this.OnInputUpdate, null);
        }
        public override void DeactivateController()
        {
            base.DeactivateController();
            this.Input.UnregisterInputGroup<I>(ref this._inputs);
        }
    }
}
