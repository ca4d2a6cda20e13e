using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A camera drone that flies itself, on the world's authority. It frames the biggest group of
/// users (or stays behind the followed user), circles all users slowly for a timelapse, or hovers
/// in front of the nearest user's face; in manual mode it is left alone. The framing distance fits
/// the group into the field of view of the camera it carries.
/// </summary>
[Category("Media")]
public class DroneCamera : Component
{
	public readonly UserRef FollowUser;

	public readonly SyncRef<IField<float>> FieldOfViewSource;

	public readonly SyncRef<IField<float>> AspectRatioSource;

	/// <summary>
	/// The aspect ratio used when no source is set.
	/// </summary>
	public readonly Sync<float> AspectRatio;

	protected readonly Sync<CameraControlTool.CameraMode> _mode;

	private const float GROUP_RADIUS = 3f;

	private const float SPEED = 2f;

	private const float TIMELAPSE_DEGREES_PER_SECOND = 5f;

	protected override void OnAwake()
	{
		base.OnAwake();
		AspectRatio.Value = 16f / 9f;
		_mode.Value = CameraControlTool.CameraMode.Manual;
	}

	public void PresetBiggestGroup()
	{
		_mode.Value = CameraControlTool.CameraMode.BiggestGroup;
	}

	public void PresetTimelapse()
	{
		_mode.Value = CameraControlTool.CameraMode.Timelapse;
	}

	public void PresetInFront()
	{
		_mode.Value = CameraControlTool.CameraMode.InFront;
	}

	public void PresetManual()
	{
		_mode.Value = CameraControlTool.CameraMode.Manual;
	}

	protected override void OnCommonUpdate()
	{
		if (!World.IsAuthority || _mode.Value == CameraControlTool.CameraMode.Manual)
		{
			return;
		}
		List<float3> heads = new List<float3>();
		foreach (User user in World.AllUsers)
		{
			if (user.Root != null)
			{
				heads.Add(user.Root.HeadPosition);
			}
		}
		if (heads.Count == 0)
		{
			return;
		}
		float3 current = Slot.GlobalPosition;
		float3 target;
		float3 position;
		UserRoot follow = FollowUser.Target?.Root;
		switch (_mode.Value)
		{
			case CameraControlTool.CameraMode.BiggestGroup when follow != null:
				target = follow.HeadPosition;
				position = target + follow.HeadFacingRotation * new float3(0f, 0.5f, -2f);
				break;
			case CameraControlTool.CameraMode.BiggestGroup:
			{
				// The user with the most others within the radius marks the group; its center is
				// framed from the drone's side, at the distance that fits the group's spread.
				List<float3> group = null;
				foreach (float3 head in heads)
				{
					List<float3> near = heads.FindAll((float3 h) => MathX.Distance(h, head) <= GROUP_RADIUS);
					if (group == null || near.Count > group.Count)
					{
						group = near;
					}
				}
				target = float3.Zero;
				foreach (float3 head in group)
				{
					target += head;
				}
				target /= group.Count;
				float spread = 0.5f;
				foreach (float3 head in group)
				{
					spread = MathX.Max(spread, MathX.Distance(head, target) + 0.5f);
				}
				float3 side = current - target;
				side = new float3(side.x, 0f, side.z);
				side = side.SqrMagnitude < 1E-06f ? float3.Backward : side.Normalized;
				position = target + side * FramingDistance(spread) + float3.Up * 0.5f;
				break;
			}
			case CameraControlTool.CameraMode.Timelapse:
			{
				target = float3.Zero;
				foreach (float3 head in heads)
				{
					target += head;
				}
				target /= heads.Count;
				float3 offset = current - target;
				float angle = MathX.Atan2(offset.x, offset.z) + TIMELAPSE_DEGREES_PER_SECOND * MathX.Deg2Rad * Time.Delta;
				position = target + new float3(MathX.Sin(angle) * 5f, 3f, MathX.Cos(angle) * 5f);
				Slot.GlobalPosition = position;
				Slot.GlobalRotation = floatQ.LookRotation(target - position);
				return;
			}
			case CameraControlTool.CameraMode.InFront:
			{
				UserRoot nearest = null;
				foreach (User user in World.AllUsers)
				{
					if (user.Root != null && (nearest == null || MathX.Distance(user.Root.HeadPosition, current) < MathX.Distance(nearest.HeadPosition, current)))
					{
						nearest = user.Root;
					}
				}
				target = nearest.HeadPosition;
				position = target + nearest.HeadFacingRotation * new float3(0f, 0f, 1.2f);
				break;
			}
			default:
				return;
		}
		float lerp = MathX.Clamp01(Time.Delta * SPEED);
		Slot.GlobalPosition = MathX.Lerp(current, position, lerp);
		Slot.GlobalRotation = MathX.Slerp(Slot.GlobalRotation, floatQ.LookRotation(target - Slot.GlobalPosition), lerp);
	}

	/// <summary>
	/// The distance at which a sphere of the radius fills the narrower of the two fields of view.
	/// </summary>
	private float FramingDistance(float radius)
	{
		float fov = FieldOfViewSource.Target?.Value ?? 60f;
		float aspect = AspectRatioSource.Target?.Value ?? AspectRatio.Value;
		float halfVertical = fov * 0.5f * MathX.Deg2Rad;
		float halfHorizontal = MathX.Atan(MathX.Tan(halfVertical) * aspect);
		return radius / MathX.Sin(MathX.Min(halfVertical, halfHorizontal));
	}
}
