/*
 * Marks a point that snapping snaps to. It draws as a small purple icosphere with a matching
 * collider, and Snap gives back this slot's own global position and rotation whatever point was
 * queried.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

[Category("Hidden")]
public class PointAnchor : Component, IPointSnappable
{
    public static colorX NORMAL_COLOR => colorX.Purple;
    public const float RADIUS = 0.0075f;

    public readonly SyncRef<Slot> OwnerRoot;
    public readonly SyncRef<Slot> SnapParent;

    Slot IPointSnappable.SnapParent => SnapParent.Target;
    public Slot SnappableOwnerRoot => OwnerRoot.Target ?? Slot;

    public void SetMaterial(IAssetProvider<Material> material)
    {
        Slot.GetComponent<MeshRenderer>().Material.Target = material;
    }

    public void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation)
    {
        // The queried point is ignored, so every snap lands exactly on the anchor.
        snappedPoint = Slot.GlobalPosition;
        snappedOrientation = Slot.GlobalRotation;
    }

    protected override void OnAttach()
    {
        // The material and mesh are fetched by fixed keys, so anchors in one world share them.
        var mat = SharedComponents.GetSharedComponentOrCreate<OverlayFresnelMaterial>(World, "PointAnchor_Material", mat =>
        {
            GizmoHelper.SetupMaterial(mat, NORMAL_COLOR);
        });

        var icosphere = SharedComponents.GetSharedComponentOrCreate<IcoSphereMesh>(World, "PointAnchor_Icosphere", ico =>
        {
            ico.Radius.Value = RADIUS;
            ico.Subdivisions.Value = 1;
        });

        MeshRenderer r = Slot.AttachComponent<MeshRenderer>();
        r.Mesh.Target = icosphere;
        r.Material.Target = mat;

        Slot.AttachComponent<SphereCollider>().Radius.Value = RADIUS;
    }

}
