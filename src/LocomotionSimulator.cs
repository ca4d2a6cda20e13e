using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

/// <summary>
/// Simulator of animations and movements for an user, as if they were a body but without having actual body tracking
/// </summary>
public partial class LocomotionSimulator
{
    //Feet settings
    #region SETTINGS
    /// <summary>
    /// How far forwards should a foot travel
    /// </summary>
    public float FootFrontDistance = 0.1f;
    /// <summary>
    /// How far backwards should a foot travel
    /// </summary>
    public float FootBackDistance = 0.05f;
    /// <summary>
    /// Distance in the forward direction wrists travel towards, depending on their handedness
    /// </summary>
    public float HandPalmDistance = -0.1f;
    /// <summary>
    /// Minimum travel speed that a foot must have in order to travel while grounded to that foot
    /// instead of going back to the resting position if it's slower
    /// </summary>
    public float MinimumTravelSpeed = 0.1f;
    /// <summary>
    /// Speed at which the target position for a hand or foot change
    /// </summary>
    public float TargetPosChangeSpeed = 30f;
    /// <summary>
    /// Velocity at which feet and hands travel their farthest possible distance
    /// </summary>
    public float MinFullTravelDistanceSpeed = 0.84f;
    public float MaxVerticalReferenceSpeed = 1.2f;
    /// <summary>
    /// How fast would the simulator consider the user to be standing still
    /// </summary>
    public float StillVelocityThreshold = 0.01f;
    /// <summary>
    /// How far forwards must the foot be in order to consider the user to be standing still
    /// </summary>
    public float StillFootForwardsMaxDistance = 0.05f;
    /// <summary>
    /// How far sideways must a foot be in the sideways axis in order to consider the user
    /// to be standing still, compared to the forward axis
    /// 0.5 means that a still foot can be a lot more forward than it is sideways
    /// </summary>
    public float StillFootSidewaysMaxDistanceRatio = 0.5f;
    /// <summary>
    /// How much extra distance can a resting foot be in order to consider the user to be standing still
    /// </summary>
    public float StillFootMaxExcessDistance = 0.5f;
    /// <summary>
    /// How much rotation amount the feet CENTER can travel away from its current orientation in order to consider the user to be standing still
    /// </summary>
    public float StillFootMaxAngleTravel = 30f;
    /// <summary>
    /// How long required a foot must be on ground in order to consider the user to be in a standing still state,
    /// as a measurement of how long it took the user to settle
    /// </summary>
    public float StillMinimumFootingTime = 2f;
    /// <summary>
    /// How much to transfer foot's travel distance towards the hands (and viceversa)
    /// </summary>
    public float HandMotionTransfer = 1f;
    /// <summary>
    /// Maximum travel velocity that a hand can travel at
    /// </summary>
    public float HandMaxVelocity = 2.8f;

    /// <summary>
    /// How much velocity the hands transfer away while in the air
    /// </summary>
    public float HandAirMotionTransfer = 0.3f;
    /// <summary>
    /// How fast the hands slow down over time while in the air
    /// </summary>
    public float HandAirDrag = 1.5f;
    /// <summary>
    /// Strength of the hand force towards the default up pose while in the air
    /// </summary>
    public float HandAirForce = 10f;
    /// <summary>
    /// Pose the hands move towards while the body has an upwards moving trend
    /// </summary>
    public float3 HandAirUpwardsPose = new float3(-0.5f, 0.1f, 0f);
    /// <summary>
    /// Pose the hands move towards while the body has an downwards moving trend
    /// </summary>
    public float3 HandAirDownwardsPose = new float3(0f, -0.2f, 0f);
    /// <summary>
    /// Pose the hands must reach towards their center while in the air , before rotating
    /// </summary>
    public float3 HandAirCenterOffset = new float3(0f, 0f, 0.2f);
    /// <summary>
    /// Orientation of the hands that the force will update towards, mostly to change position
    /// </summary>
    public float3 HandAirUp = new float3(-0.3f, -0.5f, 1f);

    /// <summary>
    /// How much velocity the hands transfer away while the body is considered to not be sitting in the ground
    /// </summary>
    public float HandFloatingMotionTransfer = 0.4f;
    /// <summary>
    /// How fast the hands slow down over time while the body is floating
    /// </summary>
    public float HandFloatingDrag = 0.4f;
    /// <summary>
    /// Strength of the hand force towards the floating pose while the body is floating
    /// </summary>
    public float HandFloatingForce = 3f;
    /// <summary>
    /// Pose the hands move towards while the body is floating
    /// </summary>
    public float3 HandFloatingPose = new float3(0f, -0.05f, 0f);
    /// <summary>
    /// Pose the hands must reach towards their center while floating, before rotating
    /// </summary>
    public float3 HandFloatingCenterOffset = new float3(0f, 0f, 0.15f);
    /// <summary>
    /// Orientation of the hands that the force will update towards, mostly to change position while floating
    /// </summary>
    public float3 HandFloatingUp = new float3(0f, 1f, 1f);

