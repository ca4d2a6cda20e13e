using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Combined is member 0, so a default EyeSide reads as Combined.
/// </summary>
[Elements.Data.DataModelType]
public enum EyeSide
{
	Combined,
	Left,
	Right
}

public interface IEyeDataSource
{
	bool IsEyeTrackingActive { get; }

	/// <summary>
	/// Estimated convergence distance based on the eyes. Could return 0 when they are not available.
	/// </summary>
	float ConvergenceDistance { get; }

	bool GetIsTracking(EyeSide side);

	float3 GetDirection(EyeSide side);

	float3 GetPosition(EyeSide side);

	float GetOpenness(EyeSide side);

	float GetWiden(EyeSide side);

	float GetFrown(EyeSide side);

	float GetSqueeze(EyeSide side);

	float GetInnerBrowVertical(EyeSide side);

	float GetOuterBrowVertical(EyeSide side);

	/// <summary>
	/// Only this getter returns a nullable value, so callers must handle null.
	/// </summary>
	float? GetPupilDiameter(EyeSide side);
}
