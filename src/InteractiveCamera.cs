using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A camera that its simulating user moves by a positioning mode: smoothly through their own eyes,
/// behind the framed user, or facing the group around them. In the World and Manual modes it stays
/// where it was put.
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

	private const float SMOOTH_SPEED = 5f;

	private const float GROUP_RADIUS = 3f;

	protected override void OnCommonUpdate()
	{
		User simulating = SimulatingUser.Target;
		if (simulating == null || !simulating.IsLocalUser)
		{
			return;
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
				position = simulating.Root.ViewPosition;
				rotation = simulating.Root.ViewRotation;
				break;
			case CameraPositioningMode.ThirdPerson:
				position = target.HeadPosition + target.HeadFacingRotation * new float3(0f, 0.3f, -1.5f);
				rotation = floatQ.LookRotation(target.HeadPosition - position);
				break;
			case CameraPositioningMode.Group:
			{
				float3 center = float3.Zero;
				int count = 0;
				foreach (User user in World.AllUsers)
				{
					if (user.Root != null && MathX.Distance(user.Root.HeadPosition, target.HeadPosition) <= GROUP_RADIUS)
					{
						center += user.Root.HeadPosition;
						count++;
					}
				}
				center /= count;
				position = center + target.HeadFacingRotation * new float3(0f, 0.5f, 2.5f);
				rotation = floatQ.LookRotation(center - position);
				break;
			}
			default:
				return;
		}
		float lerp = MathX.Clamp01(Time.Delta * SMOOTH_SPEED);
		Slot.GlobalPosition = MathX.Lerp(Slot.GlobalPosition, position, lerp);
		Slot.GlobalRotation = MathX.Slerp(Slot.GlobalRotation, rotation, lerp);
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
