/*
 * Mouth tracking source exposing jaw and tongue vectors plus float weights for the lips, mouth,
 * cheeks, nose and chin, split into left and right where the features come in pairs.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IMouthTrackingSource
{
    /// <summary>
    /// Reports support for each parameter group, so a caller can tell which of the values below a
    /// given source actually provides.
    /// </summary>
    bool IsParameterSupported(MouthParameterGroup parameter);

    /// <summary>
    /// Jaw and Tongue are three-component vectors, while JawOpen and TongueRoll are single floats.
    /// </summary>
    float3 Jaw { get; }

    float JawOpen { get; }

    float3 Tongue { get; }

    float TongueRoll { get; }

    float LipUpperLeftRaise { get; }

    float LipUpperRightRaise { get; }

    float LipLowerLeftRaise { get; }

    float LipLowerRightRaise { get; }

    float LipUpperHorizontal { get; }

    float LipLowerHorizontal { get; }

    float MouthLeftSmileFrown { get; }

    float MouthRightSmileFrown { get; }

    float MouthLeftDimple { get; }

    float MouthRightDimple { get; }

    float MouthPoutLeft { get; }

    float MouthPoutRight { get; }

    float LipTopLeftOverturn { get; }

    float LipTopRightOverturn { get; }

    float LipBottomLeftOverturn { get; }

    float LipBottomRightOverturn { get; }

    float LipTopLeftOverUnder { get; }

    float LipTopRightOverUnder { get; }

    float LipBottomLeftOverUnder { get; }

    float LipBottomRightOverUnder { get; }

    float LipLeftStretchTighten { get; }

    float LipRightStretchTighten { get; }

    float LipsLeftPress { get; }

    float LipsRightPress { get; }

    float CheekLeftPuffSuck { get; }

    float CheekRightPuffSuck { get; }

    float CheekLeftRaise { get; }

    float CheekRightRaise { get; }

    float NoseWrinkleLeft { get; }

    float NoseWrinkleRight { get; }

    float ChinRaiseBottom { get; }

    float ChinRaiseTop { get; }
}
