using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Where an avatar's eyes look and how far they are closed, for the eye drivers. With eye tracking
/// (the wearer's eye data source) the tracked gaze, openness and expressions are used; without it
/// the eyes look ahead at the default distance and blink now and then. Target points are in this
/// slot's space, whose forward the eyes look along at rest.
/// </summary>
[Category(new string[] { "Users/Common Avatar System/Face" })]
public class EyeManager : Component
{
	public readonly SyncRef<IEyeDataSourceComponent> EyeDataSource;

	/// <summary>
	/// How far ahead the eyes look when nothing tells them (and the tracking gives no convergence).
	/// </summary>
	public readonly Sync<float> DefaultTargetDistance;

	/// <summary>
	/// Mean seconds between simulated blinks; none at zero.
	/// </summary>
	public readonly Sync<float> BlinkInterval;

	public readonly Sync<float> BlinkDuration;

	public readonly Sync<float3> TargetPoint;

	public readonly Sync<float3> LeftEyeTargetPoint;

	public readonly Sync<float3> RightEyeTargetPoint;

	private float _nextBlink;

	private float _blinkTime = -1f;

	private float _blink;

	protected override void OnAwake()
	{
		base.OnAwake();
		DefaultTargetDistance.Value = 2f;
		BlinkInterval.Value = 4f;
		BlinkDuration.Value = 0.15f;
		TargetPoint.Value = float3.Forward * 2f;
		LeftEyeTargetPoint.Value = float3.Forward * 2f;
		RightEyeTargetPoint.Value = float3.Forward * 2f;
	}

	private IEyeDataSource TrackedSource
	{
		get
		{
			IEyeDataSourceComponent source = EyeDataSource.Target;
			if (source != null && !source.IsDestroyed && source.IsEyeTrackingActive)
			{
				return source;
			}
			return null;
		}
	}

	public bool IsTracking(EyeSide side)
	{
		return TrackedSource?.GetIsTracking(side) ?? false;
	}

	/// <summary>
	/// 0 open, 1 closed.
	/// </summary>
	public float GetCloseness(EyeSide side)
	{
		if (IsTracking(side))
		{
			return 1f - MathX.Clamp01(TrackedSource.GetOpenness(side));
		}
		return _blink;
	}

	/// <summary>
	/// The pupil's diameter in millimetres; null when it isn't known.
	/// </summary>
	public float? GetPupilSize(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetPupilDiameter(side) : null;
	}

	public float GetWiden(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetWiden(side) : 0f;
	}

	public float GetSqueeze(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetSqueeze(side) : 0f;
	}

	public float GetFrown(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetFrown(side) : 0f;
	}

	/// <summary>
	/// Above 0 the brow is raised, below 0 lowered.
	/// </summary>
	public float GetInnerBrowVertical(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetInnerBrowVertical(side) : 0f;
	}

	public float GetOuterBrowVertical(EyeSide side)
	{
		return IsTracking(side) ? TrackedSource.GetOuterBrowVertical(side) : 0f;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		UpdateBlink(Time.Delta);
		IEyeDataSource source = TrackedSource;
		float distance = DefaultTargetDistance.Value;
		if (source != null && source.ConvergenceDistance > 0f)
		{
			distance = source.ConvergenceDistance;
		}
		TargetPoint.Value = ComputeTargetPoint(source, EyeSide.Combined, distance);
		LeftEyeTargetPoint.Value = ComputeTargetPoint(source, EyeSide.Left, distance);
		RightEyeTargetPoint.Value = ComputeTargetPoint(source, EyeSide.Right, distance);
	}

	private float3 ComputeTargetPoint(IEyeDataSource source, EyeSide side, float distance)
	{
		if (source == null || !source.GetIsTracking(side))
		{
			return float3.Forward * distance;
		}
		float3 direction = source.GetDirection(side);
		if (direction.SqrMagnitude < 1E-08f)
		{
			direction = float3.Forward;
		}
		return source.GetPosition(side) + direction.Normalized * distance;
	}

	private void UpdateBlink(float delta)
	{
		if (BlinkInterval.Value <= 0f)
		{
			_blink = 0f;
			return;
		}
		if (_blinkTime >= 0f)
		{
			_blinkTime += delta;
			float duration = MathX.Max(0.01f, BlinkDuration.Value);
			// Closes and opens again over the blink's duration.
			_blink = MathX.Clamp01(1f - MathX.Abs(_blinkTime / duration * 2f - 1f));
			if (_blinkTime >= duration)
			{
				_blinkTime = -1f;
				_blink = 0f;
				_nextBlink = BlinkInterval.Value * RandomX.Range(0.5f, 1.5f);
			}
			return;
		}
		_nextBlink -= delta;
		if (_nextBlink <= 0f)
		{
			_blinkTime = 0f;
		}
	}
}