    /// <summary>
    /// Maximum distance that both feet can travel away from the center
    /// </summary>
    public float FootMaxDistance = 0.4f;
    /// <summary>
    /// Lower magnitude of angle tilt datapoints that a grounded foot will slowly rotate towards
    /// </summary>
    public float FootTiltMinAngle = 8f;
    /// <summary>
    /// Higher magnitude of angle tilt datapoints that a grounded foot will slowly rotate towards
    /// </summary>
    public float FootTiltMaxAngle = 15f;
    /// <summary>
    /// Distance a traveling foot is trying to avoid another grounded foot when following the pass direction
    /// </summary>
    public float FootAvoidanceRadius = 0.2f;
    /// <summary>
    /// Ratio of how much travel will a hand move sideways, compared to forwards/backwards
    /// </summary>
    public float HandHorizontalSwingRatio = 0.8f;

    /// <summary>
    /// Minimum sway distance of hand position when standing still
    /// </summary>
    public float3 HandSwayMin = new float3(-0.03f, -0.005f, -0.03f);
    /// <summary>
    /// Maximum sway distance of hand position
    /// </summary>
    public float3 HandSwayMax = new float3(0.03f, 0.02f, 0.03f);
    /// <summary>
    /// Lower magnitude of arm median speed values that will set the low sway position
    /// </summary>
    public float HandSwayMinSpeed = 0.5f;
    /// <summary>
    /// Higher magnitude of arm median speed values that will set the high sway position
    /// </summary>
    public float HandSwayMaxSpeed = 3f;
    /// <summary>
    /// How fast does the sway sin moves
    /// </summary>
    public float HandSwaySpeedSpeed = 1f;

    /// <summary>
    /// Position offset to apply to the hand while body is crouching
    /// </summary>
    public float3 HandCrouchOffset = new float3(-0.15f, -0.2f, 0f);
    /// <summary>
    /// How much will the hand swing forwards/backwards extend will increase when crouching
    /// </summary>
    public float HandCrouchSwingMultiplier = 1.5f;   
    /// <summary>
    /// Orientation of the hands that the force will update towards, mostly to change position (X) while crouching 
    /// </summary>
    public float3 HandCrouchUp = new float3(0f, -0.2f, 1f);
    /// <summary>
    /// Core pose the hand wants to orient towards while crouching, expressed from the center of body's chest
    /// , orientation aligns to X forward
    /// </summary>
    public float3 HandCrouchCenterOffset = new float3(0f, 0.2f, 0.05f);
    /// <summary>
    /// Minimum value for the hand crouch force
    /// </summary>
    public float HandCrouchMinForce = 100f;
    /// <summary>
    /// Minimum value for the hand crouch drag
    /// </summary>
    public float HandCrouchMinDrag = 15f;

    /// <summary>
    /// Maximum distance that a feet will travel away from its default position while grounded
    /// </summary>
    public float3 FootRandomPositionOffsetMagnitude = new float3(0f, 0.04f, 0.04f);
    /// <summary>
    /// How much variance in the heading angle of the feet when in travel state
    /// </summary>
    public float RandomFootAngleOffsetMagnitude = 2f;

    // Feet air settings
    /// <summary>
    /// How much velocity the feet transfer away while in the air
    /// </summary>
    public float FootAirMotionTransfer = 0.7f;
    /// <summary>
    /// How fast the feet slow down over time while in the air
    /// </summary>
    public float FootAirDrag = 0.3f;
    /// <summary>
    /// Strength of the foot force towards the default up pose while in the air
    /// </summary>
    public float FootAirForce = 20f;
    /// <summary>
    /// Minimum distance that the feet can be from each other while the body is in the air
    /// </summary>
    public float FootAirMinDistance = 0.05f;
    /// <summary>
    /// Maximum distance that the feet can be from each other while the body is in the air
    /// </summary>
    public float FootAirMaxDistance = 0.5f;
    /// <summary>
    /// Relation between the vertical velocity of the body and how much will the feet
    /// will spread apart
    /// </summary>
    public float FootAirVelocityDistanceRatio = -0.1f;

    /// <summary>
    /// Rotation angle towards where the front of the foot will rotate to when the body is moving upwards
    /// </summary>
    public float FootAirUpwardsTiltAngle = 20f;
    /// <summary>
    /// Rotation angle towards where the front of the foot will rotate to when the body is moving downwards
    /// </summary>
    public float FootAirDownwardsTiltAngle = 18f;
    /// <summary>
    /// How fast the foot will rotate towards the default orientation
    /// </summary>
    public float FootAirRotationSpeed = 5f;
    /// <summary>
    /// How much extra vertical offset should the foot have from its resting position in the ground
    /// </summary>
    public float FootAirVerticalOffset = 0.05f;
    /// <summary>
    /// Speed cap for the feet while in the air
    /// </summary>
    public float FeetAirMaxVelocity = 30;

