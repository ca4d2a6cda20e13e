/*
 * Runs each update of the active locomotion. Both hands' teleport and backstep inputs are handled
 * first, then the summed turn input, and the user root's net global movement over the update is
 * reported as MovementDelta. Input groups exist only between ActivateModule and DeactivateModule,
 * so Update and SetInputsActive do nothing before activation. Distances scale with the user root's
 * global scale.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Moves the user in jumps: releasing Teleport puts the user's feet where the hand's direction
/// ray hits a surface (not one under a TeleportBlock), Backstep steps back, and the turn input
/// snaps the user around their head.
/// </summary>
[Category(["Locomotion/Modules"])]
public class TeleportLocomotion : LocomotionModule
{
	public readonly Sync<float> MaxDistance;

	public readonly Sync<float> BackstepDistance;

	public readonly Sync<float> SnapTurnAngle;

	private TeleportInputs _left;

	private TeleportInputs _right;

	private float3 _movementDelta;

	private bool _turned;

	public override bool CanScale => true;

	public override bool CanCrouch => false;

	public override float3 MovementDelta => _movementDelta;

	public override LocaleString LocomotionName => "Locomotion.Teleport.Name".AsLocaleKey();

	public override LocaleString LocomotionDescription => "Locomotion.Teleport.Description".AsLocaleKey();

	public override LocomotionArchetype? LocomotionArchetype => FenrefenEngine.LocomotionArchetype.Teleport;

	protected override Uri DefaultIcon => OfficialAssets.Graphics.Icons.Locomotion.Teleport;

	protected override colorX DefaultColor => RadiantUI_Constants.Hero.CYAN;

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxDistance.Value = 30f;
		BackstepDistance.Value = 0.5f;
		SnapTurnAngle.Value = 45f;
	}

	public override bool UsingGrip(Chirality node)
	{
		return false;
	}

	public override void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
	{
		base.ActivateModule(controller, previousModule);
		_left = new TeleportInputs(Chirality.Left);
		_right = new TeleportInputs(Chirality.Right);
		base.Input.RegisterInputGroup(_left, this);
		base.Input.RegisterInputGroup(_right, this);
	}

	public override void DeactivateModule()
	{
		base.DeactivateModule();
		base.Input.UnregisterInputGroup(ref _left);
		base.Input.UnregisterInputGroup(ref _right);
	}

	public override void SetInputsActive(bool active)
	{
		if (_left != null)
		{
			_left.Active = active;
			_right.Active = active;
		}
	}

	public override ICollider Update()
	{
		_movementDelta = float3.Zero;
		UserRoot root = Slot.ActiveUserRoot;
		if (root == null || _left == null)
		{
			return null;
		}
		float3 start = root.Slot.GlobalPosition;
		UpdateSide(root, _left, LeftLocomotionReference);
		UpdateSide(root, _right, RightLocomotionReference);
		// Both hands add up; a stick held past 0.5 turns once and must fall back below 0.5 to arm
		// the next snap.
		float turn = _left.TurnDelta.CurrentValue + _right.TurnDelta.CurrentValue;
		if (MathX.Abs(turn) < 0.5f)
		{
			_turned = false;
		}
		else if (!_turned)
		{
			// One snap per push of the stick, around the head so the view stays in place.
			_turned = true;
			Slot pivot = root.HeadSlot ?? root.Slot;
			float3 pivotPoint = pivot.GlobalPosition;
			floatQ rotation = floatQ.AxisAngle(root.Slot.Up, MathX.Sign(turn) * SnapTurnAngle.Value);
			root.Slot.GlobalRotation = rotation * root.Slot.GlobalRotation;
			// The root's offset from the pivot is rotated along with it, so the pivot's global
			// position is unchanged after the snap.
			root.Slot.GlobalPosition = pivotPoint + rotation * (root.Slot.GlobalPosition - pivotPoint);
		}
		// This delta includes any teleport, backstep and snap correction made during this update.
		_movementDelta = root.Slot.GlobalPosition - start;
		return null;
	}

	private void UpdateSide(UserRoot root, TeleportInputs inputs, ILocomotionReference reference)
	{
		float scale = root.Slot.GlobalScale.x;
		if (inputs.Teleport.Released)
		{
			Slot ray = reference?.DirectionReference ?? root.HeadSlot;
			// The reach is MaxDistance times scale, 30 at scale 1 and 60 at scale 2, and colliders
			// under the user's own root are skipped so the ray can't hit the user.
			RaycastHit? hit = ray == null ? null : Physics.RaycastOne(ray.GlobalPosition, ray.Forward, MaxDistance.Value * scale, (ICollider c) => !c.Slot.IsChildOf(root.Slot, includeSelf: true));
			// A hit below a TeleportBlock anywhere in its parents is ignored, and a miss leaves
			// the user where they are.
			if (hit.HasValue && hit.Value.Collider.Slot.GetComponentInParents<TeleportBlock>() == null)
			{
				root.FeetPosition = hit.Value.Point;
			}
		}
		if (inputs.Backstep.Pressed)
		{
			float3 forward = (root.HeadSlot ?? root.Slot).Forward;
			// Flattening drops pitch so the step stays horizontal; looking straight up or down
			// leaves nothing to step along.
			forward = new float3(forward.x, 0f, forward.z);
			if (forward != float3.Zero)
			{
				// Normalizing makes the step exactly BackstepDistance times scale, 0.5 by default,
				// whatever the head's pitch.
				root.Slot.GlobalPosition -= forward.Normalized * (BackstepDistance.Value * scale);
			}
		}
	}
}
