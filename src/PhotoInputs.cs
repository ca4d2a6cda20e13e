/*
 * Groups two digital actions under the key and name "Photo", reporting no description for the
 * group.
 */
using Elements.Core;

namespace FenrefenEngine;

public class PhotoInputs : UnilateralInputGroup
{
    public readonly DigitalAction TakePhoto;

    public readonly DigitalAction StartTimerPhoto;

    public override string Key => "Photo";

    public override string Name => "Photo";

    public override string? Description => null;
}
