using Elements.Core;

namespace FenrefenEngine;

public abstract partial class Tool
{
    /// <summary>
    /// Gives the tool a simple body: a cone of the radius and height pointing forward from offset
    /// along the tool's forward axis, with a material of the given type, and a tip slot at the
    /// cone's point (made the tool's tip reference when it has none).
    /// </summary>
    protected (Slot visual, Slot tip, ConeMesh cone, M material) ConstructDebugVisual<M>(float offset = 0f, float radius = 0.01f, float height = 0.04f) where M : MaterialProvider, new()
    {
        Slot visual = Slot.AddSlot("Visual");
        visual.LocalPosition = float3.Forward * offset;
        visual.LocalRotation = floatQ.AxisAngle(float3.Right, 90f);
        AttachedModel<ConeMesh, M> model = visual.AttachMesh<ConeMesh, M>(collider: true);
        model.mesh.RadiusBase.Value = radius;
        model.mesh.RadiusTop.Value = 0f;
        model.mesh.Height.Value = height;
        Slot tip = Slot.AddSlot("Tip");
        tip.GlobalPosition = model.mesh.TopPoint;
        if (TipReference.Target == null)
        {
            TipReference.Target = tip;
        }
        return (visual, tip, model.mesh, model.material);
    }
}
