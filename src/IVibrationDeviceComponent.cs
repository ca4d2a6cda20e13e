namespace FenrefenEngine;

/// <summary>
/// A component that vibrates a device (a hand's controller); tools find the nearest one above
/// them to give feedback.
/// </summary>
public interface IVibrationDeviceComponent : IVibrationDevice, IComponent
{
}
