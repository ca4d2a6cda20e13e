using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Moves the user through the physics as a character that collides with the world: walking with
/// gravity and jumps (WalkRun), flying in the view's frame (PhysicalFly), or drifting without
/// gravity, the move input pushing the user (ZeroG). The user's CharacterController does the
/// moving; this sets its velocity and gravity from the input.
/// </summary>
[Category(["Locomotion/Modules"])]
public class PhysicalLocomotion : SmoothLocomotionBase, IPhysicalLocomotion
{
	public readonly TurnSubmodule Turn;

	public readonly Sync<float> MaxSpeed;

	public readonly Sync<float> JumpSpeed;

	public readonly Sync<float3> Gravity;

	/// <summary>
	/// Moves in all three axes of the view's frame (flying) instead of along the ground.
	/// </summary>
	public readonly Sync<bool> ThreeAxisMovement;

	/// <summary>
	/// The input accelerates the user and the velocity is kept (zero gravity drifting).
	/// </summary>
	public readonly Sync<bool> Inertia;

	protected readonly Sync<string> _nameKey;

	protected readonly Sync<LocomotionArchetype> _archetype;

	protected readonly SyncRef<CharacterController> _characterController;

	private float3 _movementDelta;

	public CharacterController CharacterController => _characterController.Target;

	public float3 LinearVelocity
	{
		get => CharacterController?.LinearVelocity ?? float3.Zero;
		set
		{
			if (CharacterController != null)
			{
				CharacterController.LinearVelocity = value;
			}
		}
	}

	public override bool UsingGrip(Chirality node)
	{
		return false;
	}

	public override bool CanScale => true;

	public override bool CanCrouch => !ThreeAxisMovement.Value;

	public override float3 MovementDelta => _movementDelta;

	public override LocaleString LocomotionName => _nameKey.Value != null ? _nameKey.Value.AsLocaleKey() : base.LocomotionName;

	public override LocaleString LocomotionDescription => _nameKey.Value?.Replace(".Name", ".Description").AsLocaleKey() ?? (string)null;

	public override LocomotionArchetype? LocomotionArchetype => _archetype.Value;

	protected override Uri DefaultIcon => _archetype.Value switch
	{
		FenrefenEngine.LocomotionArchetype.Fly => OfficialAssets.Graphics.Icons.Locomotion.Fly,
		FenrefenEngine.LocomotionArchetype.ZeroG => OfficialAssets.Graphics.Icons.Locomotion.ZeroG,
		_ => OfficialAssets.Graphics.Icons.Locomotion.Walk
	};

	protected override colorX DefaultColor => RadiantUI_Constants.Hero.GREEN;

	protected override bool ThreeAxisActive => Turn.ThreeAxisRotation.Value;

	protected override void OnAwake()
	{
		base.OnAwake();
		WalkRun();
	}

	public void WalkRun()
	{
		Setup("Locomotion.WalkRun.Name", FenrefenEngine.LocomotionArchetype.Walk, new float3(0f, -9.81f, 0f), speed: 4f, jump: 4f, threeAxis: false, inertia: false);
	}

	public void PhysicalFly()
	{
		Setup("Locomotion.PhysicalFly.Name", FenrefenEngine.LocomotionArchetype.Fly, float3.Zero, speed: 8f, jump: 0f, threeAxis: true, inertia: false);
	}

	public void ZeroG()
	{
		Setup("Locomotion.ZeroG.Name", FenrefenEngine.LocomotionArchetype.ZeroG, float3.Zero, speed: 2f, jump: 0f, threeAxis: true, inertia: true);
	}

	private void Setup(string nameKey, LocomotionArchetype archetype, float3 gravity, float speed, float jump, bool threeAxis, bool inertia)
	{
		_nameKey.Value = nameKey;
		_archetype.Value = archetype;
		Gravity.Value = gravity;
		MaxSpeed.Value = speed;
		JumpSpeed.Value = jump;
		ThreeAxisMovement.Value = threeAxis;
		Inertia.Value = inertia;
	}

	public override void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
	{
		base.ActivateModule(controller, previousModule);
		Turn.Activate(controller);
		UserRoot root = Slot.ActiveUserRoot;
		// The controller's own character is shared, so switching modules keeps the user's motion.
		CharacterController character = controller.Slot.GetComponentOrAttach<CharacterController>();
		character.CharacterRoot.Target = root?.Slot;
		character.HeadReference.Target = root?.HeadSlot;
		character.SimulatingUser.Target = root?.ActiveUser;
		_characterController.Target = character;
	}

	public override void DeactivateModule()
	{
		base.DeactivateModule();
		Turn.Deactivate();
		if (CharacterController != null)
		{
			CharacterController.Gravity.Value = float3.Zero;
			CharacterController.LinearVelocity = float3.Zero;
		}
		_characterController.Target = null;
	}

	public override ICollider Update()
	{
		_movementDelta = float3.Zero;
		UserRoot root = Slot.ActiveUserRoot;
		CharacterController character = CharacterController;
		if (root == null || character == null)
		{
			return null;
		}
		character.Gravity.Value = Gravity.Value;
		float3 move = Move.CurrentValue;
		if (move.Magnitude > 1f)
		{
			move = move.Normalized;
		}
		Slot reference = PrimaryLocomotionReference?.DirectionReference ?? root.HeadSlot ?? root.Slot;
		float speed = MaxSpeed.Value * root.Slot.GlobalScale.x;
		float3 velocity = character.LinearVelocity;
		if (ThreeAxisMovement.Value)
		{
			float3 wish = reference.GlobalRotation * move * speed;
			velocity = Inertia.Value ? velocity + wish * Time.Delta : wish;
		}
		else
		{
			// Along the ground: the view's forward flattened, the vertical velocity (falling,
			// jumping) kept.
			float3 up = root.Slot.Up;
			float3 forward = reference.Forward;
			forward = (forward - up * MathX.Dot(forward, up)).Normalized;
			float3 right = MathX.Cross(up, forward);
			velocity = (right * move.x + forward * move.z) * speed + up * MathX.Dot(velocity, up);
			if (character.CurrentGround != null && Jump.Pressed)
			{
				velocity += up * (JumpSpeed.Value * root.Slot.GlobalScale.x);
			}
		}
		character.LinearVelocity = velocity;
		if (ThreeAxisActive)
		{
			Turn.Update(ThreeAxisInput.TurnDelta.CurrentValue);
		}
		else
		{
			Turn.Update(NormalInput.TurnDelta.CurrentValue);
		}
		_movementDelta = velocity * Time.Delta;
		return character.CurrentGround;
	}
}
