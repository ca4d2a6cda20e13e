/*
 * Holds the setup half of a controller that drives the local user's locomotion pose. It keeps the
 * synced settings and the default configuration, and builds a LocomotionSimulator and biped only
 * for the local user's controller outside userspace. That simulator gets two raycast callbacks.
 * The environment callback hits world colliders outside the local user, while the hand callback
 * hits only the local user's own marked body colliders. Foot events are tagged with their side and
 * sent to shared footstep handling. The file also copies out captured finger poses and keeps a
 * registry of head view overrides.
 */
#pragma warning disable CS0067

using Elements.Core;
using FenrefenEngine.CommonAvatar;
using Renderite.Shared;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// An internal componed that procedually animates the <see cref="World.LocalUser" />'s root slot
/// based on their tracking data, rendered avatar pose and a lot of heuristics,
/// such as head turn delay, head movement reactions and footstep cadence
/// </summary>
[Category("Users/Controllers")]
[DefaultUpdateOrder(-10_000_000)]
public partial class UserPoseController : UserRootComponent
{
	private const float MAX_SIMULATION_TIMESTEP = 0.01f;
	private const int MAX_SIMULATION_STEPS = 10;
	private const float MAX_HEAD_ANGLE = 80f;
	private const float STATIONARY_HEAD_TRIGGER_ANGLE = 60f;
	private const float STATIONARY_HEAD_STOP_ANGLE = 2f;
	private const float MOVING_HEAD_TRIGGER_ANGLE = 15f;
	private const float MOVING_HEAD_STOP_ANGLE = 0.5f;
	private const float MOVING_MIN_VELOCITY = 0.5f;
	private const float SIMULATION_OVERRIDE_POS_SPEED = 0.25f;
	private const float SIMULATION_OVERRIDE_ROT_SPEED = 5f;
	private const float SIMULATION_OVERRIDE_TRANSITION_SPEED = 5f;
	private const float FOOTSTEP_DEBUG_DURATION = 5f;
	private const float IN_AIR_DELAY_TIME = 0.2f;
	private const float IN_AIR_DELAY_MAX_VELOCITY = 4f;
	private const float MAX_MOVEMENT_DEVIATION_ANGLE = 45f;
	private const float MOVEMENT_DEVIATION_REFERENCE_SPEED = 1f;
	private const float FORWARD_FLIP_ANGLE_HYSTERESIS = 10f;

	/// <summary>
	/// A set, so registering the same override twice stores it once, and removing one that was
	/// never added changes nothing.
	/// </summary>
	private HashSet<AvatarUserViewHeadOverride> _userViewOverrides = new HashSet<AvatarUserViewHeadOverride>();

	public SyncRef<ScreenController> ScreenController;
	public Sync<float> BodyHorizontalAngle;
	public Sync<bool> RenderDebugVisuals;
	public Sync<bool> PauseLocomotionAnimation;
	public Sync<float3?> OverrideLocomotionVelocity;
	public Sync<float?> OverrideLocomotionAngularVelocity;
	public Sync<float> SimulationSpeedRatio;
	protected SyncRef<LocomotionAnimationConfiguration> _defaultConfig;

	/// <summary>
	/// False in the userspace world, which stops both OnAttach and OnStart before any simulation
	/// setup.
	/// </summary>
	public bool ShouldSimulate => !World.IsUserspace();

	/// <summary>
	/// Whether gesture action tracking detects finger movements on the left hand.
	/// </summary>
	internal bool LeftFingersTracking { get; private set; }

	/// <summary>
	/// Whether gesture action tracking detects finger movements on the right hand.
	/// </summary>
	internal bool RightFingersTracking { get; private set; }

	/// <summary>
	/// Whether tracking device provides support for metacarpal bones.
	/// </summary>
	internal bool TracksMetacarpals { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		// Starting value only; once OnStart has registered for full body tracking settings, each
		// settings change overwrites it.
		BodyHorizontalAngle.Value = 30f;
		SimulationSpeedRatio.Value = 1f;
	}

	protected override void OnDispose()
	{
		// Runs for every instance, including ones that returned early from OnStart and never
		// registered this handler.
		Settings.UnregisterValueChanges<FullBodyTrackingSettings>(OnFullBodySettingsChanged);
		base.OnDispose();
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		if (!ShouldSimulate)
		{
			return;
		}
		// Fetched by a shared key, so controllers in the same world point at one configuration;
		// the delegate marks the component it receives as non-persistent.
		_defaultConfig.Target = this.World.GetSharedComponentOrCreate<LocomotionAnimationConfiguration>("LocomotionAnimationConfig", delegate(LocomotionAnimationConfiguration c)
		{
			c.Persistent = false;
		}, 1, false, false, null);
	}

