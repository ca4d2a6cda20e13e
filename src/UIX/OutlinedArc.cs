/*
 * Draws a ring segment with a fill and an outline, using a circle-segment UI material by default.
 * Angles are set in degrees and converted to radians in PrepareCompute, which also snapshots every
 * synced setting into private fields. The Read* properties expose the values as prepared, while
 * the Compute* properties can be overwritten during compute without touching the synced fields. As
 * a layout element it states no size preferences, and any width or height change reports min and
 * preferred height as changed.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category("UIX/Graphics")]
public partial class OutlinedArc : Graphic, ILayoutElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public readonly Sync<float> Arc;

    public readonly Sync<float> Offset;

    public readonly Sync<float> OuterRadiusRatio;

    public readonly Sync<float> InnerRadiusRatio;

    public readonly Sync<float> RoundedCornerRadius;

    public readonly Sync<colorX> FillColor;

    public readonly Sync<colorX> OutlineColor;

    public readonly Sync<float> OutlineThickness;

    public readonly AssetRef<Material> Material;

    private float _readArc;

    private float _readOffset;

    private float _readOuterRadius;

    private float _readInnerRadius;

    private float _arc;

    private float _offset;

    private float _outerRadiusRatio;

    private float _innerRadiusRatio;

    private float _roundedCornerRadius;

    private colorX _fillColor;

    private colorX _outlineColor;

    private float _outlineThickness;

    private IAssetProvider<Material> _material;

    private static readonly UI_MaterialMapper _materialMapper = MapMaterial;

    public override bool RequirePreciseSameLevelSorting => false;

    public float ReadArc => _readArc;

    public float ReadOffset => _readOffset;

    public float ReadInnerRadiusRatio => _readInnerRadius;

    public float ReadOuterRadiusRatio => _readOuterRadius;

    /// <summary>
    /// Compute* properties read and write the working copies that PrepareCompute fills, and setting
    /// them leaves the Read* values unchanged.
    /// </summary>
    public float ComputeArc
    {
        get
        {
            return _arc;
        }
        set
        {
            _arc = value;
        }
    }

    public float ComputeOffset
    {
        get
        {
            return _offset;
        }
        set
        {
            _offset = value;
        }
    }

    public float ComputeInnerRadiusRatio
    {
        get
        {
            return _innerRadiusRatio;
        }
        set
        {
            _innerRadiusRatio = value;
        }
    }

    public float ComputeOuterRadiusRatio
    {
        get
        {
            return _outerRadiusRatio;
        }
        set
        {
            _outerRadiusRatio = value;
        }
    }

    public float ComputeRadius
    {
        get
        {
            // Half the shorter side of the local compute rect; for example, a 200 by 100 rect
            // gives 50.
            Rect localComputeRect = base.RectTransform.LocalComputeRect;
            return MathX.Min(localComputeRect.width, localComputeRect.height) * 0.5f;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // RoundedCornerRadius is not given a value here, so it keeps its field default.
        Arc.Value = 360f;
        Offset.Value = 0f;
        InnerRadiusRatio.Value = 0.5f;
        OuterRadiusRatio.Value = 1f;
        FillColor.Value = colorX.White;
        OutlineColor.Value = colorX.Black;
        OutlineThickness.Value = 2f;
    }

    public override bool RequiresPreGraphicsCompute => false;

    /// <summary>
    /// Every size preference and the area are null and the priority is 0, so this element adds no
    /// size requirements of its own.
    /// </summary>
    public float? MinWidth => null;

    public float? PreferredWidth => null;

    public float? FlexibleWidth => null;

    public float? MinHeight => null;

    public float? PreferredHeight => null;

    public float? FlexibleHeight => null;

    public float? Area => null;

    public int Priority => 0;

    /// <summary>
    /// Set to min and preferred height in PrepareCompute and cleared by ClearChangedMetrics; width
    /// metrics are never reported.
    /// </summary>
    public LayoutMetric ChangedMetrics { get; private set; }

    public override ValueTask PreGraphicsCompute()
    {
        throw new NotSupportedException();
    }

    public override void PrepareCompute()
    {
        ChangedMetrics = LayoutMetric.MinHeight | LayoutMetric.PreferredHeight;
        // Converts degrees to radians; for example, an Arc of 90 gives about 1.5708.
        _arc = Arc.Value * ((float)Math.PI / 180f);
        _offset = Offset.Value * ((float)Math.PI / 180f);
        _outerRadiusRatio = OuterRadiusRatio.Value;
        _innerRadiusRatio = InnerRadiusRatio.Value;
        // Captured before any compute code can overwrite _arc and the others through the Compute*
        // setters.
        _readArc = _arc;
        _readOffset = _offset;
        _readOuterRadius = _outerRadiusRatio;
        _readInnerRadius = _innerRadiusRatio;
        _fillColor = FillColor.Value;
        _outlineColor = OutlineColor.Value;
        _outlineThickness = OutlineThickness.Value;
        _roundedCornerRadius = RoundedCornerRadius.Value;
        _material = Material.Target;
    }

    protected override void FlagChanges(RectTransform rect)
    {
        rect.MarkChangeDirty();
    }

    public void ClearChangedMetrics()
    {
        ChangedMetrics = LayoutMetric.None;
    }

    /// <summary>
    /// There is nothing to validate, since every metric is constant.
    /// </summary>
    public void EnsureValidMetrics(LayoutDirection direction)
    {
    }

    public LayoutMetric FilterChangedMetrics(LayoutMetric metrics)
    {
        return metrics;
    }

    public void LayoutRectWidthChanged()
    {
        // Width and height changes both report min and preferred height, the same pair that
        // PrepareCompute sets.
        RectTransform.MetricsChanged(LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, this);
    }

    public void LayoutRectHeightChanged()
    {
        RectTransform.MetricsChanged(LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, this);
    }

    private static MaterialMap MapMaterial(GraphicsChunk.RenderData renderData, IAssetProvider<Material> baseMaterial, object key, bool usingDefaultMaterial)
    {
        if (usingDefaultMaterial)
        {
            // When no material is set, a registered circle-segment material is fetched under a
            // fixed key. Unlike ImageBase, no property block is attached.
            baseMaterial = renderData.Chunk.Canvas.World.GetLocalRegisteredComponent<UI_CircleSegment>("UI_CircleSegmentDefault", null, allowInactive: false, avoidForDestroy: false);
        }
        return new MaterialMap(baseMaterial);
    }
}
