/*
 * Spawns a primitive shape at the tool tip on primary press. The shape is a new slot in local user
 * space with an undo point, a copy of the tool's material, a mesh of the active shape and a
 * matching collider. Primary release makes the shape grabbable and scalable and clears the tool's
 * references to it. Secondary press cycles through the shapes, showing only the matching preview
 * slot from the shapes list.
 */
using Elements.Core;
using FenrefenEngine.Undo;
using Renderite.Shared;
using System;
using System.Linq;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
[OldTypeName("FenrefenEngine.ShapeTip", null)]
public class ShapeTool : Tool
{
    public enum Shape
    {
        Cube,
        Sphere,
        Cylinder,
        Cone,
        Quad,
        FlatSphere
    }

    // Currently selected shape; the ActiveShape setter also refreshes the preview visuals.
    protected readonly Sync<Shape> activeShape;

    // Preview slots indexed by Shape ordinal, so the list needs one entry per enum value, in
    // declaration order.
    protected readonly SyncList<SyncRef<Slot>> shapes;

    // Source material that is duplicated onto every spawned shape.
    protected readonly AssetRef<Material> Material;

    // Shape being created by the current press; cleared on release.
    private Slot shape;

    private BoxMesh cubeMesh;

    private CylinderMesh cylinderMesh;

    private ConeMesh coneMesh;

    private SphereMesh sphereMesh;

    private IcoSphereMesh icoSphere;

    private QuadMesh quadMesh;

    private float3 origin;

    public Shape ActiveShape
    {
        get
        {
            return activeShape.Value;
        }
        set
        {
            activeShape.Value = value;
            SetActiveVisual();
        }
    }

    public override string PrimaryDescription => this.GetLocalized("Tutorial.Tooltip.ShapePrimary");

    public override string SecondaryDescription => this.GetLocalized("Tutorial.Tooltip.ShapeSecondary");

    public override bool UsesLaser => false;

    public override bool CanUseWhenHolding => true;

    protected override void OnStart()
    {
        base.OnStart();
        EnsureMaterial();
    }

    private void EnsureMaterial()
    {
        if (Material.Target == null)
        {
            // When no material is set, a PBS_Metallic is reused or attached on the Visual child,
            // which is created if missing.
            Slot slot = Slot.FindChild("Visual");
            if (slot == null)
            {
                slot = Slot.AddSlot("Visual");
            }

            Material.Target = slot.GetComponentOrAttach<PBS_Metallic>();
        }
    }

    private void SetActiveVisual()
    {
        foreach (Shape item in from Shape x in Enum.GetValues(typeof(Shape))
                               select x)
        {
            // Only the slot whose index equals the active shape stays active; for example, Cone
            // (3) shows shapes[3] and hides the other five.
            shapes.GetElement((int)item).Target.ActiveSelf = item == (Shape)activeShape;
        }
    }

    public override void OnPrimaryPress()
    {
        EnsureMaterial();
        shape = LocalUserSpace.AddSlot(activeShape.Value.ToString());
        // The undo point is recorded as soon as the slot exists, before any components are added.
        shape.CreateSpawnUndoPoint();
        shape.GlobalPosition = Tip;
        origin = Tip;
        // Each shape gets its own copy of the material, so later edits to one do not change the
        // others or the tool's source.
        IAssetProvider<Material> material = shape.DuplicateComponent(Material.Target as Component) as IAssetProvider<Material>;
        switch (activeShape.Value)
        {
            case Shape.Cube:
                cubeMesh = SlotMeshes.AttachMesh<BoxMesh>(shape, material);
                cubeMesh.ScaleUVWithSize.Value = true;
                // Colliders are driven from the mesh dimensions, so resizing the mesh resizes the
                // collider with it.
                shape.AttachComponent<BoxCollider>().Size.DriveFrom(cubeMesh.Size);
                break;
            case Shape.Cylinder:
                cylinderMesh = SlotMeshes.AttachMesh<CylinderMesh>(shape, material);
                CylinderCollider cylinderCollider = shape.AttachComponent<CylinderCollider>();
                cylinderCollider.Radius.DriveFrom(cylinderMesh.Radius);
                cylinderCollider.Height.DriveFrom(cylinderMesh.Height);
                break;
            case Shape.Cone:
                coneMesh = SlotMeshes.AttachMesh<ConeMesh>(shape, material);
                ConeCollider coneCollider = shape.AttachComponent<ConeCollider>();
                coneCollider.Radius.DriveFrom(coneMesh.RadiusBase);
                coneCollider.Height.DriveFrom(coneMesh.Height);
                break;
            case Shape.Sphere:
                sphereMesh = SlotMeshes.AttachMesh<SphereMesh>(shape, material);
                shape.AttachComponent<SphereCollider>().Radius.DriveFrom(sphereMesh.Radius);
                break;
            case Shape.Quad:
                // The quad faces the tip direction flattened onto the user's horizontal plane. The
                // direction is converted into user-root space, its vertical part is dropped, and
                // it is normalised and converted back; for example, a local (0, 0.6, 0.8) becomes
                // (0, 0, 1).
                shape.Forward = LocalUserRoot.Slot.LocalDirectionToGlobal(LocalUserRoot.Slot.GlobalDirectionToLocal(TipForward).x_z.Normalized);
                quadMesh = SlotMeshes.AttachMesh<QuadMesh>(shape, material);
                // Quad and flat sphere have no primitive collider, so a mesh collider uses the
                // generated mesh.
                shape.AttachComponent<MeshCollider>().Mesh.Target = quadMesh;
                break;
            case Shape.FlatSphere:
                icoSphere = SlotMeshes.AttachMesh<IcoSphereMesh>(shape, material);
                icoSphere.FlatShading.Value = true;
                shape.AttachComponent<MeshCollider>().Mesh.Target = icoSphere;
                break;
        }
    }

    public override void OnPrimaryRelease()
    {
        if (shape != null)
        {
            // Scalable grabbing is added only at release, once the shape is finished.
            shape.AttachComponent<Grabbable>().Scalable.Value = true;
        }

        // Clearing the references ends the tool's link to this shape, so the next press starts
        // fresh.
        shape = null;
        cubeMesh = null;
        cylinderMesh = null;
        coneMesh = null;
        sphereMesh = null;
        icoSphere = null;
        quadMesh = null;
    }

    public override void OnSecondaryPress()
    {
        // Wraps around: FlatSphere (5) + 1 = 6, and 6 % 6 = 0 selects Cube; going through the
        // setter also updates the visuals.
        ActiveShape = (Shape)(((int)ActiveShape + 1) % Enum.GetValues(typeof(Shape)).Length);
    }

    public static ShapeTool __New()
    {
        return new ShapeTool();
    }
}
