/*
 * Turns each frame's VR_InputsState snapshot into engine input devices and returns haptic output
 * for the controllers. Update handles the headset first, then user presence, which reads the
 * headset pose, then controllers, trackers, tracking references, hands and the optional Vive hand
 * tracking driver. Devices are created the first time an ID appears and are kept in dictionaries
 * keyed by that ID, so later frames update the same objects. Controllers report vibration through
 * a callback into _leftVibration and _rightVibration, and CollectOutputState copies and clears
 * those values along with the haptic point readings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Renderite.Shared;
using MathX = Elements.Core.MathX;

namespace FenrefenEngine
{
  public class VR_Manager
  {
    /// <summary>
    /// Keyed by device ID. No entries are removed, so a controller that vanishes keeps its device
    /// object, and that object is reused if the ID returns.
    /// </summary>
    private Dictionary<string, ControllerBase> _controllers = new Dictionary<string, ControllerBase>();
    /// <summary>
    /// Holds entries only for controllers whose state had hasBoundHand when they were created,
    /// under the same device ID.
    /// </summary>
    private Dictionary<string, MappableTrackedObject> _controllerBoundHands = new Dictionary<string, MappableTrackedObject>();
    private Dictionary<string, ViveTracker> _trackers = new Dictionary<string, ViveTracker>();
    private Dictionary<string, TrackedObject> _trackingReferences = new Dictionary<string, TrackedObject>();
    private Dictionary<string, Hand> _hands = new Dictionary<string, Hand>();

    public InputInterface Input { get; private set; }
    private GeneralHeadset _headset;
    /// <summary>
    /// Set at the end of every update_activity_state call, so it holds the time of the previous
    /// presence check, not of the last presence change.
    /// </summary>
    private DateTime _lastActivityChange;
    private bool _lastIsPresent;
    private float3 _lastPresentPos;
    private floatQ _lastPresentRot = floatQ.Identity;
    /// <summary>
    /// One haptic point per side, created with the first controller on that side and shared by
    /// later ones.
    /// </summary>
    private HapticPoint _leftControllerHapticPoint;
    private HapticPoint _rightControllerHapticPoint;
    /// <summary>
    /// Pending vibration time per side, written by controller callbacks and reset to zero once
    /// copied into output.
    /// </summary>
    private double _leftVibration;
    private double _rightVibration;
    private ViveHandTrackingDriver _viveHandTracking;

    public VR_Manager(InputInterface input)
    {
      this.Input = input;
    }

    public void Update(VR_InputsState state, float deltaTime)
    {
      // A null snapshot skips the whole frame, and all devices keep their previous values.
      if (state is null)
        return;
      Input.UpdatePlatformDashboard(state.dashboardOpen);
      if (state.headsetState != null)
        handleHeadsetState(state.headsetState, deltaTime);
      // Runs after the headset step, so _headset exists and holds this frame's raw pose.
      update_activity_state(state.userPresentInHeadset);
      if (state.controllers != null)
      {
        foreach (VR_ControllerState controller in state.controllers)
          handleController(controller, deltaTime);
      }
      if (state.trackers != null)
      {
        foreach (TrackerState tracker in state.trackers)
          handleTracker(tracker, deltaTime);
      }
      if (state.trackingReferences != null)
      {
        foreach (TrackingReferenceState trackingReference in state.trackingReferences)
          handleTrackingReference(trackingReference, deltaTime);
      }
      if (state.hands != null)
      {
        foreach (HandState hand in state.hands)
          handleHand(hand, deltaTime);
      }
      // The driver exists only after a SteamVR headset output has been seen in handleHeadsetState.
      ViveHandTrackingDriver viveHandTracking = _viveHandTracking;
      if (viveHandTracking == null)
        return;
      viveHandTracking.UpdateInputs(state.viveHandTracking, deltaTime);
    }

    public void CollectOutputState(OutputState output)
    {
      // The VR output is created on demand, and the controller slots are passed by ref so
      // updateHaptics can create them.
      if (output.vr == null)
        output.vr = new VR_OutputState();
      updateHaptics(_leftControllerHapticPoint, Chirality.Left, ref _leftVibration, ref output.vr.leftController);
      updateHaptics(_rightControllerHapticPoint, Chirality.Right, ref _rightVibration, ref output.vr.rightController);
      output.vr.useViveHandTracking = _viveHandTracking?.TrackingEnabled ?? false;
    }

    private void updateHaptics(
      HapticPoint point,
      Chirality side,
      ref double vibrationTime,
      ref VR_ControllerOutputState state)
    {
      // No slot is created when there is neither a haptic point nor pending vibration, so a side
      // with no controller leaves its slot null.
      if (state == null)
      {
        if (point == null && vibrationTime <= 0.0)
          return;
        state = new VR_ControllerOutputState();
      }
      state.side = side;
      state.vibrateTime = vibrationTime;
      // Vibration is consumed here. Example: a callback sets 0.1, the next collect sends 0.1, and
      // the one after sends 0 unless a callback sets it again.
      vibrationTime = 0.0;
      if (point != null)
      {
        // The point is sampled with a zero argument, then force, vibration, pain and temperature
        // are copied into the output.
        point.SampleSources(0.0f);
        state.hapticState.force = point.Force;
        state.hapticState.vibration = point.Vibration;
        state.hapticState.pain = point.Pain;
        state.hapticState.temperature = point.Temperature;
      }
      else
        state.hapticState = new HapticPointState();
    }

    private void handleHeadsetState(HeadsetState state, float deltaTime)
    {
      // The headset is created once from the first state, and its model and connection type are
      // not revisited afterwards.
      if (_headset == null)
      {
        _headset = Input.CreateDevice<GeneralHeadset>(state.headsetModel);
        _headset.CorrespondingBodyNode = BodyNode.Head;
        _headset.ConnectionType = state.connectionType;
        // Registers the SteamLinkOSC driver for AirLink connections or for any model name
        // containing "oculus", ignoring case.
        if (state.connectionType == HeadsetConnection.AirLink || state.headsetModel.Contains("oculus", StringComparison.InvariantCultureIgnoreCase))
          Input.RegisterInputDriver(new SteamLinkOSC_Driver());
        if (Input.HeadOutputDevice == HeadOutputDevice.SteamVR)
        {
          UniLog.Log("Registering Vive Hand Tracking Driver");
          _viveHandTracking = new ViveHandTrackingDriver(Input);
        }
      }
      _headset.IsDeviceActive = true;
      _headset.IsTracking = state.isTracking;
      // While not tracking, pose and battery keep their last values.
      if (!state.isTracking)
        return;
      _headset.RawPosition = state.position;
      _headset.RawRotation = state.rotation;
      _headset.BatteryLevel.UpdateValue(state.batteryLevel, deltaTime);
      _headset.BatteryCharging.UpdateState(state.batteryCharging);
    }

    private void update_activity_state(bool isPresent)
    {
      // Filters a return to presence. If the headset sits within 0.025 of the pose stored when the
      // user left, and within 1 by MathX.Angle of that rotation, and the previous call was at most
      // 5 seconds ago, presence is forced back to false. Example: a headset 0.01 away with almost
      // no rotation, checked every frame, stays absent.
      if (isPresent && !_lastIsPresent)
      {
        float3 lastPresentPos = _lastPresentPos;
        float3 rawPosition = _headset.RawPosition;
        if (MathX.Distance(lastPresentPos, rawPosition) <= 0.025f)
        {
          floatQ lastPresentRot = _lastPresentRot;
          floatQ rawRotation = _headset.RawRotation;
          if (MathX.Angle(lastPresentRot, rawRotation) <= 1f && (DateTime.UtcNow - _lastActivityChange).TotalSeconds <= 5.0)
            isPresent = false;
        }
      }
      if (_lastIsPresent != isPresent)
      {
        // On becoming absent, the headset's Position and Rotation are stored as the reference pose
        // for the next return.
        if (!isPresent)
        {
          _lastPresentPos = _headset.Position;
          _lastPresentRot = _headset.Rotation;
        }
        // The input system is told only on a change, not every frame.
        Input.UpdateUserPresent(isPresent);
        _lastIsPresent = isPresent;
      }
      _lastActivityChange = DateTime.UtcNow;
    }

    private void handleTracker(TrackerState state, float deltaTime)
    {
      ViveTracker genericDevice;
      // An unknown ID allocates a new tracker device and records it under that ID.
      if (!_trackers.TryGetValue(state.uniqueId, out genericDevice))
      {
        UniLog.Log("Allocating tracker: " + state.uniqueId);
        genericDevice = Input.CreateDevice<ViveTracker>("Vive Tracker");
        genericDevice.UniqueID = state.uniqueId;
        _trackers.Add(state.uniqueId, genericDevice);
      }
      // Frozen trackers skip every update, including IsDeviceActive.
      if (genericDevice.FreezeTracking)
        return;
      if (state.isTracking)
      {
        genericDevice.IsTracking = true;
        genericDevice.RawPosition = state.position;
        genericDevice.RawRotation = state.rotation;
      }
      else
        genericDevice.IsTracking = false;
      // The active flag follows the tracker's mapping, not whether it is tracking.
      genericDevice.IsDeviceActive = genericDevice.ShouldMappingBeActive;
    }

    private void handleTrackingReference(TrackingReferenceState state, float deltaTime)
    {
      TrackedObject trackedObject;
      if (!_trackingReferences.TryGetValue(state.uniqueId, out trackedObject))
      {
        trackedObject = Input.CreateDevice<TrackedObject>("Tracking Reference " + state.uniqueId);
        _trackingReferences.Add(state.uniqueId, trackedObject);
      }
      trackedObject.IsTracking = state.isTracking;
      // References that are not tracking keep their last pose.
      if (!trackedObject.IsTracking)
        return;
      trackedObject.RawPosition = state.position;
      trackedObject.RawRotation = state.rotation;
    }

    private void handleController(VR_ControllerState state, float deltaTime)
    {
      // Dispatches on the runtime state type to the matching device class. An unrecognised type
      // throws NotImplementedException, which ends the rest of this frame's Update.
      switch (state)
      {
        case CosmosControllerState s1:
          handleController<CosmosController, CosmosControllerState>(s1, deltaTime);
          break;
        case GenericControllerState s2:
          handleController<GenericController, GenericControllerState>(s2, deltaTime);
          break;
        case HP_ReverbControllerState s3:
          handleController<HPReverbController, HP_ReverbControllerState>(s3, deltaTime);
          break;
        case IndexControllerState s4:
          handleController<IndexController, IndexControllerState>(s4, deltaTime);
          break;
        case PicoNeo2ControllerState s5:
          handleController<PicoNeo2Controller, PicoNeo2ControllerState>(s5, deltaTime);
          break;
        case TouchControllerState s6:
          handleController<TouchController, TouchControllerState>(s6, deltaTime);
          break;
        case ViveControllerState s7:
          handleController<ViveController, ViveControllerState>(s7, deltaTime);
          break;
        case WindowsMR_ControllerState s8:
          handleController<WindowsMRController, WindowsMR_ControllerState>(s8, deltaTime);
          break;
        default:
          throw new NotImplementedException($"Controller type is not implemented: {state}");
      }
    }

    private void RegisterVibration(ControllerBase controller, double time)
    {
      // Vibration from a controller with neither Left nor Right side is logged and dropped.
      switch (controller.Side)
      {
        case Chirality.Left:
          _leftVibration = time;
          break;
        case Chirality.Right:
          _rightVibration = time;
          break;
        default:
          UniLog.Log($"Received vibration on controller without a valid side. Ignoring. Controller: {controller}");
          break;
      }
    }

    private void handleController<T, S>(S state, float deltaTime) where T : ControllerBase<S>, new()where S : VR_ControllerState
    {
      MappableTrackedObject handMapping = null;
      ControllerBase device;
      // First sight of a device ID creates the controller, its optional hand mapping, and the
      // haptic point for its side.
      if (!_controllers.TryGetValue(state.deviceID, out device))
      {
        T newDevice = Input.CreateDevice<T>($"{typeof (T).Name} {state.deviceModel}");
        newDevice.Side = state.side;
        newDevice.CorrespondingBodyNode = state.bodyNode;
        UniLog.Log($"Registered controller: {newDevice.Name} ({newDevice.Side}, {newDevice.CorrespondingBodyNode})");
        _controllers.Add(state.deviceID, newDevice);
        Input.RegisterController(newDevice);
        if (state.hasBoundHand)
        {
          handMapping = Input.CreateDevice<MappableTrackedObject>(newDevice.Name + " - Hand");
          // The hand node is resolved to the controller's side through GetSide on
          // BodyNode.LeftHand.
          handMapping.Initialize(handMapping.Name, BodyNode.LeftHand.GetSide(state.side), MappingTarget.VR, state.handPosition, state.handRotation);
          handMapping.Priority = -10;
          _controllerBoundHands.Add(state.deviceID, handMapping);
        }
        switch (newDevice.Side)
        {
          case Chirality.Left:
            createPointIfNotExists(ref _leftControllerHapticPoint, Chirality.Left);
            break;
          case Chirality.Right:
            createPointIfNotExists(ref _rightControllerHapticPoint, Chirality.Right);
            break;
        }
        void createPointIfNotExists(ref HapticPoint point, Chirality side)
        {
          if (point != null)
            return;
          point = new HapticPoint(Input, 0.05f, new ControllerHapticPosition(side));
          Input.RegisterHapticPoint(point);
        }
        // The callback captures the new device, so vibration goes to whatever side the device has
        // when the callback fires.
        newDevice.VibrationCallback = time => RegisterVibration(newDevice, time);
        device = newDevice;
      }
      else
        _controllerBoundHands.TryGetValue(state.deviceID, out handMapping);
      // A device ID must keep the same state type, since a different type under a known ID makes
      // this cast throw.
      T controller = (T) device;
      // Controllers are active only while VR is active, and the hand mapping additionally needs
      // its own mapping to be active.
      controller.IsDeviceActive = Input.VR_Active;
      if (handMapping != null)
        handMapping.IsDeviceActive = handMapping.ShouldMappingBeActive && controller.IsDeviceActive;
      // A side change is applied and the controller is registered again.
      if (state.side != controller.Side)
      {
        UniLog.Log($"Controller {controller} - {state.deviceID} changed side from {controller.Side} -> {state.side}");
        controller.Side = state.side;
        Input.RegisterController(controller);
      }
      if (state.isTracking)
      {
        controller.IsTracking = true;
        controller.RawPosition = state.position;
        controller.RawRotation = state.rotation;
        controller.BatteryLevel.UpdateValue(state.batteryLevel, deltaTime);
        controller.BatteryCharging.UpdateState(state.batteryCharging);
        if (handMapping != null)
        {
          // The hand mapping takes the controller's raw pose; handPosition and handRotation are
          // only passed to its Initialize.
          handMapping.IsTracking = true;
          handMapping.RawPosition = state.position;
          handMapping.RawRotation = state.rotation;
        }
      }
      else
      {
        controller.IsTracking = false;
        if (handMapping != null)
          handMapping.IsTracking = false;
      }
      // ApplyState runs whether or not the controller is tracking.
      controller.ApplyState(state, deltaTime);
    }

    private void handleHand(HandState handState, float deltaTime)
    {
      Hand hand;
      if (!_hands.TryGetValue(handState.uniqueId, out hand))
      {
        hand = new Hand(Input, handState.chirality, handState.priority);
        hand.TracksMetacarpals = handState.tracksMetacarpals;
        // forceSet pushes false to the wrist and every segment, whatever the new Hand already
        // reports.
        setHandTracking(hand, false, true);
        _hands.Add(handState.uniqueId, hand);
        UniLog.Log($"Registered hand: {handState.uniqueId} - {hand.Chirality}");
      }
      Hand hand1 = hand;
      // The hand is active only when the device reports active and VR is active.
      SetHandDeviceActive(hand1, handState.isDeviceActive && Input.VR_Active);
      setHandTracking(hand, handState.isTracking);
      if (!hand.IsTracking)
        return;
      hand.Wrist.RawPosition = handState.wristPosition;
      hand.Wrist.RawRotation = handState.wristRotation;
      // The loop walks the left-side node range for either hand, and GetSide maps each node to the
      // hand's own side. The offset of 19 from the enum value picks the array slot, so
      // segmentPositions and segmentRotations must cover every node in the range.
      for (BodyNode index = BodyNode.LeftThumb_Metacarpal; index <= BodyNode.LeftPinky_Tip; ++index)
      {
        int segmentIndex = (int) index - 19;
        FingerSegment finger = hand[index.GetSide(hand.Chirality)];
        finger.RawPosition = handState.segmentPositions[segmentIndex];
        finger.RawRotation = handState.segmentRotations[segmentIndex];
      }
    }

    private static void setHandTracking(Hand hand, bool tracking, bool forceSet = false)
    {
      // Unchanged tracking is skipped unless forceSet is true.
      if (hand.IsTracking == tracking && !forceSet)
        return;
      hand.IsTracking = tracking;
      hand.Wrist.IsTracking = tracking;
      foreach (Finger finger in hand)
      {
        foreach (FingerSegment segment in finger)
          segment.IsTracking = tracking;
      }
    }

    public static void SetHandDeviceActive(Hand hand, bool isActive)
    {
      // The early return relies on the wrist and segments already matching the hand's flag.
      if (hand.IsDeviceActive == isActive)
        return;
      hand.IsDeviceActive = isActive;
      hand.Wrist.IsDeviceActive = isActive;
      foreach (Finger finger in hand)
      {
        foreach (FingerSegment segment in finger)
          segment.IsDeviceActive = isActive;
      }
    }
  }
}
