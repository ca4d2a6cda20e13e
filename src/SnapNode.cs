/*
 * Attaches a sphere collider when the component is attached and drives that collider's radius from
 * SnapRadius on every change.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public class SnapNode : Component
{
    public readonly Sync<float> SnapRadius;
    protected readonly FieldDrive<float> _colliderRadius;

    protected override void OnAttach()
    {
        // Each attach adds a new SphereCollider, and the drive points at the collider added most
        // recently.
        SphereCollider sphereCollider = Slot.AttachComponent<SphereCollider>();
        _colliderRadius.Target = sphereCollider.Radius;
    }

    protected override void OnChanges()
    {
        _colliderRadius.Target.Value = SnapRadius;
    }
}
