using System;
using System.Threading.Tasks;
using BepuPhysics;
using BepuPhysics.Collidables;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A shape on a slot that the world's physics can hit: ray casts, sweeps, characters and contact
/// events. The shape is added to the simulation while the collider is enabled and its slot is
/// active, posed at the slot (plus Offset) and scaled by its global scale. Static types become
/// statics of the simulation, the others kinematic bodies that follow their slot.
/// </summary>
public abstract class Collider : Component, ICollider
{
	public readonly Sync<float3> Offset;

	public readonly Sync<ColliderType> Type;

	public readonly Sync<bool> CharacterCollider;

	public readonly Sync<bool> IgnoreRaycasts;

	protected TypedIndex _shapeIndex;

	protected ColliderType _registeredType;

	private PhysicsSimulation _registeredSimulation;

	private bool _isBody;

	private BodyHandle _body;

	private StaticHandle _static;

	private float3 _registeredScale;

	private bool _poseDirty;

	/// <summary>
	/// What the registered shape added to the offset (a hull's centre, which its points are around).
	/// </summary>
	private float3 _shapeOffset;

	public event ContactEvent ContactStart;

	public event ContactEvent ContactStay;

	public event ContactEvent ContactEnd;

	/// <summary>
	/// The type the shape is registered in the simulation with.
	/// </summary>
	public ColliderType RegisteredType => _registeredType;

	/// <summary>
	/// A collider owned by a character controller is that character, whatever its Type field says.
	/// </summary>
	public ColliderType ColliderType => ColliderOwner != null ? ColliderType.CharacterController : Type.Value;

	public IColliderOwner ColliderOwner { get; private set; }

	bool ICollider.CharacterCollider => CharacterCollider.Value;

	bool ICollider.IgnoreRaycasts => IgnoreRaycasts.Value;

	public bool CollidesWithCharacters => CharacterCollider.Value && !IsTrigger(ColliderType) && ColliderType != ColliderType.CharacterController;

	protected bool BepuEntityAllocated => _registeredSimulation != null;

	protected float3 LocalBoundsOffset => Offset.Value;

	public abstract bool HasBoundingBox { get; }

	public abstract bool IsBoundingBoxAvailable { get; }

	public abstract BoundingBox LocalBoundingBox { get; }

	public abstract BoundingBox GlobalBoundingBox { get; }

	/// <summary>
	/// Set by the shape's own fields; the base adds the type and the character flag, which change
	/// where and how the shape is registered.
	/// </summary>
	protected virtual bool ShapeChanged => Type.WasChanged || CharacterCollider.WasChanged || IgnoreRaycasts.WasChanged;

	protected virtual bool EntityShouldBeActive => Enabled && Slot.IsActive && (ColliderOwner?.ShouldBeActive(this) ?? true);

	/// <summary>
	/// The body the shape is registered as, while it is registered as one.
	/// </summary>
	internal BodyHandle? Body => BepuEntityAllocated && _isBody ? _body : null;

	internal PhysicsSimulation RegisteredSimulation => _registeredSimulation;

	public static bool IsTrigger(ColliderType type)
	{
		switch (type)
		{
			case ColliderType.Trigger:
			case ColliderType.StaticTrigger:
			case ColliderType.StaticTriggerAuto:
			case ColliderType.HapticTrigger:
			case ColliderType.HapticStaticTrigger:
			case ColliderType.HapticStaticTriggerAuto:
			case ColliderType.HapticSampler:
				return true;
			default:
				return false;
		}
	}

