/*
 * Lets a user resize, and optionally move, a box stored in two float3 fields by dragging handles
 * at its 8 vertices, 12 edge points and 6 face points. On every update, OnCommonUpdate writes the
 * handle positions from the current box into the driven fields. When a drag sets a handle's field,
 * its hook finds which handle moved, takes the opposite handle as the anchor, and calls SetCube to
 * rewrite the size and center. Box math runs in BoxSizeSpace, with the center converted from
 * BoxCenterSpace, while handles live in this slot's local space.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("Hidden")]
public partial class BoxGizmo : Component, IDeveloperInterface
{
    public readonly SyncRef<Slot> TargetSlot;

    public readonly RootSpace BoxCenterSpace;
    public readonly RootSpace BoxSizeSpace;

    public readonly RelayRef<IField<float3>> BoxSize;
    public readonly RelayRef<IField<float3>> BoxCenter;
    public readonly Sync<bool> LockOffset;

    protected readonly SyncList<FieldDrive<float3>> _vertices;
    protected readonly SyncList<FieldDrive<float3>> _edges;
    protected readonly SyncList<FieldDrive<float3>> _faces;

    protected readonly SyncList<FieldDrive<float>> _sphereColliderRadii;

    protected readonly SyncRef<OverlayFresnelMaterial> _material;
    protected readonly SyncRef<IcoSphereMesh> _handleSphere;
    protected readonly SyncRef<Slot> _visualRoot;
    protected readonly FieldDrive<float3> _visualPosition;
    protected readonly FieldDrive<floatQ> _visualRotation;
    protected readonly FieldDrive<float3> _visualScale;
    protected readonly DriveRef<TubeBoxMesh> _tubeBox;

    private BatchAction _lastUndoBatch;
    private double _lastChangeTime;

    public static float MIN_RADIUS => 0.00075f;
    public static float MAX_RADIUS => 0.009000001f;

    /// <summary>
    /// Size-only mode holds when LockOffset is set or no center field is linked; SetCube then never
    /// writes the center.
    /// </summary>
    public bool SizeOnly => LockOffset.Value || BoxCenter.Target is null;

    public float PointRadius
    {
        get
        {
            float3 size = TargetBoxSize;
            // For a smallest side of 0.01 this gives 0.002; a smallest side of 1 gives 0.2, which
            // is clamped to 0.009; a zero size is raised to 0.00075.
            return MathX.Clamp(size.MinComponent() * 0.2f, MIN_RADIUS, MAX_RADIUS);
        }
    }

    public float3 TargetBoxSize => BoxSize.Target?.Value ?? float3.Zero;

    public float3 TargetBoxCenter => BoxCenter.Target?.Value ?? float3.Zero;

    // - box center described in box space
    // - box size described in box space
    public float3 BoxSpaceCenter => BoxCenterSpace.Space.LocalPointToSpace(TargetBoxCenter, BoxSizeSpace.Space);

    // Box described in box space
    public BoundingBox TargetBox
    {
        get
        {
            // Missing targets count as zero, so the box collapses to a point.
            float3 center = BoxSpaceCenter;
            float3 size = BoxSize.Target?.Value ?? float3.Zero;
            return BoundingBox.CenterSize(ref center, ref size);
        }
    }

    // Box center described in world space
    public float3 GlobalBoxCenter => BoxCenterSpace.Space.LocalPointToGlobal(TargetBoxCenter);

    // Box center described in local space
    public float3 LocalBoxCenter => Slot.GlobalPointToLocal(GlobalBoxCenter);

    public void SetColor(colorX color)
    {
        GizmoHelper.SetupMaterial(_material.Target, color);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // Each drive added to a list gets a set hook that reports to the Moved method for that
        // list, so the list a field sits in decides how a drag reshapes the box.
        _vertices.ElementsAdded += _vertices_ElementsAdded;
        _edges.ElementsAdded += _edges_ElementsAdded;
        _faces.ElementsAdded += _faces_ElementsAdded;
    }

    private void _faces_ElementsAdded(SyncElementList<FieldDrive<float3>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            list[startIndex + i].SetupValueSetHook(FaceMoved);
        }
    }

    private void _edges_ElementsAdded(SyncElementList<FieldDrive<float3>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            list[startIndex + i].SetupValueSetHook(EdgeMoved);
        }
    }

    private void _vertices_ElementsAdded(SyncElementList<FieldDrive<float3>> list, int startIndex, int count)
    {
        for (int i = 0; i < count; i++)
        {
            list[startIndex + i].SetupValueSetHook(VertexMoved);
        }
    }

    private void SetupCustomVisual(Slot root)
    {
        // The shared handle mesh and material are attached, and the collider's radius field is
        // listed so OnCommonUpdate keeps it at PointRadius.
        root.AttachMesh(_handleSphere.Target, _material.Target);

        SphereCollider sc = root.AttachComponent<SphereCollider>();
        // sc.Radius is equal to this.PointRadius
        _sphereColliderRadii.Add().Target = sc.Radius;
    }

    private void VertexMoved(IField<float3> field, float3 position)
    {
        // The opposite corner of the current box stays fixed, and the all-true mask lets all three
        // axes change.
        int index = _vertices.FindIndex(f => f.Target == field);
        float3 vertex = position;
        var targetBox = TargetBox;
        float3 anchor = targetBox.GetVertexPoint(BoundingBox.GetOppositeVertexIndex(index));
        SetCube(vertex, anchor, bool3.True);
    }

    private void EdgeMoved(IField<float3> field, float3 position)
    {
        int index = _edges.FindIndex(f => f.Target == field);
        float3 edge = position;
        // The mask from GetEdgeMask limits which axes this edge may change; the rest keep their
        // extent.
        bool3 mask = BoundingBox.GetEdgeMask(index);
        var targetBox = TargetBox;
        float3 anchor = targetBox.GetEdgePoint(BoundingBox.GetOppositeEdgeIndex(index));
        SetCube(edge, anchor, mask);
    }

    private void FaceMoved(IField<float3> field, float3 position)
    {
        int index = _faces.FindIndex(f => f.Target == field);
        float3 face = position;
        // Only the axes in the face's mask are rewritten, with the opposite face as the fixed
        // side.
        bool3 mask = BoundingBox.GetFaceMask(index);
        var targetBox = TargetBox;
        float3 anchor = targetBox.GetFacePoint(BoundingBox.GetOppositeFaceIndex(index));
        SetCube(face, anchor, mask);
    }

    /// <summary>
    /// Reshapes the box so that the dragged handle (in this slot's local space) and the anchor (in
    /// box space) bound it along the masked axes; the other axes keep their extent. With SizeOnly
    /// the center stays and the box grows symmetrically around it. Drags closer than half a second
    /// apart are one undo step.
    /// </summary>
    private void SetCube(float3 localPoint, float3 anchor, bool3 mask)
    {
        // The handle is moved into BoxSizeSpace so it compares directly with the anchor and the
        // old center.
        float3 point = LocalPointToCube(localPoint);
        BoundingBox box = TargetBox;
        float3 oldCenter = box.Center;
        float3 oldSize = box.Size;
        float[] center = { oldCenter.x, oldCenter.y, oldCenter.z };
        float[] size = { oldSize.x, oldSize.y, oldSize.z };
        for (int i = 0; i < 3; i++)
        {
            if (!mask[i])
            {
                continue;
            }
            if (SizeOnly)
            {
                // With the center at x=0 and the handle at x=0.3, the size becomes 0.6, so the box
                // grows on both sides.
                size[i] = 2f * MathX.Abs(point[i] - oldCenter[i]);
            }
            else
            {
                // With the handle at 0.3 and the anchor at -0.1, the size is 0.4 and the center is
                // 0.1.
                size[i] = MathX.Abs(point[i] - anchor[i]);
                center[i] = (point[i] + anchor[i]) * 0.5f;
            }
        }
        // A drag's first move records the values before it; undoing restores them.
        if (_lastUndoBatch == null || _lastUndoBatch.IsRemoved || Time.WorldTime - _lastChangeTime > 0.5)
        {
            _lastUndoBatch = World.BeginUndoBatch("Resize");
            BoxSize.Target.CreateUndoPoint(forceNew: true);
            if (!SizeOnly)
            {
                // The center gets an undo point only when it will be written below.
                BoxCenter.Target.CreateUndoPoint(forceNew: true);
            }
            World.EndUndoBatch();
        }
        // The time is updated on every call, so moves less than half a second apart keep adding to
        // one batch.
        _lastChangeTime = Time.WorldTime;
        BoxSize.Target.Value = new float3(size[0], size[1], size[2]);
        if (!SizeOnly)
        {
            float3 newCenter = new float3(center[0], center[1], center[2]);
            // The new center is in BoxSizeSpace and goes back into BoxCenterSpace, the space the
            // center field is stored in.
            BoxCenter.Target.Value = BoxSizeSpace.Space.LocalPointToSpace(newCenter, BoxCenterSpace.Space);
        }
    }

    protected override void OnCommonUpdate()
    {
        SetPointPositions();

        float pointRadius = PointRadius;
        _handleSphere.Target.Radius.Value = pointRadius;
        // Collider radii follow the same value, so each handle's hit area matches its drawn
        // sphere.
        foreach (var cr in _sphereColliderRadii)
        {
            cr.Target.Value = pointRadius;
        }

        var box = TargetBox; // TargetBox is already in space of box size space
        float3 boomScale = BoxSizeSpace.Space.GlobalScale;
        _visualRoot.Target.GlobalPosition = BoxSizeSpace.Space.LocalPointToGlobal(box.Center);
        _visualRoot.Target.GlobalRotation = BoxSizeSpace.Space.GlobalRotation;
        _visualRoot.Target.GlobalScale = boomScale;
        _tubeBox.Target.Size.Value = box.Size;
        // The visual root carries BoxSizeSpace's scale, so the radius is divided by the average
        // scale. At scale 2, a local radius of pointRadius*0.25 draws at about half the point
        // radius.
        _tubeBox.Target.TubeRadius.Value = pointRadius * (0.5f / boomScale.AvgComponent());
    }

    private void SetPointPositions()
    {
        var box = TargetBox; // TargetBox is already in space of box size space
        // These loops cover the box's 8 vertices, 12 edges and 6 faces, and assume each list holds
        // at least that many drives.
        for (int i = 0; i < 8; i++)
        {
            float3 pointLocal = CubePointToLocal(box.GetVertexPoint(i));
            _vertices[i].Target.Value = pointLocal;
        }
        for (int i = 0; i < 12; i++)
        {
            float3 pointLocal = CubePointToLocal(box.GetEdgePoint(i));
            _edges[i].Target.Value = pointLocal;
        }
        for (int i = 0; i < 6; i++)
        {
            float3 pointLocal = CubePointToLocal(box.GetFacePoint(i));
            _faces[i].Target.Value = pointLocal;
        }
    }

    private float3 CubePointToLocal(float3 p)
    {
        // This method and LocalPointToCube are inverse conversions between BoxSizeSpace and this
        // slot's local space.
        return Slot.SpacePointToLocal(p, BoxSizeSpace.Space);
    }

    private float3 LocalPointToCube(float3 p)
    {
        return BoxSizeSpace.Space.SpacePointToLocal(p, Slot);
    }
}
