using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Devices/Mouth")]
public class Mouth : InputDevice
{
	#region Data output

	/// <summary>
	/// Whether tracking data is available for this frame.
	/// </summary>
	public bool IsTracking { get; set; }

	/// <summary>
	/// Jaw position (in native coordinates)
	/// - X: vertical rotation
	/// - Y: horizontal rotation
	/// - Z: z tilt (Roll) rotation
	/// </summary>
	public float3 Jaw { get; set; }

	/// <summary>
	/// Jaw open amount (0-1).
	/// 0 is fully closed.
	/// 1 is fully open.
	/// </summary>
	public float JawOpen { get; set; }

	/// <summary>
	/// Tongue position (in native coordinates)
	/// - X: vertical tilt
	/// - Y: horizontal tilt
	/// - Z: Roll amount (tilt)
	/// </summary>
	public float3 Tongue { get; set; }

	/// <summary>
	/// Tongue roll is the tongue curling amount.
	/// 0 is tongue straight.
	/// 1 is full roll.
	/// </summary>
	public float TongueRoll { get; set; }

	/// <summary>
	/// Upper lip left raise (0-1) [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// 0 is lowered.
	/// 1 is raised.
	/// </summary>
	public float LipUpperLeftRaise { get; set; }

	/// <summary>
	/// Upper lip right raise (0-1) [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// 0 is lowered.
	/// 1 is raised.
	/// </summary>
	public float LipUpperRightRaise { get; set; }

	/// <summary>
	/// Lower lip left raise (0-1) [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// 0 is lowered.
	/// 1 is raised.
	/// </summary>
	public float LipLowerLeftRaise { get; set; }

	/// <summary>
	/// Lower lip right raise (0-1) [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// 0 is lowered.
	/// 1 is raised.
	/// </summary>
	public float LipLowerRightRaise { get; set; }

	/// <summary>
	/// Upper horizontal lip movement (0-1) [Group: <see cref="MouthParameterGroup.NoseWrinkle"/>]
	/// 0 is all the way to the left.
	/// 1 is all the way to the right
	/// </summary>
	public float LipUpperHorizontal { get; set; }

	/// <summary>
	/// Lower horizontal lip movement (0-1) [Group: <see cref="MouthParameterGroup.NoseWrinkle"/>]
	/// 0 is all the way to the left.
	/// 1 is all the way to the right
	/// </summary>
	public float LipLowerHorizontal { get; set; }

	/// <summary>
	/// Mouth left smile to frown value. [Group: <see cref="MouthParameterGroup.MouthDimple"/>]
	/// -1 is full frown.
	/// 0 is neutral.
	/// 1 is full smile.
	/// </summary>
	public float MouthLeftSmileFrown { get; set; }

	/// <summary>
	/// Mouth right smile to frown value. [Group: <see cref="MouthParameterGroup.MouthDimple"/>]
	/// -1 is full frown.
	/// 0 is neutral.
	/// 1 is full smile.
	/// </summary>
	public float MouthRightSmileFrown { get; set; }

	/// <summary>
	/// Mouth left dimple.
	/// 0 is no dimple.
	/// 1 is full dimple.
	/// (SOME ARAKIT DEVICE SUPPORT ONLY, inferred from MouthSmileFrown.)
	///  [Group: <see cref="MouthParameterGroup.MouthDimple"/>]
	/// </summary>
	public float MouthLeftDimple { get; set; }

	/// <summary>
	/// Mouth right dimple.
	/// 0 is no dimple.
	/// 1 is full dimple.
	/// (SOME ARAKIT DEVICE SUPPORT ONLY, inferred from MouthSmileFrown.)
	///  [Group: <see cref="MouthParameterGroup.MouthDimple"/>]
	/// </summary>
	public float MouthRightDimple { get; set; }

	/// <summary>
	/// Mouth pout left.
	/// 0 is no pout.
	/// 1 is full pout.
	/// </summary>
	public float MouthPoutLeft { get; set; }

	/// <summary>
	/// Mouth pout right.
	/// 0 is no pout.
	/// 1 is full pout.
	/// </summary>
	public float MouthPoutRight { get; set; }

	/// <summary>
	/// Lip positioning, how far in/out are the lips from facial surface on the left side of the top lip (0-1).
	/// 0 is overturned fully in.
	/// 1 is overturned fully out.
	/// </summary>
	public float LipTopLeftOverturn { get; set; }

	/// <summary>
	/// Lip positioning, how far in/out are the lips from facial surface on the right side of the top lip (0-1).
	/// 0 is overturned fully in.
	/// 1 is overturned fully out.
	/// </summary>
	public float LipTopRightOverturn { get; set; }

	/// <summary>
	/// Lip positioning, how far in/out are the lips from facial surface on the left side of the bottom lift (0-1).
	/// 0 is overturned fully in.
	/// 1 is overturned fully out.
	/// </summary>
	public float LipBottomLeftOverturn { get; set; }

	/// <summary>
	/// Lip positioning, how far in/out are the lips from facial surface on the right side of the bottom lift (0-1).
	/// 0 is overturned fully in.
	/// 1 is overturned fully out.
	/// </summary>
	public float LipBottomRightOverturn { get; set; }

	/// <summary>
	/// Lip positioning, how far above/below the top teeth is the left side of the top lip (0-1).
	/// 0 is covering teeth fully.
	/// 1 is above teeth completely.
	/// disambiguate if MouthPoutLeft is engaged
	///  (SOME DEVICE SUPPORT ONLY, inferred from LipTopLeftOverturn.)
	/// </summary>
	public float LipTopLeftOverUnder { get; set; }