    // Feet floating settings
    /// <summary>
    /// How much velocity the feet transfer away while the body is considered to not be sitting in the ground
    /// </summary>
    public float FootFloatingMotionTransfer = 0.8f;
    /// <summary>
    /// How fast the feet slow down over time while the body is floating
    /// </summary>
    public float FootFloatingDrag = 0.8f;
    /// <summary>
    /// Strength of the foot force towards the floating pose while the body is floating
    /// </summary>
    public float FootFloatingForce = 2f;
    /// <summary>
    /// Minimum angle towards where each foot will rotate to while floating
    /// </summary>
    public float FootFloatingMinAngle = 0.1f;
    /// <summary>
    /// Maximum angle towards where each foot will rotate to while floating
    /// </summary>
    public float FootFloatingMaxAngle = 5f;
    /// <summary>
    /// How fast to rotate towards the target angle
    /// </summary>
    public float FootFloatingAngleSpeed = 0.9f;
    /// <summary>
    /// Secondary angle centered on the middle of both feet, then rotated by smooth
    /// random amounts. Used as an offset to the front rotation target to prevent the
    /// feet just rotating to the same angle all the time if the initial rotation offsets
    /// are similar
    /// </summary>
    public float3 FootFloatingOffset = new float3(0f, 0.1f, -0.15f);
    /// <summary>
    /// Maximum added rotation offset for the floating offset vector
    /// </summary>
    public float3 FootFloatingOffsetMagnitude = new float3(0f, 1.2f, 4f);
    /// <summary>
    /// How fast do we change the floating angle offset
    /// </summary>
    public float FootFloatingPositionSpeed = 0.02f;
    /// <summary>
    /// How fast do we bring the feet to the floating angle
    /// </summary>
    public float FootFloatingRotationSpeed = 0.2f;
    /// <summary>
    /// Max distance the feet can travel vertically from their base position while floating
    /// </summary>
    public float FootFloatingMaxDistance = 2f;

    // Body settings

    /// <summary>
    /// Angle that the user will rotate when jumping vertically in place depending on the
    /// body's vertical velocity
    /// </summary>
    public float HeadJumpAngle = 30f;
    /// <summary>
    /// Force aplied to the body pushing it upwards and downwards while standing still
    /// </summary>
    public float HeadVerticalForce = 20f;
    /// <summary>
    /// How much will the vertical velocity slow down each second while standing still
    /// </summary>
    public float HeadVerticalDrag = 5f;
    /// <summary>
    /// How much of the feet base position delta will move the body while standing in the ground
    /// </summary>
    public float HeadVerticalTransferRatio = 0.25f;
    /// <summary>
    /// The maximum velocity that the body can have vertically
    /// </summary>
    public float HeadMaxVerticalVelocity = 0.62f;
    /// <summary>
    /// How far from the resting position in the ground can the body be
    /// </summary>
    public float HeadMaxVerticalOffset = 0.5f;
    /// <summary>
    /// How far downwards from the resting position in the ground
    /// can the body go
    /// </summary>
    public float HeadMinVerticalOffset = 0.5f;
    /// <summary>
    /// Force that gets applied to pull the body towards a target vertical position while floating
    /// </summary>
    public float HeadFloatingVerticalForce = 2f;
    /// <summary>
    /// How fast the vertical velocity gets reduced while floating
    /// </summary>
    public float HeadFloatingVerticalDrag = 2f;
    /// <summary>
    /// How much will the hands or feet velocity alter the vertical velocity of the body while floating
    /// </summary>
    public float HeadFloatingVerticalTransferRatio = 0.1f;
    /// <summary>
    /// Angle towards where the body will sway up and down when standing still
    /// </summary>
    public float HeadSwayVerticalAngle = 5f;
    /// <summary>
    /// Angle towards where the body will sway sideways when standing still
    /// </summary>
    public float HeadSwayHorizontalAngle = 2f;
    /// <summary>
    /// Minimum speed that the body will sway at when standing still
    /// </summary>
    public float HeadSwayMinSpeed = 0.1f;
    /// <summary>
    /// Maximum speed that the body will sway at when standing still
    /// </summary>
    public float HeadSwayMaxSpeed = 0.2f;
    /// <summary>
    /// How fast does the sway sin moves
    /// </summary>
    public float HeadSwaySpeedSpeed = 0.7f;
    /// <summary>
    /// Maximum angle that the head can rotate to chase the look rotation, if more than this room rotation
    /// has been applied, the body will rotate
    /// </summary>
    public float HeadMaxLookDirectionAngle = 30f;
    /// <summary>
    /// Degrees per second at which the head corrects towards its new target
    /// </summary>
    public float HeadLookSpeed = 180f;

    // Finger settings
    /// <summary>
    /// Base set of finger positions in which the hands will be in when transitioning between animations
    /// if other hand tracking source is not available
    /// </summary>
    public IFingerPoseSource InAirFingerBasePose;
    /// <summary>
    /// How much will the fingers close when in the air
    /// </summary>
    public float InAirFingerCurlOffset = 0.08f;
    /// <summary>
    /// Magnitude of the sway variance of the hands while in the air
    /// </summary>
    public float InAirFingerCurlSwayMagnitude = 0.02f;
    /// <summary>
    /// Speed at which the variance sway sine will animate
    /// </summary>
    public float InAirFingerCurlSwaySpeed = 0.98f;
    /// <summary>
    /// Magnitude of the median sway variance of the hands while in the air
    /// </summary>
    public float InAirFingerCurlVariationMagnitude = 0.05f;
    /// <summary>
    /// Speed at which the median variance sway sine will animate
    /// </summary>
    public float InAirFingerCurlVariationSpeed = 0.01f;
    /// <summary>
    /// Magnitude of the splay offset for the fingers when going in upwards mode
    /// </summary>
    public float InAirFingerUpwardsSplayMagnitude = 3f;
    /// <summary>
    /// Speed at which the fingers will move towards their new upwards target define above
    /// </summary>
    public float InAirFingerUpwardsVelocityReference = 4f;
    /// <summary>
    /// Magnitude of the splay offset for the fingers when going in downwards mode
    /// </summary>
    public float InAirFingerDownwardsSplayMagnitude = -3f;
    /// <summary>
    /// Speed at which the fingers will move towards their new downwards target define above
    /// </summary>
    public float InAirFingerDownwardsVelocityReference = 4f;

