/*
 * Standard controller device with a battery level, device and tutorial model names, a settable
 * side, analog strength and axis, touch flags, and primary, menu, grab and secondary actions.
 */
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[DataModelType]
public interface IStandardController : IInputDevice, IBatteryLevel
{
    string DeviceModel { get; }

    string LeftTutorialModel { get; }

    string RightTutorialModel { get; }

    Chirality Side { get; set; }

    Analog Strength { get; }

    Analog2D Axis { get; }

    Digital TouchingStrength { get; }

    Digital TouchingAxis { get; }

    Digital ActionPrimary { get; }

    Digital ActionMenu { get; }

    Digital ActionGrab { get; }

    Digital ActionSecondary { get; }
}
