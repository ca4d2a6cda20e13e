/*
 * Component whose two flags say, per hand, whether this body collider is ignored.
 */
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Animation")]
public class LocomotionAnimationBodyCollider : Component
{
    public readonly Sync<bool> IgnoreForLeftHand;
    public readonly Sync<bool> IgnoreForRightHand;

    public bool IgnoreHand(Chirality side)
    {
        // Any side other than Left or Right counts as ignored.
        return side switch
        {
            Chirality.Left => IgnoreForLeftHand,
            Chirality.Right => IgnoreForRightHand,
            _ => true,
        };
    }
}
