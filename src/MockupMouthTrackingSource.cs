/*
 * Acts as a mouth tracking source whose values are all synced fields set by hand instead of coming
 * from a device. The explicit IMouthTrackingSource members return the current field values, and
 * IsParameterSupported reports every group as supported. Several left/right pairs have an OldName
 * on the left field, so data saved under the older single name loads into the left side. For data
 * saved at type version 0, OnLoading drives each matching right field from its left field once
 * loading ends.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Input/Mockup Devices" })]
public class MockupMouthTrackingSource : Component, IMouthTrackingSourceComponent, IMouthTrackingSource
{
	// Jaw and Tongue are float3 values with no Range attribute, unlike the float fields.
	public readonly Sync<float3> Jaw;

	// Range sets the bounds and a two-decimal display format for each float field; this one spans
	// 0 to 1.
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> JawOpen;

	public readonly Sync<float3> Tongue;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> TongueRoll;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipUpperLeftRaise;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipUpperRightRaise;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipLowerLeftRaise;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipLowerRightRaise;

	// Signed fields use -1 to 1, so a value can move to either side of 0.
	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipUpperHorizontal;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipLowerHorizontal;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> MouthLeftSmileFrown;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> MouthRightSmileFrown;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MouthLeftDimple;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MouthRightDimple;

	// Values saved as MouthPout land in this left field, and the right field gets them through the
	// version 0 drive set up in OnLoading.
	[Range(0f, 1f, "0.00")]
	[OldName("MouthPout")]
	public readonly Sync<float> MouthPoutLeft;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MouthPoutRight;

	[Range(0f, 1f, "0.00")]
	[OldName("LipTopOverturn")]
	public readonly Sync<float> LipTopLeftOverturn;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipTopRightOverturn;

	[Range(0f, 1f, "0.00")]
	[OldName("LipTopOverturn")]
	public readonly Sync<float> LipBottomLeftOverturn;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipBottomRightOverturn;

	[OldName("LipTopOverUnder")]
	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipTopLeftOverUnder;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipTopRightOverUnder;

	[OldName("LipBottomOverUnder")]
	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipBottomLeftOverUnder;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipBottomRightOverUnder;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipLeftStretchTighten;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> LipRightStretchTighten;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipsLeftPress;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LipsRightPress;

	// Cheek puff/suck uses one signed field per side.
	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> CheekLeftPuffSuck;

	[Range(-1f, 1f, "0.00")]
	public readonly Sync<float> CheekRightPuffSuck;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> CheekLeftRaise;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> CheekRightRaise;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NoseWrinkleLeft;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> NoseWrinkleRight;

	// The chin values are not split by side, so the version 0 migration leaves them alone.
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> ChinRaiseBottom;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> ChinRaiseTop;

	// OnLoading runs its migration only when the loaded data reports type version 0, not this
	// value.
	public override int Version => 1;

	// Returns true whatever the parameter, so every group is reported as supported.
	public bool IsParameterSupported(MouthParameterGroup parameter)
	{
		return true;
	}

	// Each explicit member returns its field's current value through the Sync field's conversion
	// to the plain type.
	float3 IMouthTrackingSource.Jaw => Jaw;

	float IMouthTrackingSource.JawOpen => JawOpen;

	float3 IMouthTrackingSource.Tongue => Tongue;

	float IMouthTrackingSource.TongueRoll => TongueRoll;

	float IMouthTrackingSource.LipUpperLeftRaise => LipUpperLeftRaise;

	float IMouthTrackingSource.LipUpperRightRaise => LipUpperRightRaise;

	float IMouthTrackingSource.LipLowerLeftRaise => LipLowerLeftRaise;

	float IMouthTrackingSource.LipLowerRightRaise => LipLowerRightRaise;

	float IMouthTrackingSource.LipUpperHorizontal => LipUpperHorizontal;

	float IMouthTrackingSource.LipLowerHorizontal => LipLowerHorizontal;

	float IMouthTrackingSource.MouthLeftSmileFrown => MouthLeftSmileFrown;

	float IMouthTrackingSource.MouthRightSmileFrown => MouthRightSmileFrown;

	float IMouthTrackingSource.MouthLeftDimple => MouthLeftDimple;

	float IMouthTrackingSource.MouthRightDimple => MouthRightDimple;

	float IMouthTrackingSource.MouthPoutLeft => MouthPoutLeft;

	float IMouthTrackingSource.MouthPoutRight => MouthPoutRight;

	float IMouthTrackingSource.LipTopLeftOverturn => LipTopLeftOverturn;

	float IMouthTrackingSource.LipBottomLeftOverturn => LipBottomLeftOverturn;

	float IMouthTrackingSource.LipTopRightOverturn => LipTopRightOverturn;

	float IMouthTrackingSource.LipBottomRightOverturn => LipBottomRightOverturn;

	float IMouthTrackingSource.LipTopLeftOverUnder => LipTopLeftOverUnder;

	float IMouthTrackingSource.LipTopRightOverUnder => LipTopRightOverUnder;

	float IMouthTrackingSource.LipBottomLeftOverUnder => LipBottomLeftOverUnder;

	float IMouthTrackingSource.LipBottomRightOverUnder => LipBottomRightOverUnder;

	float IMouthTrackingSource.LipLeftStretchTighten => LipLeftStretchTighten;

	float IMouthTrackingSource.LipRightStretchTighten => LipRightStretchTighten;

	float IMouthTrackingSource.LipsLeftPress => LipsLeftPress;

	float IMouthTrackingSource.LipsRightPress => LipsRightPress;

	float IMouthTrackingSource.CheekLeftPuffSuck => CheekLeftPuffSuck;

	float IMouthTrackingSource.CheekRightPuffSuck => CheekRightPuffSuck;

	float IMouthTrackingSource.CheekLeftRaise => CheekLeftRaise;

	float IMouthTrackingSource.CheekRightRaise => CheekRightRaise;

	float IMouthTrackingSource.NoseWrinkleLeft => NoseWrinkleLeft;

	float IMouthTrackingSource.NoseWrinkleRight => NoseWrinkleRight;

	float IMouthTrackingSource.ChinRaiseBottom => ChinRaiseBottom;

	float IMouthTrackingSource.ChinRaiseTop => ChinRaiseTop;

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only type version 0 data is migrated; data saved at version 1 keeps its own right-side
		// values.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			// The drives are set up in an OnLoaded callback, after this node's fields have been
			// read.
			control.OnLoaded(this, delegate
			{
				// Each right field is driven from its left twin (no write-back), so an old single
				// value shows on both sides.
				MouthPoutRight.DriveFrom(MouthPoutLeft);
				LipTopRightOverturn.DriveFrom(LipTopLeftOverturn);
				LipBottomRightOverturn.DriveFrom(LipBottomLeftOverturn);
				LipTopRightOverUnder.DriveFrom(LipTopLeftOverUnder);
				LipBottomRightOverUnder.DriveFrom(LipBottomLeftOverUnder);
			});
		}
	}
}
