/*
 * Lets the local user grab objects by pinching with a tracked hand. Each update picks the
 * highest-priority hand device of the configured chirality and releases when tracking is lost. It
 * starts or ends grabs through a Grabber on this slot according to pinch strength. Grabs are
 * blocked while the same side's controller is near the wrist. Each grab tries the index tip, then
 * the index distal joint, then the palm.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Input/Controls")]
public class TrackedHand : Component
{
    /// <summary>
    /// When the controller is closer than this to the wrist, a pinch grabs nothing.
    /// </summary>
    private const float CONTROLLER_DISTANCE_THRESHOLD = 0.15f;

    private const float GRAB_RADIUS = 0.02f;

    public readonly SyncRef<User> User;
    public readonly Sync<Chirality> HandChirality;
    protected readonly SyncRef<Grabber> _grabber;

    private bool? _lastTracking;
    private bool _lastGrab;
    private UserInfo _cachedUserInfo;

    private List<IGrabbable> grabbables = new List<IGrabbable>();
    private List<ICollider> colliders = new List<ICollider>();
    private List<IGrabbable> grabbedObjects = new List<IGrabbable>();

    protected override void OnStart()
    {
        // Reuses an existing Grabber or attaches one, and binds it to the user whose root contains
        // this slot.
        _grabber.Target = base.Slot.GetComponentOrAttach<Grabber>();
        _grabber.Target.AutoUpdateUser.Target = base.Slot.ActiveUserRoot.ActiveUser;
    }

    protected override void OnCommonUpdate()
    {
        if (User.Target != World.LocalUser)
        {
            return;
        }

        if (World.Focus == World.WorldFocus.Background)
        {
            return;
        }

        List<Hand> devices = Pool.BorrowList<Hand>();
        this.InputInterface.GetDevices(devices);

        Hand trackedHand = null;

        foreach (Hand hand in devices)
        {
            if (hand.Chirality == HandChirality.Value)
            {
                if (trackedHand == null || hand.Wrist.Priority > trackedHand.Wrist.Priority)
                {
                    trackedHand = hand;
                }
            }
        }

        if (trackedHand == null)
        {
            return;
        }

        // _lastTracking starts null, so the first update with a hand always records the state and
        // releases if the hand isn't tracking.
        if (trackedHand.IsTracking != _lastTracking)
        {
            if (!trackedHand.IsTracking)
            {
                GrabRelease();
            }

            _lastTracking = trackedHand.IsTracking;
        }

        bool controllerTooClose = false;

        BodyNode controllerNode = HandChirality.Value == Chirality.Left ? BodyNode.LeftController : BodyNode.RightController;

        ITrackedDevice controller = this.InputInterface.GetBodyNode(controllerNode);

        if (controller != null)
        {
            if (MathX.Distance(controller.Position, trackedHand.Wrist.Position) < CONTROLLER_DISTANCE_THRESHOLD)
            {
                controllerTooClose = true;
            }
        }

        // Grab starts above 0.85 pinch and release happens below 0.75, so a grab holds until the
        // pinch falls under 0.75.
        if (trackedHand.PinchStrength > 0.85f && trackedHand.Confidence > 0.5f && !_lastGrab)
        {
            if (!controllerTooClose)
            {
                Grab(trackedHand);
            }
            // The latch is set even when the controller blocked the grab, so no grab follows until
            // the pinch drops below 0.75 and rises again.
            _lastGrab = true;
        }

        // Confidence is not checked here, so a low-confidence frame can still release.
        if (trackedHand.PinchStrength < 0.75f && _lastGrab)
        {
            GrabRelease();
            _lastGrab = false;
        }
    }

    private void Grab(Hand hand)
    {
        // The search stops at the first tracked joint whose grab succeeds.
        if (TryGrab(hand.Index.Tip))
        {
            return;
        }

        if (TryGrab(hand.Index.Distal))
        {
            return;
        }

        TryGrab(hand.Palm);
    }

    private bool TryGrab(ITrackedDevice device)
    {
        if (!device.IsTracking)
        {
            return false;
        }
        
        // The joint position is local to this slot, so both it and the 0.02 grab radius are
        // converted to global space.
        return _grabber.Target.Grab(base.Slot.LocalPointToGlobal(device.Position), base.Slot.LocalScaleToGlobal(GRAB_RADIUS));
    }

    private void GrabRelease()
    {
        _grabber.Target?.Release();
    }
}
