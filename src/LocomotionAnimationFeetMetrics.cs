namespace FenrefenEngine;

/// <summary>
/// Marks the avatar's feet measures for the locomotion animation; the pose controller keeps the
/// one it finds on the user.
/// </summary>
public class LocomotionAnimationFeetMetrics : LocomotionAnimationParametersBase
{
}