    /// <summary>
    /// Base set of finger positions in which the hands will be in when transitioning between animations
    /// if other hand tracking source is not available
    /// </summary>
    public IFingerPoseSource FloatingFingerBasePose;
    /// <summary>
    /// How much will the fingers close when floating
    /// </summary>
    public float FloatingFingerCurlOffset = 0.1f;
    /// <summary>
    /// How much will the fingers splay from each other when floating
    /// </summary>
    public float FloatingFingerSplayOffset = 3.5f;
    /// <summary>
    /// Magnitude of the sway variance of the hands while floating
    /// </summary>
    public float FloatingFingerCurlSwayMagnitude = 0.02f;
    /// <summary>
    /// Speed at which the variance sway sine will animate while floating
    /// </summary>
    public float FloatingFingerCurlSwaySpeed = 0.3f;
    /// <summary>
    /// Magnitude of the median sway variance of the hands while floating
    /// </summary>
    public float FloatingFingerCurlVariationMagnitude = 0.05f;
    /// <summary>
    /// Speed at which the median variance sway sine will animate while floating
    /// </summary>
    public float FloatingFingerCurlVariationSpeed = 0.01f;
    /// <summary>
    /// How much will the wrist curl amount change based on the body (transfered from the hands) downwards velocity
    /// , effectively causing the hands to close more when travelling fast downwards
    /// </summary>
    public float FloatingFingerCurlSpeedMagnitude = 0.15f;
    /// <summary>
    /// Velocity reference to drive the finger curl speed, while in this range of velocity
    /// the curl speed will interpolate from 0 to its max (curl speed magnitude)
    /// </summary>
    public float FloatingFingerCurlSpeedReference = 3f;

    /// <summary>
    /// List of body parameter configurations, sorted by their reference speeds, to simulate
    /// the body while adapting to movement speed
    /// </summary>
    private List<LocomotionGaitParameters> _parameters = new List<LocomotionGaitParameters>();
    #endregion

    #region INBODY
    /// <summary>
    /// Store external left position while Fingers is using simulation
    /// </summary>
    private List<float3> _leftBasePositions = new List<float3>();
    /// <summary>
    /// Parallel to _leftBasePositions, with one rotation per position index.
    /// </summary>
    private List<floatQ> _leftBaseRotations = new List<floatQ>();
    /// <summary>
    /// Store external right position while Fingers is using simulation
    /// </summary>
    private List<float3> _rightBasePositions = new List<float3>();
    private List<floatQ> _rightBaseRotations = new List<floatQ>();
    #endregion

    #region VARIABLES
    private float _intermediateVelocity;
    private float _intermediateVerticalVelocity;

    private float _currentHorizontalTilt = 0f;
    private float _intermediateHorizontalTilt = 0f;
    private float _currentVerticalTilt = 0f;
    private float _intermediateVerticalTilt = 0f;
    private float _currentVerticalOffset = 0f;
    private float _intermediateVerticalOffset = 0f;
    private float _headVerticalPosition = 0f;
    private float _headVerticalVelocity = 0f;
    private float _headSwayVerticalSeed;
    private float _headSwayHorizontalSeed;
    private float _headSwaySpeedSeed;
    private float _headSwayProgress;
    private float _headSwaySpeedProgress;
    private float3 _currentHeadLookDirection;
    private float3 _intermediateHeadLookDirection;
    private float _headLookAdjustmentAge;

    private List<LocomotionFoot> _feet = new List<LocomotionFoot>();
    private List<LocomotionHand> _hands = new List<LocomotionHand>();
    private List<LocomotionFoot> _feetToMove = new List<LocomotionFoot>();
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Raycast handler to interact with the environment (ground, floor, walls...)
    /// </summary>
    public LocomotionEnvironmentRaycastHandler EnvironmentRaycast { get; set; }

    /// <summary>
    /// Raycast handler to interact with other hands (which may affect the foot positions)
    /// </summary>
    public LocomotionHandRaycastHandler HandRaycast { get; set; }

    /// <summary>
    /// Height of the local user
    /// </summary>
    public float Height { get; set; }
    /// <summary>
    /// How much should the head move vertically depending on the possible vertical movement range of the user
    /// </summary>
    public float HeadCrouchOffset { get; private set; }
    /// <summary>
    /// 0 = standing, 1 = crouched
    /// </summary>
    public float CrouchLerp { get; private set; }
    /// <summary>
    /// How much the current animation is moving towards the in air state
    /// </summary>
    public float AirLerp { get; private set; }
    /// <summary>
    /// How much the current animation is moving towards the floating state
    /// </summary>
    public float FloatingLerp { get; private set; }

    /// <summary>
    /// Maximum of the distance of each foot from the base end position
    /// If one of the foot is above the ground, this is how high is the foot off the ground
    /// , otherwise it's how far is the front foot from the back foot
    /// </summary>
    public float MaxFootStepHeight { get; private set; }
    public LocomotionState State { get; private set; }
    /// <summary>
    /// Position offset and rotation at which the head should be in the current simulation
    /// </summary>
    public float3 HeadPositionOffset { get; private set; }
    public floatQ HeadRotationOffset { get; private set; }

    /// <summary>
    /// Current horizontal travel velocity of the body, while airborne prioritizes the feet velocity
    /// </summary>
    public float CurrentVelocity { get; private set; }
    /// <summary>
    /// Current horizontal travel velocity of the body, smoothed
    /// </summary>
    public float SmoothVelocity { get; private set; }

