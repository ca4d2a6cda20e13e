using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Walks the user without physics: the move input slides the user's root along the ground in the
/// view's flattened frame at up to MaxSpeed, and a ray down from the head keeps the feet on the
/// surface below, so the user slides over slopes and steps instead of colliding with them.
/// </summary>
[Category(["Locomotion/Modules"])]
public class SlideLocomotion : SmoothLocomotionBase
{
	public readonly TurnSubmodule Turn;

	public readonly Sync<float> MaxSpeed;

	private float3 _movementDelta;

	public override bool UsingGrip(Chirality node)
	{
		return false;
	}

	public override bool CanScale => true;

	public override bool CanCrouch => true;

	public override float3 MovementDelta => _movementDelta;

	public override LocomotionArchetype? LocomotionArchetype => FenrefenEngine.LocomotionArchetype.Walk;

	protected override bool ThreeAxisActive => false;

	protected override Uri DefaultIcon => OfficialAssets.Graphics.Icons.Locomotion.Walk;

	protected override colorX DefaultColor => RadiantUI_Constants.Hero.GREEN;

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxSpeed.Value = 4f;
	}

	public override void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
	{
		base.ActivateModule(controller, previousModule);
		Turn.Activate(controller);
	}

	public override void DeactivateModule()
	{
		base.DeactivateModule();
		Turn.Deactivate();
	}

	/// <summary>
	/// Moves the root, then puts the feet on the first surface below the head (not the user's
	/// own); with none below, the user stays at the height they were. Returns that ground.
	/// </summary>
	public override ICollider Update()
	{
		_movementDelta = float3.Zero;
		UserRoot root = Slot.ActiveUserRoot;
		if (root == null || CurrentController == null)
		{
			return null;
		}
		float3 move = Move.CurrentValue;
		if (move.Magnitude > 1f)
		{
			move = move.Normalized;
		}
		Slot reference = PrimaryLocomotionReference?.DirectionReference ?? root.HeadSlot ?? root.Slot;
		float3 up = root.Slot.Up;
		float3 forward = reference.Forward;
		forward = (forward - up * MathX.Dot(forward, up)).Normalized;
		float3 right = MathX.Cross(up, forward);
		float scale = root.Slot.GlobalScale.x;
		float3 delta = (right * move.x + forward * move.z) * (MaxSpeed.Value * scale * Time.Delta);
		float3 start = root.Slot.GlobalPosition;
		root.Slot.GlobalPosition = start + delta;
		float height = MathX.Max(MathX.Dot(root.HeadPosition - root.Slot.GlobalPosition, up), 0f);
		RaycastHit? hit = Physics.RaycastOne(root.HeadPosition, -up, height * 2f, (ICollider c) => !c.Slot.IsChildOf(root.Slot, includeSelf: true));
		if (hit.HasValue)
		{
			root.Slot.GlobalPosition = hit.Value.Point;
		}
		_movementDelta = root.Slot.GlobalPosition - start;
		Turn.Update(NormalInput.TurnDelta.CurrentValue);
		return hit?.Collider;
	}
}
