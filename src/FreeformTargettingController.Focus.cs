using Elements.Core;

namespace FenrefenEngine
{
    public partial class FreeformTargettingController
    {
        /// <summary>
        /// Makes the slot the camera's focus; null lets the focus go.
        /// </summary>
        public void Focus(Slot target)
        {
            this.FocusTarget.Target = target;
        }

        /// <summary>
        /// The head looks where the view does (or along the given direction, in the view's space),
        /// and forward is that direction laid flat.
        /// </summary>
        private void ComputeHeadDirection(float3? direction)
        {
            float3 head = this.ViewRotation * (direction ?? float3.Forward);
            this.HeadDirection = head.Normalized;
            float3 flat = new float3(head.x, 0f, head.z);
            if (flat.SqrMagnitude > 1E-06f)
            {
                this.ForwardDirection = flat.Normalized;
            }
        }
    }
}