	/// <summary>
	/// Lip positioning, how far above/below the top teeth is the right side of the top lip (0-1).
	/// 0 is covering teeth fully.
	/// 1 is above teeth completely.
	/// disambiguate if MouthPoutRight is engaged
	///  (SOME DEVICE SUPPORT ONLY, inferred from LipTopRightOverturn.)
	/// </summary>
	public float LipTopRightOverUnder { get; set; }

	/// <summary>
	/// Lip positioning, how far above/below the bottom teeth is the left side of the bottom lip (0-1).
	/// 0 is covering teeth fully.
	/// 1 is above teeth completely.
	/// disambiguate if MouthPoutLeft is engaged
	///  (SOME DEVICE SUPPORT ONLY, inferred from LipBottomLeftOverturn.)
	/// </summary>
	public float LipBottomLeftOverUnder { get; set; }

	/// <summary>
	/// Lip positioning, how far above/below the bottom teeth is the right side of the bottom lip (0-1).
	/// 0 is covering teeth fully.
	/// 1 is above teeth completely.
	/// disambiguate if MouthPoutRight is engaged
	///  (SOME DEVICE SUPPORT ONLY, inferred from LipBottomRightOverturn.)
	/// </summary>
	public float LipBottomRightOverUnder { get; set; }

	/// <summary>
	/// Lips (upper and lower) stretch/tighten (left side) (0-1).
	/// 0 is lips fully relaxed on the left.
	/// 1 is lips fully stretched/tight on left.
	/// </summary>
	public float LipLeftStretchTighten { get; set; }

	/// <summary>
	/// Lips (upper and lower) stretch/tighten (right side) (0-1).
	/// 0 is lips fully relaxed on the right.
	/// 1 is lips fully stretched/tight on right.
	/// </summary>
	public float LipRightStretchTighten { get; set; }

	/// <summary>
	/// Lips (upper and lower) press (left side) (0-1).
	/// 0 is lips fully pressed on the left.
	/// 1 is lips relaxed on left.
	/// </summary>
	public float LipsLeftPress { get; set; }

	/// <summary>
	/// Lips (upper and lower) press (right side) (0-1).
	/// 0 is lips fully pressed on the right.
	/// 1 is lips relaxed on right.
	/// </summary>
	public float LipsRightPress { get; set; }

	/// <summary>
	/// Cheek puff/suck (left side) (0-1).
	/// 0 is no puff/suck on the left.
	/// 1 is fully puffed/sucked left.
	/// (NOT SUPPORTED BY ARKIT OR HTC DEVICES.)
	/// </summary>
	public float CheekLeftPuffSuck { get; set; }

	/// <summary>
	/// Cheek puff/suck (right side) (0-1).
	/// 0 is no puff/suck on the right.
	/// 1 is fully puffed/sucked right.
	/// (NOT SUPPORTED BY ARKIT OR HTC DEVICES.)
	/// </summary>
	public float CheekRightPuffSuck { get; set; }

	/// <summary>
	/// Cheek raise (left side) (0-1).
	/// 0 is no raise lowered.
	/// 1 is fully raised.
	/// [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// </summary>
	public float CheekLeftRaise { get; set; }

	/// <summary>
	/// Cheek raise (right side) (0-1).
	/// 0 is no raise lowered.
	/// 1 is fully raised.
	/// [Group: <see cref="MouthParameterGroup.CheekRaise"/>]
	/// </summary>
	public float CheekRightRaise { get; set; }

	/// <summary>
	/// Nose wrinkle (left side) (0-1).
	/// 0 is no nose wrinkle.
	/// 1 is full nose wrinkle.
	/// [Group: <see cref="MouthParameterGroup.NoseWrinkle"/>]
	/// </summary>
	public float NoseWrinkleLeft { get; set; }

	/// <summary>
	/// Nose wrinkle (right side) (0-1).
	/// 0 is no nose wrinkle.
	/// 1 is full nose wrinkle.
	/// [Group: <see cref="MouthParameterGroup.NoseWrinkle"/>]
	/// </summary>
	public float NoseWrinkleRight { get; set; }

	/// <summary>
	/// Chin raise (top) (0-1).
	/// 0 is no chin raise.
	/// 1 is full chin raise.
	/// </summary>
	public float ChinRaiseBottom { get; set; }

	/// <summary>
	/// Chin raise (bottom) (0-1).
	/// 0 is no chin raise.
	/// 1 is full chin raise.
	/// </summary>
	public float ChinRaiseTop { get; set; }

	#endregion Data output

	#region Supported Parameters

	/// <summary>
	/// Decides whether the extension getters use the device values directly or their estimates.
	/// </summary>
	public bool IsParameterSupported(MouthParameterGroup parameter) =>
		_supportedParameters.Contains(parameter);

	private HashSet<MouthParameterGroup> _supportedParameters = new HashSet<MouthParameterGroup>();
	public IEnumerable<MouthParameterGroup> SupportedParameters => _supportedParameters;

	#endregion Supported Parameters

	/// <summary>
	/// A null sequence throws during enumeration, after the device is already registered.
	/// </summary>
	public Mouth(InputInterface input, string name, IEnumerable<MouthParameterGroup> supportedParameters)
	{
		input.RegisterInputDevice(this, name);
		InputInterface.InitDeviceFields(this);

		foreach (var parameterGroup in supportedParameters)
		{
			// Duplicate groups collapse into one because this is a set.
			_supportedParameters.Add(parameterGroup);
		}
	}
}