    /// <summary>
    /// Is the simulator considering that the local user is standing still
    /// </summary>
    public bool IsStandingStill { get; private set; }
    /// <summary>
    /// Current vertical travel velocity, smoothed
    /// </summary>
    public float SmoothVerticalVelocity { get; private set; }
    public float3 CurrentPositionVelocity { get; private set; }
    /// <summary>
    /// Velocity in which the body hit the ground before becoming grounded
    /// </summary>
    public float3 LastLandingVelocity { get; private set; }
    public floatQ CurrentAngularVelocity { get; private set; }
    public float CurrentAngularVelocityMagnitude { get; private set; }
    public float AirReferenceLerp { get; private set; }

    public float3 RestingCenter { get; private set; }
    public float3 CurrentCenter { get; private set; }
    public float3 CenterOffset { get; private set; }
    /// <summary>
    /// Forwards direction the body should head towards
    /// </summary>
    public float3 HeadLookDirection {get; set;}
    public bool SimulateHeadLook { get; set; }

    public float DirectionTravelRatio { get; private set; }
    public float DirectionFootTravelDistance { get; private set; }
    public float ActualFootTravelDistance { get; private set; }
    public float TravelDistanceRatio { get; private set; }
    public float MinVelocityLerp { get; private set; }
    public float SidewaysLerp { get; private set; }
    public float ForwardsLerp { get; private set; }
    public float BackwardsLerp { get; private set; }

    /// <summary>
    /// Gait parameters that currently apply to the animation, interpolated depending on speed
    /// </summary>
    public LocomotionGaitParameters CurrentParameters { get; private set; }

    /// <summary>
    /// True when that side currently holds base finger poses taken from the gait parameters.
    /// </summary>
    public bool FingersTracking(Chirality chirality) => chirality == Chirality.Left ? LeftFingersTracking : RightFingersTracking;
    /// <summary>
    /// Whether the current gait parameters have metacarpal (wrist) poses available
    /// </summary>
    public bool TracksMetacarpals { get; private set; }

    /// <summary>
    /// Whether the simulator is currently using the current gait parameters saved finger poses
    /// </summary>
    public bool LeftFingersTracking => _leftBasePositions.Count > 0;

    /// <summary>
    /// Whether the simulator is currently using the current gait parameters saved finger poses
    /// </summary>
    public bool RightFingersTracking => _rightBasePositions.Count > 0;

    /// <summary>
    /// Read-only views over the live lists, so they reflect later setup calls.
    /// </summary>
    public IReadOnlyList<LocomotionFoot> Feet => _feet;
    public IReadOnlyList<LocomotionHand> Hands => _hands;
    public IReadOnlyList<LocomotionGaitParameters> GaitParameters => _parameters;
    #endregion

    #region PUBLIC METHODS
    
    /// <summary>
    /// Sets the parameters that will adapt the simulator behavior to different reference speeds
    /// </summary>
    /// <param name="parameters">List of parameters, they will be sorted internally</param>
    public void SetGaitParameters(List<LocomotionGaitParameters> parameters)
    {
        // The caller's entries are copied into _parameters, and sorting and pruning act on that
        // copy.
        _parameters.Clear();
        _parameters.AddRange(parameters);

        // Ascending order by ReferenceSpeed is required by ComputeActualParameters, which stops at
        // the first entry faster than SmoothVelocity and blends it with the entry before it.
        // List.Sort is not stable, so among entries with equal speeds the input order does not
        // decide which one comes first.
        _parameters.Sort((LocomotionGaitParameters a, LocomotionGaitParameters b) => a.ReferenceSpeed.CompareTo(b.ReferenceSpeed));

        //Remove parameters that are too close to each other, which might cause overlap and reduce the gait weight
        for (int i = 1; i < _parameters.Count; i++)
        {
            var param1 = _parameters[i - 1].ReferenceSpeed;
            var param2 = _parameters[i].ReferenceSpeed;
            // Entries within 0.000001 of their predecessor are dropped and the earlier one is
            // kept. For speeds 0, 0.0000005 and 1, only 0 and 1 remain. Two bracketing entries
            // with the same speed would give InverseLerp a zero-width range.
            if (MathX.Approximately(param1, param2, 0.000001f))
            {
                _parameters.RemoveAt(i);
                // Step back so the entry that slid into index i is compared with the same
                // predecessor. This also removes runs of three or more near-equal speeds.
                i--;
            }
                
        }
    }

    /// <summary>
    /// Sets up this simulator as a biped's body (upright with two feet, two hands)
    /// </summary>
    /// <param name="feetSeparation">Horizontal separation between both feet centers</param>
    /// <param name="feetBackwardsOffset">How far backwards both feet are positioned from the center of the body</param>
    /// <param name="shoulderSeparation">Separation between both shoulders</param>
    /// <param name="shoulderHeight">Height of the shoulder base end site</param>
    /// <param name="shoulderOffset">How far forwards is the base shoulder transform from the body center</param>
    /// <param name="armLegnth">Distance at which the hands will rest at from the base shoulder joint</param>
    /// <param name="handOffset">Offset applied towards where the hand is relative towards the shoulder</param>
    /// <returns>Instance to interact with the configured body parts</returns>
    public LocomotionBiped SetupBiped(float feetSeparation, float feetBackwardsOffset,
        float shoulderSeparation, float shoulderHeight, float shoulderOffset, float armLegnth, float handOffset)
    {
        // Feet are set up first because SetupTwoHands looks them up by name.
        LocomotionBipedFeet feet = SetupTwoFeet(feetSeparation, feetBackwardsOffset);
        LocomotionBipedHands hands = SetupTwoHands(shoulderSeparation, shoulderHeight, shoulderOffset, armLegnth, handOffset);
        return new LocomotionBiped(in feet, in hands);
    }

