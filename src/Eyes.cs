using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Devices/Eyes")]
public class Eyes : InputDevice, IEyeDataSource
{
	/// <summary>
	/// Left eye data.
	/// </summary>
	public readonly Eye LeftEye;

	/// <summary>
	/// Right eye data.
	/// </summary>
	public readonly Eye RightEye;

	/// <summary>
	/// Affects how much the eye converges in case of close objects -
	/// that is, the closer the objects are, the more the eyes should cross between themselves.
	/// This value is used to specify the desired distance of the object that's being looked at,
	/// to figure out how much the eyes actually need to cross.
	/// Its mostly used for the purposes of the avatar eyes in the context of <see cref="Avatar.AvatarExpressionDriver"/>.
	/// </summary>
	public float ConvergenceDistance;

	/// <summary>
	/// Set by whichever code feeds the eye data; nothing here reads it.
	/// </summary>
	public double Timestamp;

	public bool IsEyeTrackingActive { get; set; }
	public bool IsTracking { get; set; }

	/// <summary>
	/// Whether this device variant support's <see cref="Eye.PupilDiameter"/>
	/// </summary>
	public bool SupportsPupilTracking { get; private set; }

	/// <summary>
	/// Throws for any side other than Left, Right or Combined, so the IEyeDataSource getters below
	/// throw on such values too.
	/// </summary>
	public Eye this[EyeSide side]
	{
		get
		{
			switch (side)
			{
				case EyeSide.Left:
					return LeftEye;

				case EyeSide.Right:
					return RightEye;

				case EyeSide.Combined:
					return CombinedEye;

				default:
					throw new System.Exception("Invalid side: " + side);
			}
		}
	}

	/// <summary>
	/// The combined eye parameters - a computed helper device
	/// that updates every frame based eye params of each individual eye
	/// (<see cref="LeftEye"/> and <see cref="RightEye"/>)
	/// </summary>
	public readonly Eye CombinedEye;

	float IEyeDataSource.ConvergenceDistance => ConvergenceDistance;

	public Eyes(InputInterface input, string name, bool supportsPupilTracking)
	{
		SupportsPupilTracking = supportsPupilTracking;
		UniLog.Log($"Eyes allocated: {name}, SupportsPupilTracking: {supportsPupilTracking}");

		// The parent device is registered before its three child eyes so that each child can
		// register through this instance's input interface.
		input.RegisterInputDevice(this, name);

		LeftEye = new Eye(this, EyeSide.Left, $"{name} - Left");
		RightEye = new Eye(this, EyeSide.Right, $"{name} - Right");
		CombinedEye = new Eye(this, EyeSide.Combined, $"{name} - Combined");

		InputInterface.InitDeviceFields(this);
	}

	/// <summary>
	/// Sets the flag on all three eyes, including the combined one, which FinishUpdate does not do.
	/// </summary>
	public void SetTracking(bool state)
	{
		IsTracking = state;
		LeftEye.IsTracking = state;
		RightEye.IsTracking = state;
		CombinedEye.IsTracking = state;
	}

	/// <summary>
	/// If one eye is tracking and the other one isn't, then the one that isn't tracking will copy
	/// the eye direction from the one that is tracking.
	/// </summary>
	public void FilterEyeDirection()
	{
		// Each branch runs only when exactly one eye is tracking, so both being lost leaves both
		// directions unchanged, and the two branches never both fire.
		if (!LeftEye.IsTracking && RightEye.IsTracking)
		{
			LeftEye.Direction = RightEye.Direction;
		}

		if (!RightEye.IsTracking && LeftEye.IsTracking)
		{
			RightEye.Direction = LeftEye.Direction;
		}
	}

	/// <summary>
	/// Propagate eye parameters to combined eyes device.
	/// </summary>
	public void ComputeCombinedEyeParameters()
	{
		// Plain mean of both eyes, for example a left Widen of 0.2 and a right of 0.6 give 0.4.
		CombinedEye.Widen = (LeftEye.Widen + RightEye.Widen) * 0.5f;
		CombinedEye.Frown = (LeftEye.Frown + RightEye.Frown) * 0.5f;
		CombinedEye.Squeeze = (LeftEye.Squeeze + RightEye.Squeeze) * 0.5f;
		CombinedEye.InnerBrowVertical = MathX.Average(LeftEye.InnerBrowVertical, RightEye.InnerBrowVertical);
		CombinedEye.OuterBrowVertical = MathX.Average(LeftEye.OuterBrowVertical, RightEye.OuterBrowVertical);
	}

	/// <summary>
	/// Copying the direction must come before the tracking flag is recomputed; the flag is true
	/// when at least one eye is tracking.
	/// </summary>
	public void FinishUpdate()
	{
		FilterEyeDirection();
		IsTracking = LeftEye.IsTracking || RightEye.IsTracking;
	}

	#region IEyeDataSource

	public bool GetIsTracking(EyeSide side) => this[side].IsTracking;
	public float3 GetDirection(EyeSide side) => this[side].Direction;
	public float3 GetPosition(EyeSide side) => this[side].Position;
	public float GetOpenness(EyeSide side) => this[side].Openness;
	public float GetWiden(EyeSide side) => this[side].Widen;
	public float GetSqueeze(EyeSide side) => this[side].Squeeze;
	public float GetFrown(EyeSide side) => this[side].Frown;
	public float GetInnerBrowVertical(EyeSide side) => this[side].InnerBrowVertical;
	public float GetOuterBrowVertical(EyeSide side) => this[side].OuterBrowVertical;
	public float? GetPupilDiameter(EyeSide side) => this[side].PupilDiameter;

	#endregion IEyeDataSource
}