	private static bool IsStatic(ColliderType type)
	{
		switch (type)
		{
			case ColliderType.NoCollision:
			case ColliderType.Static:
			case ColliderType.StaticTrigger:
			case ColliderType.StaticTriggerAuto:
			case ColliderType.HapticStaticTrigger:
			case ColliderType.HapticStaticTriggerAuto:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// A position kept within the distance from the origin the simulation takes.
	/// </summary>
	public static float3 ClampPosition(in float3 position)
	{
		return MathX.Clamp(position, -PhysicsSimulation.MAX_OFFSET, PhysicsSimulation.MAX_OFFSET);
	}

	private static bool IsHaptic(ColliderType type) => type >= ColliderType.HapticTrigger;

	protected abstract bool EnsureShapeReady();

	/// <summary>
	/// Adds the shape to the simulation and keeps its index in _shapeIndex.
	/// </summary>
	protected abstract void RegisterShape(PhysicsSimulation simulation, ref float3 offset, ref float speculativeMargin);

	protected abstract void UnregisterShape(PhysicsSimulation simulation);

	protected abstract void ComputeInertia(PhysicsSimulation simulation, ref float3 offset, float mass, out BodyInertia inertia);

	protected virtual void ClearShapeChanged()
	{
		Type.WasChanged = false;
		CharacterCollider.WasChanged = false;
		IgnoreRaycasts.WasChanged = false;
	}

	protected PhysicsSimulation GetSimulation(ColliderType type)
	{
		return IsHaptic(type) ? Physics.HapticSimulation : Physics.MainSimulation;
	}

	/// <summary>
	/// A local size scaled to the slot's global scale, kept within the sizes the simulation takes.
	/// </summary>
	protected void ProcessColliderSize(ref float3 size)
	{
		float3 scale = Slot.GlobalScale;
		size = new float3(ClampSize(size.x * scale.x), ClampSize(size.y * scale.y), ClampSize(size.z * scale.z));
	}

	private static float ClampSize(float value)
	{
		return MathX.Clamp(MathX.Abs(value), PhysicsSimulation.MIN_SIZE, PhysicsSimulation.MAX_SIZE);
	}

	/// <summary>
	/// A local point scaled to the slot's global scale (the rotation is the pose's).
	/// </summary>
	protected void ProcessColliderOffset(ref float3 offset)
	{
		float3 scale = Slot.GlobalScale;
		offset = ClampPosition(offset * scale);
	}

	/// <summary>
	/// Saves from before version 2 stored triggers that characters could stand in as plain
	/// triggers; they load as static triggers, which characters pass through alike.
	/// </summary>
	protected void UpgradeTrigger()
	{
		if (Type.Value == ColliderType.Trigger && ColliderOwner == null)
		{
			Type.Value = ColliderType.StaticTrigger;
		}
	}

	public virtual Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		BoundingBox bounds = LocalBoundingBox;
		return Task.FromResult(bounds.Transform(space.GlobalToLocal * Slot.LocalToGlobal));
	}

	public virtual Task ForeachExactBoundedPoint(Slot space, Action<float3> point)
	{
		BoundingBox bounds = LocalBoundingBox;
		for (int i = 0; i < 8; i++)
		{
			float3 corner = new float3((i & 1) == 0 ? bounds.min.x : bounds.max.x, (i & 2) == 0 ? bounds.min.y : bounds.max.y, (i & 4) == 0 ? bounds.min.z : bounds.max.z);
			point(space.GlobalPointToLocal(Slot.LocalPointToGlobal(in corner)));
		}
		return Task.CompletedTask;
	}

	public void RunContactStart(ICollider other) => ContactStart?.Invoke(this, other);

	public void RunContactStay(ICollider other) => ContactStay?.Invoke(this, other);

	public void RunContactEnd(ICollider other) => ContactEnd?.Invoke(this, other);

	public void SetStatic() => Type.Value = ColliderType.Static;

	public void SetNoCollision() => Type.Value = ColliderType.NoCollision;

	/// <summary>
	/// The shape leaves the simulation with its old owner and comes back with the new one.
	/// </summary>
	internal void SetOwner(IColliderOwner owner)
	{
		if (owner == ColliderOwner)
		{
			return;
		}
		RemoveEntity();
		ColliderOwner = owner;
		Physics.ColliderChanged(this);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		CharacterCollider.Value = true;
		Type.Value = ColliderType.Static;
		Slot.WorldTransformChanged += OnTransformChanged;
		Slot.ActiveChanged += OnActiveChanged;
		Physics.ColliderChanged(this);
	}

	private void OnTransformChanged(Slot slot)
	{
		_poseDirty = true;
		Physics.ColliderChanged(this);
	}

	private void OnActiveChanged(Slot slot) => Physics.ColliderChanged(this);

	protected override void OnChanges()
	{
		base.OnChanges();
		Physics.ColliderChanged(this);
	}

	protected override void OnDestroy()
	{
		RemoveEntity();
		base.OnDestroy();
	}

	protected override void OnDispose()
	{
		RemoveEntity();
		if (Slot != null)
		{
			Slot.WorldTransformChanged -= OnTransformChanged;
			Slot.ActiveChanged -= OnActiveChanged;
		}
		base.OnDispose();
	}

	/// <summary>
	/// Brings the simulation's copy up to date: removed when it shouldn't be there or its shape
	/// changed, added when it should and can be, moved when its slot moved. Returns whether it
	/// still waits on something (shape data not ready).
	/// </summary>
	internal bool UpdateEntity()
	{
		if (IsRemoved)
		{
			RemoveEntity();
			return false;
		}
		bool active = EntityShouldBeActive;
		IColliderOwner owner = ColliderOwner;
		bool ownerChanged = owner != null && (owner.ShapeChanged || owner.MetadataChanged || owner.EntityChanged);
		bool scaleChanged = (owner?.ListenToScaleChanges ?? true) && _registeredScale != Slot.GlobalScale;
		// The character and ray flags are checked here too, for shapes whose ShapeChanged leaves
		// out the base's.
		bool flagsChanged = CharacterCollider.WasChanged || IgnoreRaycasts.WasChanged;
		if (BepuEntityAllocated && (!active || ownerChanged || scaleChanged || flagsChanged || ShapeChanged || ColliderType != _registeredType))
		{
			RemoveEntity();
		}
		if (ownerChanged)
		{
			owner.ClearShapeChanged();
			owner.ClearMetadataChanged();
			owner.ClearEntityChanged();
		}
		if (!BepuEntityAllocated)
		{
			if (!active)
			{
				return false;
			}
			if (!EnsureShapeReady())
			{
				return true;
			}
			AddEntity();
			ClearShapeChanged();
			Offset.WasChanged = false;
		}
		else if (_poseDirty || Offset.WasChanged)
		{
			Offset.WasChanged = false;
			UpdatePose();
		}
		return false;
	}

	/// <summary>
	/// The offset (scaled to the slot, as the owner wants it), without what the shape adds.
	/// </summary>
	private float3 ComputeOffset()
	{
		float3 offset = Offset.Value;
		ProcessColliderOffset(ref offset);
		ColliderOwner?.PostprocessBoundsOffset(ref offset);
		return offset;
	}

	/// <summary>
	/// Where the registered shape sits from the slot, turned with it: the scaled offset and what
	/// the shape added.
	/// </summary>
	protected float3 RegisteredOffset => ComputeOffset() + _shapeOffset;

	private RigidPose ComputePose(in float3 offset)
	{
		return new RigidPose(Slot.GlobalPosition + Slot.GlobalRotation * offset, Slot.GlobalRotation);
	}

	private void AddEntity()
	{
		ColliderType type = ColliderType;
		PhysicsSimulation simulation = GetSimulation(type);
		IColliderOwner owner = ColliderOwner;
		float3 offset = ComputeOffset();
		float3 unshifted = offset;
		float margin = 0.1f;
		RegisterShape(simulation, ref offset, ref margin);
		_shapeOffset = offset - unshifted;
		_registeredType = type;
		_registeredSimulation = simulation;
		_registeredScale = Slot.GlobalScale;
		_poseDirty = false;
		RigidPose pose = ComputePose(in offset);
		CollidableDescription collidable = new CollidableDescription(_shapeIndex, margin);
		GetMasks(type, out int index, out byte contact, out byte response);
		owner?.PostprocessContactMask(ref contact);
		owner?.PostprocessResponseMask(ref response);
		_isBody = !IsStatic(type);
		ContactEventManager events = simulation.ContactEventManager;
		if (_isBody)
		{
			BodyActivityDescription activity = new BodyActivityDescription(-1f);
			if (owner != null && !owner.Kinematic)
			{
				ComputeInertia(simulation, ref offset, 1f, out BodyInertia inertia);
				owner.PostprocessInertia(ref inertia);
				_body = simulation.Simulation.Bodies.Add(BodyDescription.CreateDynamic(pose, default(BodyVelocity), inertia, collidable, activity));
			}
			else
			{
				_body = simulation.Simulation.Bodies.Add(BodyDescription.CreateKinematic(pose, default(BodyVelocity), collidable, activity));
			}
			simulation.RegisterCollider(_body, this);
			simulation.SetMasks(_body, index, contact, response);
			events.RegisterEventSource(_body);
			events.RegisterListener(_body);
			if (simulation is MainPhysicsSimulation main)
			{
				main.SetIsTrigger(_body, IsTrigger(type));
				main.SetIgnoreRaycasts(_body, IgnoreRaycasts.Value);
			}
		}
		else
		{
			AwakeningFilter filter = new AwakeningFilter(simulation, type == ColliderType.NoCollision ? ColliderType.Static : type);
			_static = simulation.Simulation.Statics.Add(new StaticDescription(pose, collidable), ref filter);
			simulation.RegisterCollider(_static, this);
			simulation.SetMasks(_static, index, contact, response);
			events.RegisterListener(_static);
			if (simulation is MainPhysicsSimulation main)
			{
				main.SetIsTrigger(_static, IsTrigger(type));
				main.SetIgnoreRaycasts(_static, IgnoreRaycasts.Value);
			}
		}
		owner?.EntityRegistered(this);
	}

	private void UpdatePose()
	{
		_poseDirty = false;
		RigidPose pose = ComputePose(RegisteredOffset);
		if (_isBody)
		{
			if (ColliderOwner?.ListenToTransformChanges ?? true)
			{
				_registeredSimulation.Simulation.Bodies.GetBodyReference(_body).Pose = pose;
				_registeredSimulation.Simulation.Bodies.GetBodyReference(_body).UpdateBounds();
			}
			_registeredSimulation.MovedBody();
		}
		else if (ColliderOwner?.ListenToTransformChanges ?? true)
		{
			_registeredSimulation.Simulation.Statics.GetDescription(_static, out StaticDescription description);
			description.Pose = pose;
			AwakeningFilter filter = new AwakeningFilter(_registeredSimulation, _registeredType == ColliderType.NoCollision ? ColliderType.Static : _registeredType);
			_registeredSimulation.Simulation.Statics.ApplyDescription(_static, in description, ref filter);
			_registeredSimulation.MovedStatic();
		}
	}

	private void RemoveEntity()
	{
		PhysicsSimulation simulation = _registeredSimulation;
		if (simulation == null)
		{
			return;
		}
		ColliderOwner?.EntityUnregistered(this);
		_registeredSimulation = null;
		ContactEventManager events = simulation.ContactEventManager;
		MainPhysicsSimulation main = simulation as MainPhysicsSimulation;
		if (_isBody)
		{
			events.CollidableRemoved(_body);
			events.UnregisterEventSource(_body);
			events.UnregisterListener(_body);
			main?.SetIsTrigger(_body, isTrigger: false);
			main?.SetIgnoreRaycasts(_body, ignoreRaycasts: false);
			simulation.SetMasks(_body, -1, 0, 0);
			simulation.Simulation.Bodies.Remove(_body);
			simulation.UnregisterCollider(_body);
		}
		else
		{
			events.CollidableRemoved(_static);
			events.UnregisterListener(_static);
			main?.SetIsTrigger(_static, isTrigger: false);
			main?.SetIgnoreRaycasts(_static, ignoreRaycasts: false);
			simulation.SetMasks(_static, -1, 0, 0);
			AwakeningFilter filter = new AwakeningFilter(simulation, _registeredType == ColliderType.NoCollision ? ColliderType.Static : _registeredType);
			simulation.Simulation.Statics.Remove(_static, ref filter);
			simulation.UnregisterCollider(_static);
		}
		UnregisterShape(simulation);
	}

	/// <summary>
	/// Collision groups: 0 static surfaces, 1 triggers, 2 active bodies, 3 characters (its flag,
	/// 128, marks a character for the narrow phase). The contact mask says which groups raise
	/// contact events with it, the response mask which it physically blocks.
	/// </summary>
	private void GetMasks(ColliderType type, out int index, out byte contact, out byte response)
	{
		byte characters = (byte)(CollidesWithCharacters ? 8 : 0);
		switch (type)
		{
			case ColliderType.NoCollision:
				index = 0;
				contact = characters;
				response = characters;
				break;
			case ColliderType.Static:
				index = 0;
				contact = (byte)(6 | characters);
				response = characters;
				break;
			case ColliderType.Active:
				index = 2;
				contact = (byte)(7 | characters);
				response = characters;
				break;
			case ColliderType.CharacterController:
				index = 3;
				contact = 7;
				response = 5;
				break;
			case ColliderType.HapticSampler:
				index = 2;
				contact = 2;
				response = 0;
				break;
			case ColliderType.HapticTrigger:
			case ColliderType.HapticStaticTrigger:
			case ColliderType.HapticStaticTriggerAuto:
				index = 1;
				contact = 4;
				response = 0;
				break;
			default:
				index = 1;
				contact = 13;
				response = 0;
				break;
		}
	}

	public override string ToString()
	{
		return $"{GetType().Name} Type: {Type.Value}, CharacterCollider: {CharacterCollider.Value} on {Slot?.Name}";
	}
}
