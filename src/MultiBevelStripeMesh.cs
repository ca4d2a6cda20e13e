/*
 * Builds one procedural mesh out of a synced list of beveled stripes, each drawn by its own
 * BevelStripe generator writing into the shared MeshX. Before an upload, PrepareAssetUpdateData
 * copies every stripe's synced values into plain fields and collects the stripes into a pooled
 * list. UpdateMeshData then grows or shrinks the generator list to the stripe count and pushes
 * each snapshot into the generator at the same index. It marks geometry as changed if the count
 * moved or any generator reports a change. UpdateMeshData returns the pooled list, so the two
 * calls must run as a pair in that order.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.MultiBevelSoliStripeMesh", null)]
[Category("Assets/Procedural Meshes/Legacy UI")]
public class MultiBevelStripeMesh : ProceduralMesh
{
    /// <summary>
    /// One stripe's placement and shape; its Sync fields hold the live values, and the private
    /// fields below hold the copy taken by PrepareUpload for the mesh update.
    /// </summary>
    public class Stripe : SyncObject
    {
        public Sync<float3> Position_Field;
        public Sync<floatQ> Rotation_Field;
        public Sync<float3> Scale_Field;
        [DefaultValue(1f)]
        public Sync<float> Width_Field;
        [DefaultValue(0.2f)]
        public Sync<float> Height_Field;
        [DefaultValue(0.05f)]
        public Sync<float> Thickness_Field;
        [DefaultValue(45f)]
        public Sync<float> SlantLeft_Field;
        [DefaultValue(45f)]
        public Sync<float> SlantRight_Field;
        public Sync<bool> Relief_Field;
        private float3 _position;
        private floatQ _rotation;
        private float3 _scale;
        private float _width;
        private float _height;
        private float _thickness;
        private float _leftSlantAngle;
        private float _rightSlantAngle;
        private bool _relief;
        public float3 Position
        {
            get { return Position_Field; }
            set { Position_Field.Value = value; }
        }
        public floatQ Rotation
        {
            get { return Rotation_Field; }
            set { Rotation_Field.Value = value; }
        }
        public float3 Scale
        {
            get { return Scale_Field; }
            set { Scale_Field.Value = value; }
        }
        public float Width
        {
            get { return Width_Field.Value; }
            set { Width_Field.Value = value; }
        }
        public float Height
        {
            get { return Height_Field.Value; }
            set { Height_Field.Value = value; }
        }
        public float Thickness
        {
            get { return Thickness_Field.Value; }
            set { Thickness_Field.Value = value; }
        }
        public float SlantLeft
        {
            get { return SlantLeft_Field.Value; }
            set { SlantLeft_Field.Value = value; }
        }
        public float SlantRight
        {
            get { return SlantRight_Field.Value; }
            set { SlantRight_Field.Value = value; }
        }
        public bool Relief
        {
            get
            {
                return Relief_Field.Value;
            }
            set
            {
                Relief_Field.Value = value;
            }
        }
        /// <summary>
        /// Write-only shortcut that sets both slant angles to the same value.
        /// </summary>
        public float Slant
        {
            set
            {
                SlantLeft = SlantRight = value;
            }
        }
        /// <summary>
        /// Width left between the slanted ends and borders: Width minus both LeftOffset and
        /// RightOffset.
        /// </summary>
        public float UsefulWidth => Width - LeftOffset - RightOffset;
        public float UsefulHeight => Height - BorderThickness * 2f;
        /// <summary>
        /// Without relief the border is half the thickness, with relief the full thickness; e.g.
        /// Thickness 0.05 gives 0.025 or 0.05, so UsefulHeight with the default Height 0.2 is 0.15
        /// or 0.1.
        /// </summary>
        public float BorderThickness
        {
            get
            {
                if (!Relief)
                {
                    return Thickness / 2f;
                }
                return Thickness;
            }
        }
        public float LeftSlantOffset => BevelStripe.CalculateSlantOffset(SlantLeft, Height);
        public float RightSlantOffset => BevelStripe.CalculateSlantOffset(SlantRight, Height);
        /// <summary>
        /// Horizontal space each end takes: the slant offset derived from the angle and Height,
        /// plus the border.
        /// </summary>
        public float LeftOffset => LeftSlantOffset + BorderThickness;
        public float RightOffset => RightSlantOffset + BorderThickness;
        /// <summary>
        /// Gives new stripes identity rotation and unit scale so they are not collapsed to zero
        /// size; Position keeps its default.
        /// </summary>
        protected override void OnAwake()
        {
            Rotation_Field.Value = floatQ.Identity;
            Scale_Field.Value = float3.One;
        }
        /// <summary>
        /// Snapshots every synced value into the private fields; Update reads only these copies, so
        /// this must run first.
        /// </summary>
        internal void PrepareUpload()
        {
            _position = Position;
            _rotation = Rotation;
            _scale = Scale;
            _width = Width;
            _height = Height;
            _thickness = Thickness;
            _leftSlantAngle = SlantLeft;
            _rightSlantAngle = SlantRight;
            _relief = Relief;
        }
        /// <summary>
        /// Copies the snapshot onto the generator, lets it rebuild, and ORs its change flag into
        /// changedGeometry so one changed stripe marks the whole mesh.
        /// </summary>
        internal void Update(BevelStripe gen, ref bool changedGeometry)
        {
            gen.Position = _position;
            gen.Rotation = _rotation;
            gen.Scale = _scale;
            gen.Width = _width;
            gen.Height = _height;
            gen.Thickness = _thickness;
            gen.LeftSlantAngle = _leftSlantAngle;
            gen.RightSlantAngle = _rightSlantAngle;
            gen.Relief = _relief;
            gen.Update(out var changed);
            changedGeometry |= changed;
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Position_Field = new Sync<float3>();
            Rotation_Field = new Sync<floatQ>();
            Scale_Field = new Sync<float3>();
            Width_Field = new Sync<float>();
            Height_Field = new Sync<float>();
            Thickness_Field = new Sync<float>();
            SlantLeft_Field = new Sync<float>();
            SlantRight_Field = new Sync<float>();
            Relief_Field = new Sync<bool>();
        }

        /// <summary>
        /// Maps indices 0 to 8 to the nine Sync fields in declaration order; any other index
        /// throws.
        /// </summary>
        public override ISyncMember GetSyncMember(int index)
        {
            return index switch
            {
                0 => Position_Field, 
                1 => Rotation_Field, 
                2 => Scale_Field, 
                3 => Width_Field, 
                4 => Height_Field, 
                5 => Thickness_Field, 
                6 => SlantLeft_Field, 
                7 => SlantRight_Field, 
                8 => Relief_Field, 
                _ => throw new ArgumentOutOfRangeException(), 
            };
        }

        public static MultiBevelStripeMesh.Stripe __New()
        {
            return new MultiBevelStripeMesh.Stripe();
        }
    }

    public SyncList<MultiBevelStripeMesh.Stripe> Stripes;

    /// <summary>
    /// One generator per stripe, matched by list index and kept between updates.
    /// </summary>
    private List<BevelStripe> _generators = new List<BevelStripe>();
    /// <summary>
    /// Pooled list borrowed in PrepareAssetUpdateData and returned in UpdateMeshData; it is only
    /// valid between those two calls.
    /// </summary>
    private List<MultiBevelStripeMesh.Stripe> _stripes;

    protected override void PrepareAssetUpdateData()
    {
        _stripes = Pool.BorrowList<MultiBevelStripeMesh.Stripe>();
        foreach (MultiBevelStripeMesh.Stripe stripe in Stripes)
        {
            stripe.PrepareUpload();
            _stripes.Add(stripe);
        }
    }

    /// <summary>
    /// Forgets all generators, so the next UpdateMeshData creates fresh ones for every stripe and
    /// reports a geometry change if any stripes exist.
    /// </summary>
    protected override void ClearMeshData()
    {
        _generators.Clear();
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        // A change in stripe count is itself a geometry change, even if no stripe's values moved.
        bool geometryChanged = _generators.Count != _stripes.Count;
        while (_generators.Count < _stripes.Count)
        {
            _generators.Add(new BevelStripe(meshx));
        }
        // Surplus generators are taken off the end and have Remove called; the loop ends once the
        // counts match.
        while (_generators.Count > _stripes.Count)
        {
            _generators.TakeLast().Remove();
        }
        for (int i = 0; i < _generators.Count; i++)
        {
            _stripes[i].Update(_generators[i], ref geometryChanged);
        }
        // Flags geometry for upload only when something changed; otherwise the hint is set false.
        uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
        // Hands the borrowed list back to the pool, after which _stripes must not be used until
        // the next PrepareAssetUpdateData.
        Pool.Return(ref _stripes);
    }

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Stripes = new SyncList<MultiBevelStripeMesh.Stripe>();
    }

    /// <summary>
    /// Indices 0 to 6 are the base procedural-mesh members and 7 is Stripes; any other index
    /// throws.
    /// </summary>
    public override ISyncMember GetSyncMember(int index)
    {
        return index switch
        {
            0 => persistent, 
            1 => updateOrder, 
            2 => EnabledField, 
            3 => HighPriorityIntegration, 
            4 => OverrideBoundingBox, 
            5 => OverridenBoundingBox, 
            6 => Profile, 
            7 => Stripes, 
            _ => throw new ArgumentOutOfRangeException(), 
        };
    }

    public static MultiBevelStripeMesh __New()
    {
        return new MultiBevelStripeMesh();
    }
}