    /// <summary>
    /// Sets up two feet body parts, sibling of each other
    /// </summary>
    /// <param name="separation">Horizontal separation between both feet centers</param>
    /// <param name="backwardsOffset">How far backwards both feet are positioned from the center</param>
    /// <returns>Instance to interact with the feet</returns>
    public LocomotionBipedFeet SetupTwoFeet(float separation, float backwardsOffset)
    {
        // The names "Left" and "Right" are what SetupTwoHands searches for to pair each hand with
        // a foot.
        LocomotionFoot leftFoot = new LocomotionFoot(this, "Left");
        LocomotionFoot rightFoot = new LocomotionFoot(this, "Right");
        // Each foot must know its opposite before Initialize runs, and SetRestingPosition must
        // also come before Initialize.
        leftFoot.SetOpposingFoot(rightFoot);
        rightFoot.SetOpposingFoot(leftFoot);

        // _feet only grows. Calling this again adds a second pair, and the hand lookup then finds
        // the first pair.
        _feet.Add(leftFoot);
        _feet.Add(rightFoot);

        LocomotionBipedFeet feet = new LocomotionBipedFeet(leftFoot, rightFoot);
        feet.SetRestingPosition(separation, backwardsOffset);

        leftFoot.Initialize();
        rightFoot.Initialize();
        return feet;
    }

    /// <summary>
    /// Sets up two hands body parts, sibling of each other and clipped from each other from the same shoulder base end site
    /// </summary>
    /// <param name="shoulderSeparation">Separation between both shoulders</param>
    /// <param name="shoulderHeight">Height of the shoulder base end site</param>
    /// <param name="shoulderOffset">How far forwards is the base shoulder transform from the body center</param>
    /// <param name="armLength">Distance at which the hands will rest at from the base shoulder joint</param>
    /// <param name="handOffset">Offset applied towards where the hand is relative towards the shoulder</param>
    /// <returns>Instance to interact with the hands</returns>
    public LocomotionBipedHands SetupTwoHands(float shoulderSeparation, float shoulderHeight, float shoulderOffset, float armLength, float handOffset)
    {
        // Each hand is paired with the foot on the opposite side. If SetupTwoFeet has not run, the
        // lookup returns null.
        LocomotionHand leftHand = new LocomotionHand(this, _feet.FirstOrDefault(f => f.Name == "Right"), Chirality.Left, "Left");
        LocomotionHand rightHand = new LocomotionHand(this, _feet.FirstOrDefault(f => f.Name == "Left"), Chirality.Right, "Right");

        _hands.Add(leftHand);
        _hands.Add(rightHand);

        LocomotionBipedHands hands = new LocomotionBipedHands(leftHand, rightHand);
        hands.SetRestingPosition(shoulderSeparation, shoulderHeight, shoulderOffset, armLength, handOffset);

        // Initialize runs after SetRestingPosition, in the same order as the feet setup.
        leftHand.Initialize();
        rightHand.Initialize();
        return hands;
    }
    #endregion

    #region PRIVATE METHODS
    /// <summary>
    /// Picks the gait parameters for SmoothVelocity by blending the two entries around it, and
    /// refreshes the base finger poses to match.
    /// </summary>
    private void ComputeActualParameters()
    {
        // With no gait entries, CurrentParameters and the finger pose lists keep whatever they
        // last held.
        if (_parameters.Count == 0)
            return;

        //Only one parameter exists
        if (_parameters.Count == 1)
        {
            CurrentParameters = _parameters[0];
            ReadBaseFingerPose(CurrentParameters.FingerBasePose);
            return;
        }

        //multiple parameters exists
        int indexB = 0;
        // This leaves indexB at the last entry whose ReferenceSpeed is at or below SmoothVelocity.
        // If SmoothVelocity is below the slowest entry, indexB stays 0 and the first two entries
        // are blended.
        for (int i = 0; i < _parameters.Count; i++)
        {
            if (_parameters[i].ReferenceSpeed > SmoothVelocity)
                break;

            indexB = i;
        }

        // At or beyond the fastest reference speed, the last entry is used as is, with no blend
        // and no upper neighbour to read.
        if (indexB == _parameters.Count - 1)
        {
            CurrentParameters = _parameters[_parameters.Count - 1];
            ReadBaseFingerPose(CurrentParameters.FingerBasePose);
            return;
        }

        var paramA = _parameters[indexB];
        var paramB = _parameters[indexB + 1];

        // For speeds 0, 1 and 3 and a SmoothVelocity of 2, indexB is 1 and lerp is (2 - 1) / (3 -
        // 1) = 0.5.
        var lerp = MathX.InverseLerp(paramA.ReferenceSpeed, paramB.ReferenceSpeed, SmoothVelocity);
        // A NaN or infinite ratio falls back to the lower entry.
        lerp = MathX.FilterInvalid(lerp, 0f);
        CurrentParameters = LocomotionGaitParameters.Lerp(paramA, paramB, lerp);

        // Finger poses use the same blend factor as the gait parameters, so the hands follow the
        // same speed blend as the body.
        ComputeBaseFingerPoses(paramA.FingerBasePose, paramB.FingerBasePose, lerp);
    }