	/// <summary>
	/// Get the local user's captured finger poses of the specified side.
	/// </summary>
	/// <param name="side">The side of the hand.</param>
	/// <param name="positions">The list of finger positions to fill.</param>
	/// <param name="rotations">The list of finger rotations to fill.</param>
	internal void GetFingerPoses(Chirality side, List<float3> positions, List<floatQ> rotations)
	{
		// Any side other than Left reads the right-hand lists. Null lists are skipped, and entries
		// are appended without clearing what the caller already holds.
		if (side == Chirality.Left)
		{
			positions?.AddRange(_leftFingerPositions);
			rotations?.AddRange(_leftFingerRotations);
		}
		else
		{
			positions?.AddRange(_rightFingerPositions);
			rotations?.AddRange(_rightFingerRotations);
		}
	}

	private List<float3> _leftFingerPositions = new List<float3>();

	private List<floatQ> _leftFingerRotations = new List<floatQ>();

	private List<float3> _rightFingerPositions = new List<float3>();

	private List<floatQ> _rightFingerRotations = new List<floatQ>();

	internal void RegisterOverride(AvatarUserViewHeadOverride headOverride)
	{
		_userViewOverrides.Add(headOverride);
	}

	internal void UnregisterOverride(AvatarUserViewHeadOverride headOverride)
	{
		_userViewOverrides.Remove(headOverride);
	}

	/// <summary>
	/// The assignment is deferred through RunSynchronously instead of writing the sync field inside
	/// the settings callback; the settings value is cast to float.
	/// </summary>
	private void OnFullBodySettingsChanged(FullBodyTrackingSettings settings)
	{
		RunSynchronously(delegate
		{
			BodyHorizontalAngle.Value = (float)settings.BodyHorizontalAngle;
		});
	}

	protected override void OnStart()
	{
		base.OnStart();
		// Only the controller under the local user, outside userspace, gets a simulator; on every
		// other instance _simulator and _biped stay null.
		if (!IsUnderLocalUser || !ShouldSimulate)
		{
			return;
		}
		Settings.RegisterValueChanges<FullBodyTrackingSettings>(OnFullBodySettingsChanged);
		_simulator = new LocomotionSimulator();
		// The simulator calls back into this class for its raycasts; each callback adds its own
		// collider filter.
		_simulator.EnvironmentRaycast = RaycastEnvironment;
		_simulator.HandRaycast = RaycastHand;
		// The returned biped supplies the feet subscribed below and the hand references that
		// RaycastHand compares against.
		_biped = _simulator.SetupBiped(0.35f, 0.1f, 0.3f, 1.5f, 0f, 0.65f, 0.15f);
		_simulator.FootFrontDistance = 0.240932f;
		_simulator.FootBackDistance = 0.06032504f;
		// Separate handlers per foot exist only to attach the Chirality before the shared
		// visualization and event processing.
		_biped.feet.left.AcquiredFooting += OnLeftFootstep;
		_biped.feet.right.AcquiredFooting += OnRightFootstep;
	}

	private void OnRightFootstep(LocomotionFoot foot, bool hasLanded)
	{
		VisualizeFootstep(foot);
		ProcessFootstepEvent(Chirality.Right, foot, hasLanded);
	}

	private void OnLeftFootstep(LocomotionFoot foot, bool hasLanded)
	{
		VisualizeFootstep(foot);
		ProcessFootstepEvent(Chirality.Left, foot, hasLanded);
	}

	private RaycastHit? RaycastHand(float3 position, float3 direction, float distance, LocomotionHand hand)
	{
		// Only a reference match with the biped's left hand counts as Left; any other hand is
		// treated as Right.
		Chirality side = ((hand == _biped.hands.left) ? Chirality.Left : Chirality.Right);
		// The lambda captures the side so that FilterBodyCollider can apply per-hand ignore rules.
		return Raycast(position, direction, distance, (ICollider c) => FilterBodyCollider(c, side));
	}

	private RaycastHit? RaycastEnvironment(float3 position, float3 direction, float distance)
	{
		return Raycast(position, direction, distance, FilterEnvironmentCollider);
	}
	float3 _lastUserForward = float3.Forward;
	floatQ _lastUserForwardRot;
	float3 _intermediateUserForward = float3.Forward;
	float3 _lastUserRootPos;
	floatQ _lastUserRootRot;
	float3 _lastSpacePos;
	float3 _lastSpaceForward;
	bool _forwardReferenceMoving;
	bool _lastMovementDirectionFlip;
	float3 _lastProcessedMovementDirection = float3.Forward;
	float3 _intermediateMovementDirection = float3.Forward;
	float2 _lastLeftHandDir;
	float2 _lastRightHandDir;
	float3 _lastUserHeadPos;
	float _lastDeltaMagnitude;

