using Elements.Core;

namespace FenrefenEngine;

public partial class NoclipLocomotion
{
	/// <summary>
	/// Flies the user without collisions: the move input (X right, Y up, Z forward) is taken in
	/// the frame of the primary hand's direction reference, or of the head, and moves the user's
	/// root at up to MaxSpeed (scaled with the user); the turn input turns the user. There is no
	/// ground to stand on.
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
		floatQ rotation = reference.GlobalRotation;
		float speed = MaxSpeed.Value * root.Slot.GlobalScale.x;
		float3 delta = rotation * move * (speed * Time.Delta);
		if (delta != float3.Zero)
		{
			root.Slot.GlobalPosition += delta;
			_movementDelta = delta;
		}
		if (ThreeAxisActive)
		{
			Turn.Update(ThreeAxisInput.TurnDelta.CurrentValue);
		}
		else
		{
			Turn.Update(NormalInput.TurnDelta.CurrentValue);
		}
		return null;
	}
}
