/*
 * Mirrors the view of whichever targetting controller is active in the focused world's
 * ScreenController, copying its view pose and directions after each head update. It shows no
 * laser, never reports a transition and does nothing before the head update.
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
    public class UserspaceTargettingController : TargettingControllerBase
    {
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
        public override void OnBeforeHeadUpdate()
        {
        }
        public override void OnAfterHeadUpdate()
        {
            // If any link is missing (no focused world, user, root, controller or active target),
            // the previous values stay in place.
            IViewTargettingController target = this.Engine.WorldManager.FocusedWorld?.LocalUser?.Root?.GetRegisteredComponent<ScreenController>((ScreenController _) => true)?.ActiveTargetting.Target;
            if (target != null)
            {
                // The position and rotation are copied as given; ViewSpace is left as it is.
                this.ViewPosition = target.ViewPosition;
                this.ViewRotation = target.ViewRotation;
                this.HeadDirection = target.HeadDirection;
                this.ForwardDirection = target.ForwardDirection;
            }
        }
    }
}
