using System;
using Renderite.Shared;

namespace FenrefenEngine;

public static class FacetAnchorPointHelper
{
    /// <summary>
    /// Checks if the point is a view point
    /// </summary>
    /// <param name="point">The point to check</param>
    /// <returns>True if it's either <see cref="FacetAnchorPoint.ViewFront"/> or <see cref="FacetAnchorPoint.ViewBottom"/></returns>
    public static bool IsView(this FacetAnchorPoint point)
    {
        return point is FacetAnchorPoint.ViewFront or FacetAnchorPoint.ViewBottom;
    }

    /// <summary>
    /// Gets the left or right versions of the point
    /// </summary>
    /// <param name="point">The point to get left or right variants from</param>
    /// <param name="side">The side</param>
    /// <returns>The anchor point from the specified side, relative to the current one</returns>
    /// <exception cref="InvalidOperationException">Gets thrown if the anchor position doesn't have left and right variants</exception>
    public static FacetAnchorPoint GetSide(this FacetAnchorPoint point, Chirality side)
    {
        // Anything other than Left is treated as right.
        bool isLeft = side == Chirality.Left;
        switch (point)
        {
            case FacetAnchorPoint.LeftHandTop or FacetAnchorPoint.RightHandTop:
                return isLeft ? FacetAnchorPoint.LeftHandTop : FacetAnchorPoint.RightHandTop;
            case FacetAnchorPoint.LeftHandBottom or FacetAnchorPoint.RightHandBottom:
                return isLeft ? FacetAnchorPoint.LeftHandBottom : FacetAnchorPoint.RightHandBottom;
            case FacetAnchorPoint.LeftForearmTop or FacetAnchorPoint.RightForearmTop:
                return isLeft ? FacetAnchorPoint.LeftForearmTop : FacetAnchorPoint.RightForearmTop;
            case FacetAnchorPoint.LeftForearmBottom or FacetAnchorPoint.RightForearmBottom:
                return isLeft ? FacetAnchorPoint.LeftForearmBottom : FacetAnchorPoint.RightForearmBottom;
            default:
                throw new InvalidOperationException($"Cannot get the side for anchor point: {point}");
        }
    }
}
