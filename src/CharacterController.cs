using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Walks a character through the world: each physics update the character root moves by
/// LinearVelocity (with Gravity added) as far as its collider can be swept, sliding along what it
/// hits, and comes to rest on floors. Only the user in SimulatingUser moves it; its collider takes
/// part in contacts and triggers as a CharacterController.
/// </summary>
[Category(new string[] { "Physics" })]
public class CharacterController : Component, IColliderOwner
{
	/// <summary>
	/// Gap kept between the collider and what it hits, larger than the distance at which sweeps
	/// count shapes as touching, so a character resting on a floor can still slide over it.
	/// </summary>
	public const float SKIN = 0.02f;

	/// <summary>
	/// Surfaces at most 45 degrees from the up direction hold the character up, unless a
	/// CharacterControllerModifier on them says otherwise.
	/// </summary>
	public const float COS_MAX_SUPPORT_SLOPE = 0.7071f;

	private const int MAX_SLIDES = 4;

	public readonly SyncRef<Collider> Collider;

	public readonly SyncRef<Slot> CharacterRoot;

	public readonly SyncRef<Slot> HeadReference;

	public readonly SyncRef<User> SimulatingUser;

	public readonly Sync<float3> Gravity;

	private Collider _ownedCollider;

	private ICollider _contactGround;

	private readonly List<RaycastHit> _hits = new List<RaycastHit>();

	/// <summary>
	/// Velocity in global space.
	/// </summary>
	public float3 LinearVelocity { get; set; }

	/// <summary>
	/// While set, the character is moved by others only (it neither falls nor collides).
	/// </summary>
	public bool ForceKinematic { get; set; }

	/// <summary>
	/// What the character stood on after its last move, or null in the air.
	/// </summary>
	public ICollider CurrentGround { get; private set; }

	public Slot ActualCharacterRoot => CharacterRoot.Target ?? Slot;

	public bool Kinematic => true;

	public bool ShapeChanged => false;

	public bool MetadataChanged => false;

	public bool EntityChanged => false;

	public bool ListenToTransformChanges => true;

	public bool ListenToScaleChanges => true;

	public PhysicsScalingMode MassScaling => PhysicsScalingMode.None;

	private float3 UpDirection
	{
		get
		{
			float3 gravity = Gravity.Value;
			return gravity.SqrMagnitude > 0f ? -gravity.Normalized : ActualCharacterRoot.Up;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Gravity.Value = new float3(0f, -9.81f, 0f);
		Physics.CharacterControllers.Add(this);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Collider collider = Slot.GetComponent<Collider>();
		if (collider == null)
		{
			CapsuleCollider capsule = Slot.AttachComponent<CapsuleCollider>();
			capsule.Radius.Value = 0.25f;
			capsule.Height.Value = 1.8f;
			capsule.Offset.Value = new float3(0f, 0.9f, 0f);
			collider = capsule;
		}
		Collider.Target = collider;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Collider.Target != _ownedCollider)
		{
			_ownedCollider?.SetOwner(null);
			_ownedCollider = Collider.Target;
			_ownedCollider?.SetOwner(this);
		}
		_ownedCollider?.Physics.ColliderChanged(_ownedCollider);
	}

	protected override void OnDestroy()
	{
		ReleaseCollider();
		base.OnDestroy();
	}

	protected override void OnDispose()
	{
		ReleaseCollider();
		base.OnDispose();
	}

	private void ReleaseCollider()
	{
		World?.Physics.CharacterControllers.Remove(this);
		if (_ownedCollider != null && !_ownedCollider.IsRemoved)
		{
			_ownedCollider.SetOwner(null);
		}
		_ownedCollider = null;
	}

	/// <summary>
	/// One step of the character's motion, run by the physics before the simulation steps.
	/// </summary>
	internal void Simulate(float dt)
	{
		if (!Enabled || ForceKinematic || dt <= 0f || SimulatingUser.Target == null || SimulatingUser.Target != LocalUser)
		{
			return;
		}
		if (!(_ownedCollider is ISweepableCollider sweepable))
		{
			return;
		}
		// The collider's shape must be in the simulation to be swept (not while it is disabled).
		_ownedCollider.UpdateEntity();
		if (_ownedCollider.RegisteredSimulation == null)
		{
			return;
		}
		float3 up = UpDirection;
		// A character standing on the ground isn't pulled into it, so it keeps its gap to it.
		float3 velocity = CurrentGround != null ? LinearVelocity : LinearVelocity + Gravity.Value * dt;
		float3 motion = velocity * dt;
		Slot root = ActualCharacterRoot;
		Predicate<ICollider> filter = Blocks;
		for (int i = 0; i < MAX_SLIDES && motion.SqrMagnitude > 1E-12f; i++)
		{
			float length = motion.Magnitude;
			float3 direction = motion / length;
			RaycastHit? hit = NearestHit(sweepable, motion + direction * SKIN, filter);
			if (hit == null)
			{
				root.GlobalPosition += motion;
				break;
			}
			float3 normal = hit.Value.Normal;
			if (MathX.Dot(in normal, in direction) > 0f)
			{
				normal = -normal;
			}
			float travel = MathX.Max(0f, hit.Value.Distance - SKIN);
			root.GlobalPosition += direction * MathX.Min(travel, length);
			// What is left slides along the surface, and the velocity loses its part into it.
			float3 remaining = direction * (length - MathX.Min(travel, length));
			motion = remaining - normal * MathX.Dot(in remaining, in normal);
			float into = MathX.Dot(in velocity, in normal);
			if (into < 0f)
			{
				velocity -= normal * into;
			}
		}
		CurrentGround = FindGround(sweepable, up, filter) ?? _contactGround;
		_contactGround = null;
		if (CurrentGround != null)
		{
			float fall = MathX.Dot(in velocity, in up);
			if (fall < 0f)
			{
				velocity -= up * fall;
			}
		}
		LinearVelocity = velocity;
	}