	/// <summary>
	/// Accepts a collider for environment raycasts only if it passes all four checks. Example: a
	/// Static collider on world geometry with no Gizmo or enabled block above it returns true.
	/// </summary>
	private bool FilterEnvironmentCollider(ICollider collider)
	{
		if (collider.IsUnderLocalUser)
		{
			return false;
		}
		// A collider passes this check if it is a character collider or its type is Static; any
		// other type is rejected.
		if (!collider.CharacterCollider && collider.ColliderType != ColliderType.Static)
		{
			return false;
		}
		if (collider.Slot.GetComponentInParents<Gizmo>() != null)
		{
			return false;
		}
		// excludeDisabled means only an enabled block above the collider excludes it.
		if (collider.Slot.GetComponentInParents<LocomotionAnimationColliderBlock>(null, excludeDisabled: true) != null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The mirror of the environment filter: only colliders under the local user can be hit by hand
	/// raycasts.
	/// </summary>
	private bool FilterBodyCollider(ICollider collider, Chirality handSide)
	{
		if (!collider.IsUnderLocalUser)
		{
			return false;
		}

		// Trigger-like, haptic, non-colliding and character controller types never count as body
		// surfaces; every other type continues.
		switch (collider.ColliderType)
		{
			case ColliderType.NoCollision:
			case ColliderType.Trigger:
			case ColliderType.StaticTrigger:
			case ColliderType.StaticTriggerAuto:
			case ColliderType.CharacterController:
			case ColliderType.HapticTrigger:
			case ColliderType.HapticStaticTrigger:
				return false;
		}

		// The collider must sit under an enabled LocomotionAnimationBodyCollider, which also
		// decides whether this hand ignores it.
		LocomotionAnimationBodyCollider bodyCollider = collider.Slot.GetComponentInParents<LocomotionAnimationBodyCollider>(null, excludeDisabled: true);
		if (bodyCollider == null)
		{
			return false;
		}

		if (bodyCollider.IgnoreHand(handSide))
		{
			return false;
		}

		LocomotionAnimationColliderBlock colliderBlock = collider.Slot.GetComponentInParents<LocomotionAnimationColliderBlock>(null, excludeDisabled: true);
		// A block excludes the collider only when the block lies within the body collider's
		// hierarchy; a block found above the body collider's slot does not reject.
		if (colliderBlock != null && colliderBlock.Slot.IsChildOf(bodyCollider.Slot, true))
		{
			return false;
		}

		return true;
	}

	private void OverrideFootPose(LocomotionFoot foot, float3 pos, floatQ rot)
	{
		// The pose is converted through ReverseTransformPose first, and only the converted
		// position and rotation reach the foot.
		var t = ReverseTransformPose(pos, rot);
		pos = t.Item1;
		rot = t.Item2;
		foot.OverridePose(pos, rot);
	}
	Slot _lastSpace;

	LocomotionAnimationConfiguration _config;
	LocomotionAnimationFeetMetrics _feetMetrics;
	LocomotionAnimationHandMetrics _handMetrics;
	LocomotionSimulator _simulator;
	LocomotionBiped _biped;
	double _lastOnGroundTime;
	float3? _lastTrackedLeftFootPos;
	float3? _lastTrackedRightFootPos;
	float3 _lastMovementDirection;
	float _simulatedFeetLerp;

	/// <summary>
	/// Creation order has no effect by itself, but every field created here must also appear in
	/// GetSyncMember.
	/// </summary>
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ScreenController = new SyncRef<ScreenController>();
		BodyHorizontalAngle = new Sync<float>();
		RenderDebugVisuals = new Sync<bool>();
		PauseLocomotionAnimation = new Sync<bool>();
		OverrideLocomotionVelocity = new Sync<float3?>();
		OverrideLocomotionAngularVelocity = new Sync<float?>();
		SimulationSpeedRatio = new Sync<float>();
		_defaultConfig = new SyncRef<LocomotionAnimationConfiguration>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0–2 are base members and 3–10 are this class's fields in declaration order.
		// Reordering shifts every later index, and any index above 10 or below 0 throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ScreenController, 
			4 => BodyHorizontalAngle, 
			5 => RenderDebugVisuals, 
			6 => PauseLocomotionAnimation, 
			7 => OverrideLocomotionVelocity, 
			8 => OverrideLocomotionAngularVelocity, 
			9 => SimulationSpeedRatio, 
			10 => _defaultConfig, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	/// <summary>
	/// Constructs a new instance of UserPoseController with all the necessary fields properly initialized.
	/// </summary>
	/// <returns>
	/// A new instance of <see cref="T:FenrefenEngine.UserPoseController" /> class.
	/// </returns>
	public static UserPoseController __New()
	{
		// Returns a fresh instance through the parameterless constructor.
		return new UserPoseController();
	}
}