    #region FINGERS

    /// <summary>
    /// Clears external finger pose data, use normal simulation
    /// </summary>
    private void ClearFingerPoses()
    {
        TracksMetacarpals = false;
        _leftBasePositions.Clear();
        _leftBaseRotations.Clear();
        _rightBasePositions.Clear();
        _rightBaseRotations.Clear();
    }

    /// <summary>
    /// Loads finger poses from a single source with no blending, as used when only one gait entry
    /// applies.
    /// </summary>
    private void ReadBaseFingerPose(IFingerPoseSource source)
    {
        // A missing pose source turns off base finger data for both hands, including metacarpal
        // tracking.
        if (source == null)
        {
            ClearFingerPoses();
            return;
        }

        TracksMetacarpals = source.TracksMetacarpals;

        ReadBaseFingerPose(Chirality.Left, source, _leftBasePositions, _leftBaseRotations);
        ReadBaseFingerPose(Chirality.Right, source, _rightBasePositions, _rightBaseRotations);

        // The air and floating overlays are reapplied on top of the freshly read base pose each
        // time, and must come after both sides are read.
        BlendAdditionalPoses();
    }

    private void ReadBaseFingerPose(Chirality side, IFingerPoseSource source,
        List<float3> positions, List<floatQ> rotations)
    {
        // Cleared first so that a side the source does not track ends empty, which
        // LeftFingersTracking and RightFingersTracking read as not tracking.
        positions.Clear();
        rotations.Clear();

        if (!source.AreFingersTracking(side))
            return;

        source.GetFingerData(side, positions, rotations);
        // Poses are converted to hierarchy space here and in the other readers, so every later
        // interpolation combines values in the same space.
        FingerPoseHelper.TransformPosesToHierarchy(positions, rotations);
    }

    /// <summary>
    /// Lerps finger poses between both sources
    /// </summary>
    /// <param name="from">Origin finger pose source</param>
    /// <param name="to">Destination finger pose source</param>
    /// <param name="lerp">How much (0=origin, 1=destination) to go from origin to destination</param>
    private void ComputeBaseFingerPoses(IFingerPoseSource from, IFingerPoseSource to, float lerp)
    {
        //These 2 should ALWAYS exist, but if they don't lerp to na 0 pose, simulator will simulate
        if (from != null && to != null)
        {
            // Metacarpals count as tracked only when both blended sources track them.
            TracksMetacarpals = from.TracksMetacarpals && to.TracksMetacarpals;
            LerpFingerPoses(Chirality.Left, _leftBasePositions, _leftBaseRotations, from, to, lerp);
            LerpFingerPoses(Chirality.Right, _rightBasePositions, _rightBaseRotations, from, to, lerp);
            BlendAdditionalPoses();
        }
        else
        {
            ClearFingerPoses();
        }
    }

    /// <summary>
    /// Blends in the additional finger poses, wrist curls and such
    /// </summary>
    private void BlendAdditionalPoses()
    {
        // The air overlay is applied before the floating one, so when both weights are above zero
        // the floating pose is blended over the air result. Only sides that already hold base
        // poses are blended, since the blend reads and writes those lists.
        if (AirLerp > 0f && InAirFingerBasePose != null)
        {
            if (LeftFingersTracking)
            {
                BlendAdditionalPoses(Chirality.Left,
                    _leftBasePositions, _leftBaseRotations,
                    InAirFingerBasePose, AirLerp);
            }
            if (RightFingersTracking)
            {
                BlendAdditionalPoses(Chirality.Right,
                    _rightBasePositions, _rightBaseRotations,
                    InAirFingerBasePose, AirLerp);
            }
        }

        if (FloatingLerp > 0f && FloatingFingerBasePose != null)
        {
            if (LeftFingersTracking)
            {
                BlendAdditionalPoses(Chirality.Left,
                    _leftBasePositions, _leftBaseRotations,
                    FloatingFingerBasePose, FloatingLerp);
            }
            if (RightFingersTracking)
            {
                BlendAdditionalPoses(Chirality.Right,
                    _rightBasePositions, _rightBaseRotations,
                    FloatingFingerBasePose, FloatingLerp);
            }
        }
    }
    
    /// <summary>
    /// Gets finger pose data after all computations, including sampling from the current animations
    /// </summary>
    /// <param name="side">Side that is being queried</param>
    /// <param name="positions">List to write position data</param>
    /// <param name="rotations">List to write rotation data</param>
    internal void GetBaseFingerData(Chirality side, List<float3> positions, List<floatQ> rotations)
    {
        // Appends without clearing, so callers must pass empty lists. An untracked side adds
        // nothing.
        if (side == Chirality.Left)
        {
            positions.AddRange(_leftBasePositions);
            rotations.AddRange(_leftBaseRotations);
        }
        else
        {
            positions.AddRange(_rightBasePositions);
            rotations.AddRange(_rightBaseRotations);
        }
    }