	private bool Blocks(ICollider collider)
	{
		return collider != _ownedCollider && collider.CollidesWithCharacters && !collider.Slot.IsChildOf(ActualCharacterRoot, includeSelf: true);
	}

	/// <summary>
	/// The nearest hit of the collider swept from where it is, leaving out shapes it already
	/// overlaps at the start (they'd hold it forever).
	/// </summary>
	private RaycastHit? NearestHit(ISweepableCollider sweepable, in float3 sweep, Predicate<ICollider> filter)
	{
		_hits.Clear();
		Slot slot = _ownedCollider.Slot;
		sweepable.SweepAll(slot.GlobalPosition, slot.GlobalRotation, in sweep, _hits, filter);
		RaycastHit? nearest = null;
		foreach (RaycastHit hit in _hits)
		{
			if (hit.Distance <= 0f && hit.Normal.SqrMagnitude == 0f)
			{
				continue;
			}
			if (nearest == null || hit.Distance < nearest.Value.Distance)
			{
				nearest = hit;
			}
		}
		return nearest;
	}

	private ICollider FindGround(ISweepableCollider sweepable, in float3 up, Predicate<ICollider> filter)
	{
		float3 down = up * (-SKIN * 2f);
		RaycastHit? hit = NearestHit(sweepable, in down, filter);
		if (hit == null)
		{
			return null;
		}
		float3 normal = hit.Value.Normal;
		if (MathX.Dot(in normal, in up) < 0f)
		{
			normal = -normal;
		}
		return MathX.Dot(in normal, in up) >= CosSupportSlope(hit.Value, in normal) ? hit.Value.Collider : null;
	}

	/// <summary>
	/// The ground's own MaximumSupportSlope (degrees), when a modifier on it sets one.
	/// </summary>
	private static float CosSupportSlope(in RaycastHit hit, in float3 normal)
	{
		CharacterControllerModifier modifier = hit.Collider.Slot.GetComponent((CharacterControllerModifier m) => m.Enabled && m.Parameter.Value == CharacterControllerParameter.MaximumSupportSlope);
		if (modifier == null)
		{
			return COS_MAX_SUPPORT_SLOPE;
		}
		return MathX.Cos(MathX.Clamp(modifier.ComputeParameter(in hit.Point, in normal), 0f, 90f) * MathX.Deg2Rad);
	}

	/// <summary>
	/// A contact the simulation found for the character's body; normal points from the other
	/// collider toward the character.
	/// </summary>
	internal void ReportContact(ICollider other, in float3 normal)
	{
		if (other != null && Blocks(other) && MathX.Dot(in normal, UpDirection) >= COS_MAX_SUPPORT_SLOPE)
		{
			_contactGround = other;
		}
	}

	public bool ShouldBeActive(Collider collider) => Enabled;

	public void ClearShapeChanged()
	{
	}

	public void ClearMetadataChanged()
	{
	}

	public void ClearEntityChanged()
	{
	}

	public void PostprocessBoundsOffset(ref float3 offset)
	{
	}

	public void PostprocessInertia(ref BepuPhysics.BodyInertia inertia)
	{
	}

	public void PostprocessContactMask(ref byte mask)
	{
	}

	public void PostprocessResponseMask(ref byte mask)
	{
	}

	public void EntityRegistered(Collider collider)
	{
		if (collider.Body is BepuPhysics.BodyHandle body && collider.RegisteredSimulation is MainPhysicsSimulation simulation)
		{
			simulation.RegisterCharacterController(body, this);
		}
	}

	public void EntityUnregistered(Collider collider)
	{
		if (collider.Body is BepuPhysics.BodyHandle body && collider.RegisteredSimulation is MainPhysicsSimulation simulation)
		{
			simulation.UnregisterCharacterController(body, this);
		}
	}
}
