using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A camera that its simulating user moves by a positioning mode: smoothly through their own eyes,
/// behind the framed user, or facing the group around them. In the World mode it stands at its
/// active anchor; without one, and in the Manual mode, it stays where it was put. A camera control
/// of the local user shapes the framing.
/// </summary>
[Category("Media")]
public class InteractiveCamera : Component
{
	public readonly UserRef SimulatingUser;

	public readonly Sync<CameraPositioningMode> PositioningMode;

	/// <summary>
	/// The user the third person and group modes frame; the simulating user when null.
	/// </summary>
	public readonly UserRef FrameTargetUser;

	public readonly SyncRef<Camera> MainCamera;

	/// <summary>
	/// The anchor the camera stands at in World mode.
	/// </summary>
	public readonly SyncRef<InteractiveCameraAnchor> ActiveAnchor;

	/// <summary>
	/// The local user's camera control that last focused this camera; its values shape the framing.
	/// </summary>
	public InteractiveCameraControl Control;

	private const float SMOOTH_SPEED = 5f;

	private const float GROUP_RADIUS = 3f;

	protected override void OnCommonUpdate()
	{
		User simulating = SimulatingUser.Target;
		if (simulating == null || !simulating.IsLocalUser)
		{
			return;
		}
		InteractiveCameraControl control = Control != null && !Control.IsRemoved ? Control : null;
		if (control != null)
		{
			ApplyControl(control);
		}
		if (PositioningMode.Value != CameraPositioningMode.World && ActiveAnchor.Target != null)
		{
			ActiveAnchor.Target.InUse.Value = false;
			ActiveAnchor.Target = null;
		}
		UserRoot target = (FrameTargetUser.Target ?? simulating).Root;
		if (target == null || simulating.Root == null)
		{
			return;
		}
		float3 position;
		floatQ rotation;
		switch (PositioningMode.Value)
		{
			case CameraPositioningMode.SmoothFirstPerson:
				rotation = simulating.Root.ViewRotation;
				position = simulating.Root.ViewPosition + rotation * new float3(0f, 0f, control?.FirstPersonOffset.Value ?? 0f);
				if (control != null)
				{
					rotation *= floatQ.Euler(control.FirstPersonPitch.Value, 0f, control.FirstPersonRoll.Value);
				}
				break;
			case CameraPositioningMode.ThirdPerson:
			{
				float3 offset = new float3(0f, 0.3f + (control?.HeightOffset.Value ?? 0f), 0f - (control?.Distance.Value ?? 1.5f));
				position = target.HeadPosition + target.HeadFacingRotation * floatQ.AxisAngle(float3.Up, control?.AnglePosition.Value ?? 0f) * offset;
				rotation = floatQ.LookRotation(target.HeadPosition - position);
				break;
			}
			case CameraPositioningMode.Group:
			{
				float3 center = float3.Zero;
				int count = 0;
				foreach (User user in World.AllUsers)
				{
					if (user.Root == null)
					{
						continue;
					}
					bool near = MathX.Distance(user.Root.HeadPosition, target.HeadPosition) <= GROUP_RADIUS;
					if (control?.FramesInGroup(user, near) ?? near)
					{
						center += user.Root.HeadPosition;
						count++;
					}
				}
				if (count == 0)
				{
					// Every user near the framed one is excluded: the camera holds still.
					return;
				}
				center /= count;
				position = center + target.HeadFacingRotation * new float3(0f, 0.5f, 2.5f);
				rotation = floatQ.LookRotation(center - position);
				break;
			}
			case CameraPositioningMode.World when ActiveAnchor.Target != null:
				Slot.GlobalPosition = ActiveAnchor.Target.Slot.GlobalPosition;
				Slot.GlobalRotation = ActiveAnchor.Target.Slot.GlobalRotation;
				return;
			default:
				return;
		}
		float lerp = MathX.Clamp01(Time.Delta * SMOOTH_SPEED);
		Slot.GlobalPosition = MathX.Lerp(Slot.GlobalPosition, position, lerp);
		Slot.GlobalRotation = MathX.Slerp(Slot.GlobalRotation, rotation, lerp);
	}

	/// <summary>
	/// Takes the control's field of view, mirroring and framing target; another user is framed
	/// only where the world allows it.
	/// </summary>
	private void ApplyControl(InteractiveCameraControl control)
	{
		if (MainCamera.Target != null)
		{
			MainCamera.Target.FieldOfView.Value = control.FieldOfView.Value;
		}
		BlitToDisplay display = Slot.GetComponentInParents<BlitToDisplay>();
		if (display != null)
		{
			display.FlipHorizontally.Value = control.Mirror.Value;
		}
		string id = control.FramingTargetOverride.Value;
		User framed = null;
		if (id != null && World.CanCameraFrameOtherUsers())
		{
			foreach (User user in World.AllUsers)
			{
				if (user.UserID == id || user.MachineID == id)
				{
					framed = user;
				}
			}
		}
		FrameTargetUser.Target = framed;
	}
}

public static class InteractiveCameraExtensions
{
	/// <summary>
	/// The interactive camera the local user simulates in this world, or null.
	/// </summary>
	public static InteractiveCamera GetActiveInteractiveCamera(this World world)
	{
		return world.RootSlot.GetComponentInChildren((InteractiveCamera c) => c.SimulatingUser.Target == world.LocalUser && world.LocalUser != null);
	}
}