    /// <summary>
    /// Lerps between both finger pose sources and writes the poses to the output lists
    /// </summary>
    /// <param name="side">Side that is being queried</param>
    /// <param name="positions">List to write position data</param>
    /// <param name="rotations">List to write rotation data</param>
    /// <param name="from">Origin finger pose source</param>
    /// <param name="to">Destination finger pose source</param>
    /// <param name="lerp">How much to lerp</param>
    private void LerpFingerPoses(Chirality side, List<float3> positions, List<floatQ> rotations,
        IFingerPoseSource from, IFingerPoseSource to, float lerp)
    {
        // If either source lacks this side, the side is emptied instead of blending against
        // missing data, and it then reads as not tracking.
        if (!from.AreFingersTracking(side) || !to.AreFingersTracking(side))
        {
            positions.Clear();
            rotations.Clear();
            return;
        }

        // Clamped only here, so a lerp outside 0..1 coming from ComputeActualParameters does not
        // extrapolate finger poses.
        lerp = MathX.Clamp01(lerp);

        // Temporary lists come from the pool and go back at the end of this method, so they must
        // not be kept past it.
        List<float3> fromPositions = Pool.BorrowList<float3>();
        List<floatQ> fromRotations = Pool.BorrowList<floatQ>();
        List<float3> toPositions = Pool.BorrowList<float3>();
        List<floatQ> toRotations = Pool.BorrowList<floatQ>();

        from.GetFingerData(side, fromPositions, fromRotations);
        to.GetFingerData(side, toPositions, toRotations);
        FingerPoseHelper.TransformPosesToHierarchy(fromPositions, fromRotations);
        FingerPoseHelper.TransformPosesToHierarchy(toPositions, toRotations);

        FingerPoseHelper.InterpolatePoses(
            fromPositions, fromRotations,
            toPositions, toRotations,
            lerp,
            positions, rotations);

        Pool.Return(ref fromPositions);
        Pool.Return(ref fromRotations);
        Pool.Return(ref toPositions);
        Pool.Return(ref toRotations);
    }


    /// <summary>
    /// Blends additionally to another set of poses
    /// </summary>
    /// <param name="side">Side that is being queried</param>
    /// <param name="basePositions">List to read the positions from and write output positions</param>
    /// <param name="baseRotations">List to read the rotations from and write output rotations</param>
    /// <param name="to">Destination finger pose source</param>
    /// <param name="lerp">How much to lerp</param>
    private void BlendAdditionalPoses(Chirality side,
        List<float3> basePositions, List<floatQ> baseRotations,
        IFingerPoseSource to, float lerp)
    {
        if (to == null || !to.AreFingersTracking(side))
            return;

        List<float3> toPositions = Pool.BorrowList<float3>();
        List<floatQ> toRotations = Pool.BorrowList<floatQ>();

        to.GetFingerData(side, toPositions, toRotations);
        FingerPoseHelper.TransformPosesToHierarchy(toPositions, toRotations);

        // The base lists are both input and output, so the blend replaces the stored base pose in
        // place.
        FingerPoseHelper.InterpolatePoses(
            basePositions, baseRotations,
            toPositions, toRotations,
            lerp,
            basePositions, baseRotations);

        Pool.Return(ref toPositions);
        Pool.Return(ref toRotations);
    }
    #endregion

    #region DEBUG
    /// <summary>
    /// Debug colour of a foot, picked from its state.
    /// </summary>
    private colorX GetFootColor(LocomotionFoot foot)
    {
        // Overriden is tested first, so it wins over any other state. A resting foot shows red
        // when it does not want to move and orange when it does.
        if (foot.CurrentState == LocomotionFoot.State.Overriden)
            return colorX.Gray;
        else if (foot.CurrentState == LocomotionFoot.State.IsTravelling)
        {
            if (foot.IsFollowingOpposing)
                return colorX.Azure;
            else if (foot.IsContinuingWithInertia)
                return colorX.Pink;
            else
                return colorX.Green;
        }
        else if (foot.CurrentState == LocomotionFoot.State.InAir)
            return colorX.Blue;
        else if (!foot.WantsToMove)
            return colorX.Red;
        else //IsResting
            return colorX.Orange;
    }
    #endregion

    #endregion

    /// <summary>
    /// Movement of the body over one step: the position and rotation change, plus the horizontal
    /// direction and a unit rotation derived from them.
    /// </summary>
    public readonly struct MoveData
    {
        public readonly float3 positionDelta;
        public readonly float distanceDelta;
        public readonly float3 positionDir;

        public readonly floatQ rotationDelta;
        public readonly floatQ invRotationDelta;
        public readonly floatQ rotationDir;

        public readonly float deltaTime;

        public MoveData(float3 positionDelta, floatQ rotationDelta, float deltaTime)
        {
            this.positionDelta = positionDelta;
            // Only the horizontal x and z components count, so vertical movement changes neither
            // positionDir nor distanceDelta.
            positionDir = positionDelta.x_z.GetNormalized(out distanceDelta);

            this.rotationDelta = rotationDelta;
            invRotationDelta = rotationDelta.Inverted;

            floatQ identity = floatQ.Identity;
            var angle = MathX.Angle(ref identity, ref rotationDelta);
            // rotationDir is rotationDelta raised to 1/angle, which gives a rotation of one angle
            // unit about the same axis; a 30-unit turn becomes a 1-unit turn. Near-zero angles use
            // identity to avoid dividing by zero.
            if (MathX.Approximately(angle, 0f, 0.000001f))
                rotationDir = floatQ.Identity;
            else
                rotationDir = MathX.Pow(ref rotationDelta, 1f / angle);

            this.deltaTime = deltaTime;
        }
    }
}
