using Elements.Core;

namespace FenrefenEngine;

public partial class LocomotionController
{
	/// <summary>
	/// Turns the user by the angle (degrees) about an axis of the user's root space, around the
	/// user's head, so the view turns in place instead of swinging around the root.
	/// </summary>
	public void RotateUser(float angle, float3 axis)
	{
		if (angle == 0f)
		{
			return;
		}
		UserRoot root = Slot.ActiveUserRoot;
		if (root == null)
		{
			return;
		}
		Slot rootSlot = root.Slot;
		float3 pivot = root.HeadSlot?.GlobalPosition ?? rootSlot.GlobalPosition;
		float3 globalAxis = rootSlot.LocalDirectionToGlobal(in axis);
		floatQ rotation = floatQ.AxisAngle(in globalAxis, angle);
		float3 offset = rootSlot.GlobalPosition - pivot;
		rootSlot.GlobalPosition = pivot + rotation * offset;
		rootSlot.GlobalRotation = rotation * rootSlot.GlobalRotation;
	}
}
