/*
 * Builds an arrow mesh pointing along Vector, or a sphere in its place when Vector is zero and
 * SphereOnZero is set. PrepareAssetUpdateData copies every synced value into private snapshot
 * fields, and UpdateMeshData then builds from those snapshots only, so the two must run in that
 * order. One Arrow or IcoSphere generator is kept between updates, and the geometry upload hint is
 * raised only when the mesh topology changes. ClearMeshData drops both generators so the next
 * update builds afresh.
 */
using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class ArrowMesh : ProceduralMesh
{
    public readonly Sync<float3> Vector;

    public readonly Sync<int> Sides;

    public readonly Sync<float> BodyRadius;

    public readonly Sync<float> HeadRadius;

    public readonly Sync<float> HeadLength;

    public readonly Sync<float> MinimalBodyLength;

    public readonly Sync<bool> SphereOnZero;

    public readonly Sync<float2> BodyUVScale;

    public readonly Sync<float2> BodyUVOffset;

    public readonly Sync<float2> HeadUVScale;

    public readonly Sync<float2> HeadUVOffset;

    public readonly Sync<colorX> BaseColor;

    public readonly Sync<colorX> TopColor;

    public readonly Sync<colorX> HeadColor;

    public const float DEFAULT_RADIUS = 0.0025f;

    public const float DEFAULT_HEADRADIUS = 0.0075f;

    public const float DEFAULT_HEADLENGTH = 0.022499999f;

    private Arrow arrow;

    private IcoSphere sphere;

    private float3 _vector;

    private int _sides;

    private float _bodyRadius;

    private float _headRadius;

    private float _headLength;

    private float _minimalBodyLength;

    private float2 _bodyUVscale;

    private float2 _bodyUVoffset;

    private float2 _headUVscale;

    private float2 _headUVoffset;

    private colorX _baseColor;

    private colorX _topColor;

    private colorX _headColor;

    private bool _sphereOnZero;

    public void AdjustBodyRadius(float bodyRadius)
    {
        // All three ratios are taken before BodyRadius is overwritten, so head and minimal body
        // keep their proportions. With the defaults, the head radius ratio is 0.0075 / 0.0025 = 3;
        // setting 0.005 gives a head radius of 0.015 and a head length of about 0.045.
        float headRadiusRatio = HeadRadius / BodyRadius;
        float headLengthRatio = HeadLength / BodyRadius;
        float bodyLengthRatio = MinimalBodyLength / BodyRadius;
        BodyRadius.Value = bodyRadius;
        HeadRadius.Value = bodyRadius * headRadiusRatio;
        HeadLength.Value = bodyRadius * headLengthRatio;
        MinimalBodyLength.Value = bodyRadius * bodyLengthRatio;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        Sides.Value = 8;
        Vector.Value = float3.Up;
        BodyRadius.Value = DEFAULT_RADIUS;
        HeadRadius.Value = DEFAULT_HEADRADIUS;
        HeadLength.Value = DEFAULT_HEADLENGTH;
        // The minimal body length starts equal to the head length.
        MinimalBodyLength.Value = DEFAULT_HEADLENGTH;
        SphereOnZero.Value = true;
        HeadUVScale.Value = float2.One;
        BodyUVScale.Value = float2.One;
        BaseColor.Value = colorX.White;
        TopColor.Value = colorX.White;
        HeadColor.Value = colorX.White;
    }

    protected override void PrepareAssetUpdateData()
    {
        _vector = Vector.Value;
        // Fewer than three sides cannot close a ring, so 0, 1 or 2 become 3.
        _sides = Math.Max(3, Sides.Value);
        _bodyRadius = BodyRadius;
        _headRadius = HeadRadius;
        _headLength = HeadLength;
        _minimalBodyLength = MinimalBodyLength;
        _bodyUVscale = BodyUVScale;
        _bodyUVoffset = BodyUVOffset;
        _headUVscale = HeadUVScale;
        _headUVoffset = HeadUVOffset;
        _baseColor = BaseColor;
        _topColor = TopColor;
        _headColor = HeadColor;
        _sphereOnZero = SphereOnZero;
    }

    /// <summary>
    /// A zero vector gives a sphere of the head radius instead of the arrow when SphereOnZero is
    /// set; swapping between the two changes the geometry.
    /// </summary>
    protected override void UpdateMeshData(MeshX meshx)
    {
        bool geometry = false;
        if (_sphereOnZero && _vector == float3.Zero)
        {
            // The geometry flag is raised only when switching away from the arrow or creating the
            // sphere for the first time. A radius change alone leaves the same vertex layout, so
            // it does not raise the flag.
            geometry = arrow != null || sphere == null;
            arrow?.Remove();
            arrow = null;
            sphere ??= new IcoSphere(meshx, 1, false);
            sphere.Radius = _headRadius;
            sphere.Update();
        }
        else
        {
            // The flag is raised on a switch from the sphere, on first creation, or on a change in
            // side count, because these change the vertex and index layout. All other arrow
            // parameters only move or recolor existing vertices.
            geometry = sphere != null || arrow == null || arrow.Sides != _sides;
            sphere?.Remove();
            sphere = null;
            arrow ??= new Arrow(meshx);
            arrow.Vector = _vector;
            arrow.Sides = _sides;
            arrow.BodyRadius = _bodyRadius;
            arrow.HeadRadius = _headRadius;
            arrow.HeadLength = _headLength;
            arrow.MinimalBodyLength = _minimalBodyLength;
            arrow.BodyUVScale = _bodyUVscale;
            arrow.BodyUVOffset = _bodyUVoffset;
            arrow.HeadUVScale = _headUVscale;
            arrow.HeadUVOffset = _headUVoffset;
            arrow.BaseColor = _baseColor;
            arrow.TopColor = _topColor;
            arrow.HeadColor = _headColor;
            arrow.Update();
        }
        // This must be written on every update so that a stale true from an earlier update is not
        // reused.
        uploadHint[MeshUploadHint.Flag.Geometry] = geometry;
    }

    protected override void ClearMeshData()
    {
        // References are dropped without calling Remove, so the next UpdateMeshData creates a new
        // generator and flags geometry.
        arrow = null;
        sphere = null;
    }
}
