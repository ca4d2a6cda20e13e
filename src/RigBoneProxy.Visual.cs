using Elements.Core;

namespace FenrefenEngine
{
    public partial class RigBoneProxy
    {
        /// <summary>
        /// Draws the link from this bone back to its parent bone: pointing at it, stretched to its
        /// distance and widest near the parent. Sphere and link get thinner for links shorter than
        /// half a unit; with no parent there is no link and the sphere keeps its full size.
        /// </summary>
        protected override void OnCommonUpdate()
        {
            base.OnCommonUpdate();
            Slot parent = ParentBone.Target;
            float3 toParent = parent == null ? float3.Zero : Slot.GlobalPointToLocal(parent.GlobalPosition);
            float distance = toParent.Magnitude;
            bool linked = distance > 0f;
            if (_linkVisualActive.IsLinkValid)
            {
                _linkVisualActive.Target.Value = linked;
            }
            if (_selfRadius.IsLinkValid)
            {
                _selfRadius.Target.Value = linked ? MathX.Min(0.05f, distance * 0.1f) : 0.05f;
            }
            if (!linked)
            {
                return;
            }
            if (_linkWidth.IsLinkValid)
            {
                _linkWidth.Target.Value = MathX.Min(0.1f, distance * 0.2f);
            }
            if (_linkVisualPos.IsLinkValid)
            {
                _linkVisualPos.Target.Value = float3.Zero;
            }
            if (_linkVisualRot.IsLinkValid)
            {
                _linkVisualRot.Target.Value = floatQ.LookRotation(toParent / distance);
            }
            if (_linkVisualScale.IsLinkValid)
            {
                _linkVisualScale.Target.Value = new float3(1f, 1f, distance);
            }
        }
    }
}
