/*
 * Declares a component with no members of its own, filed under the animation category.
 */
namespace FenrefenEngine;

[Category("Users/Common Avatar System/Animation")]
public class LocomotionAnimationColliderBlock : Component
{
}
