/*
 * Component interface whose method may change a canvas transform in place and returns a slot.
 */
using Elements.Core;

namespace FenrefenEngine.UIX
{
    public interface ICanvasPointProjector : IComponent
    {
        Slot ProjectTransform(Canvas canvas, ref float3 position, ref floatQ rotation, ref float3 scale);
    }
}
