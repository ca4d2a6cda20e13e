using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public partial class EyeLinearDriver
{
	/// <summary>
	/// Each update every eye's targets are driven from the eye manager: closeness (less what the
	/// close limits of its side subtract), pupil size, widen, squeeze, frown, the brows (raise for
	/// values above 0, lower for those below), the four look directions and the gaze offset on the
	/// projection plane.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		EyeManager manager = EyeManager.Target;
		if (manager == null)
		{
			return;
		}
		foreach (Eye eye in Eyes)
		{
			EyeSide side = eye.Side.Value;
			float closeness = manager.GetCloseness(side) - CloseLimit(side);
			UpdateTarget(eye.OpenCloseTarget, closeness, eye.MinInputCloseness, eye.MaxInputCloseness, eye.OpenState, eye.ClosedState);
			float? pupil = manager.GetPupilSize(side);
			if (pupil.HasValue)
			{
				UpdateTarget(eye.PupilSizeTarget, pupil.Value, eye.MinInputPupilSize, eye.MaxInputPupilSize, eye.MinOutputPupilSize, eye.MaxOutputPupilSize);
			}
			UpdateTarget(eye.WidenTarget, manager.GetWiden(side), eye.MinInputWiden, eye.MaxInputWiden, eye.MinOutputWiden, eye.MaxOutputWiden);
			UpdateTarget(eye.SqueezeTarget, manager.GetSqueeze(side), eye.MinInputSqueeze, eye.MaxInputSqueeze, eye.MinOutputSqueeze, eye.MaxOutputSqueeze);
			UpdateTarget(eye.FrownTarget, manager.GetFrown(side), eye.MinInputFrown, eye.MaxInputFrown, eye.MinOutputFrown, eye.MaxOutputFrown);
			float inner = manager.GetInnerBrowVertical(side);
			float outer = manager.GetOuterBrowVertical(side);
			UpdateTarget(eye.InnerBrowRaiseTarget, MathX.Max(inner, 0f), eye.MinInputInnerBrowRaise, eye.MaxInputInnerBrowRaise, eye.MinOutputInnerBrowRaise, eye.MaxOutputInnerBrowRaise);
			UpdateTarget(eye.InnerBrowLowerTarget, MathX.Max(0f - inner, 0f), eye.MinInputInnerBrowLower, eye.MaxInputInnerBrowLower, eye.MinOutputInnerBrowLower, eye.MaxOutputInnerBrowLower);
			UpdateTarget(eye.OuterBrowRaiseTarget, MathX.Max(outer, 0f), eye.MinInputOuterBrowRaise, eye.MaxInputOuterBrowRaise, eye.MinOutputOuterBrowRaise, eye.MaxOutputOuterBrowRaise);
			UpdateTarget(eye.OuterBrowLowerTarget, MathX.Max(0f - outer, 0f), eye.MinInputOuterBrowLower, eye.MaxInputOuterBrowLower, eye.MinOutputOuterBrowLower, eye.MaxOutputOuterBrowLower);
			UpdateLook(manager, eye);
		}
	}

	private float CloseLimit(EyeSide side)
	{
		float limit = 0f;
		SyncList<EyeCloseLimit> sideLimits = side switch
		{
			EyeSide.Left => LeftCloseSubtractLimits, 
			EyeSide.Right => RightCloseSubtractLimits, 
			_ => null, 
		};
		if (sideLimits != null)
		{
			foreach (EyeCloseLimit item in sideLimits)
			{
				limit += (item.Source.Target?.Value ?? 0f) * item.Multiplier.Value;
			}
		}
		foreach (EyeCloseLimit item in CombinedCloseSubtractLimits)
		{
			limit += (item.Source.Target?.Value ?? 0f) * item.Multiplier.Value;
		}
		return limit;
	}

	/// <summary>
	/// The eye's target point, seen from the projection plane point (or the manager): its sideways
	/// and vertical share drive the look directions, and its place on the projection plane (at the
	/// projection distance, clamped to the plane) the position offset.
	/// </summary>
	private void UpdateLook(EyeManager manager, Eye eye)
	{
		float3 target = eye.Side.Value switch
		{
			EyeSide.Left => manager.LeftEyeTargetPoint.Value, 
			EyeSide.Right => manager.RightEyeTargetPoint.Value, 
			_ => manager.TargetPoint.Value, 
		};
		Slot reference = eye.ProjectionPlanePoint.Target;
		float3 local = ((reference != null) ? reference.SpacePointToLocal(in target, manager.Slot) : target);
		local = new float3(local.x, local.y, MathX.Max(local.z, MinimumTargetPointDistance.Value));
		float3 direction = local.Normalized;
		UpdateTarget(eye.LookLeft, eye.ProcessLook(0f - direction.x));
		UpdateTarget(eye.LookRight, eye.ProcessLook(direction.x));
		UpdateTarget(eye.LookUp, eye.ProcessLook(direction.y));
		UpdateTarget(eye.LookDown, eye.ProcessLook(0f - direction.y));
		if (!eye.PositionOffset.IsLinkValid || local.z <= 0f)
		{
			return;
		}
		float2 onPlane = new float2(local.x, local.y) * (ProjectionPointDistance.Value / local.z);
		float2 halfSize = ProjectionPlaneSize.Value * 0.5f;
		float2 normalized = new float2((halfSize.x > 0f) ? (onPlane.x / halfSize.x) : 0f, (halfSize.y > 0f) ? (onPlane.y / halfSize.y) : 0f);
		if (PositionClampMode.Value == ClampMode.Circle)
		{
			if (normalized.SqrMagnitude > 1f)
			{
				normalized = normalized.Normalized;
			}
		}
		else
		{
			normalized = new float2(MathX.Clamp(normalized.x, -1f, 1f), MathX.Clamp(normalized.y, -1f, 1f));
		}
		eye._computedOffset = PositionOffsetCenter.Value + normalized * PositionOffsetRange.Value;
		eye.PositionOffset.Target.Value = eye._computedOffset;
	}

	private static void UpdateTarget(FieldDrive<float> target, float value)
	{
		if (target.IsLinkValid)
		{
			target.Target.Value = value;
		}
	}
}
