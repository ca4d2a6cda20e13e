/*
 * Draws a green box gizmo that follows a box collider's offset and size. OnAttach creates the
 * BoxGizmo on this slot. Setup binds the gizmo's center and size to the collider's Offset and
 * Size, and OnChanges copies the collider slot's global pose onto this slot. Setup reads
 * _cubeGizmo, so OnAttach must run first.
 */
using Elements.Core;
using Elements.Assets;

namespace FenrefenEngine;

[GizmoForComponent(typeof(BoxCollider))]
[Category(new string[] { "Utility/Gizmos" })]
public class BoxColliderGizmo : Component, IComponentGizmo, IGizmo
{
    protected readonly RelayRef<BoxCollider> _target;

    protected readonly SyncRef<BoxGizmo> _cubeGizmo;

    public bool IsActive
    {
        get
        {
            return true;
        }
        set
        {
            // Turning the gizmo off destroys its whole slot, so the getter can only ever report
            // true.
            if (!value)
                Slot.Destroy();
        }
    }

    public void Setup(Worker targetWorker)
    {
        var collider = (BoxCollider)targetWorker;
        _target.Target = collider;

        var cube = _cubeGizmo.Target;

        cube.BoxCenter.Target = collider.Offset;
        cube.BoxSize.Target = collider.Size;
        // Offset and Size are in the collider slot's local space, so the box stays in place when
        // that slot moves or scales.
        cube.BoxCenterSpace.UseLocalSpaceOf(collider.Slot);
        cube.BoxSizeSpace.UseLocalSpaceOf(collider.Slot);
    }

    protected override void OnAttach()
    {
        base.OnAttach();

        var cube = Slot.AttachComponent<BoxGizmo>();
        _cubeGizmo.Target = cube;
        cube.SetColor(colorX.Green);
    }

    protected override void OnChanges()
    {
        if (_target.Target == null)
            return;

        var collider = _target.Target;
        Slot.GlobalPosition = collider.Slot.GlobalPosition;
        Slot.GlobalRotation = collider.Slot.GlobalRotation;
    }
}
