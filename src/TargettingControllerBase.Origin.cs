using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    public abstract partial class TargettingControllerBase
    {
        /// <summary>
        /// Where the primary hand's laser starts in screen mode: from the view, straight ahead while
        /// the cursor is locked, else through the mouse cursor (window pixels from the bottom left,
        /// at the desktop field of view), moved OriginRayOffset along the ray. The other hand has
        /// none.
        /// </summary>
        public virtual InteractionOrigin? GetInteractionOrigin(Chirality side)
        {
            if (side != InputInterface.PrimaryHand)
            {
                return null;
            }
            float3 local = float3.Forward;
            Mouse mouse = InputInterface.Mouse;
            if (!InputInterface.IsCursorLocked && mouse != null)
            {
                int2 resolution = InputInterface.WindowResolution;
                float2 normalized = mouse.WindowPosition.Value / new float2(MathX.Max(1, resolution.x), MathX.Max(1, resolution.y)) * 2f - float2.One;
                float tan = MathX.Tan(MathX.Deg2Rad * World.GetFOV() * 0.5f);
                local = new float3(normalized.x * tan * World.GetAspect(), normalized.y * tan, 1f).Normalized;
            }
            float3 direction = ViewRotation * local;
            float3 origin = ViewPosition + direction * OriginRayOffset;
            return new InteractionOrigin(in origin, in direction);
        }
    }
}
