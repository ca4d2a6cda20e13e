namespace FenrefenEngine;

/// <summary>
/// Where on the body or on which device a haptic point is; the mappers match points to the body
/// by it.
/// </summary>
public abstract class HapticPointPosition
{
}
