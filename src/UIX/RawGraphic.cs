/*
 * A UI graphic that holds synced settings for a raw rectangle: material, property block, fill and
 * UV rects, tint, orientation, optional normal and tangent, and flags. OnAwake sets defaults.
 * PrepareCompute copies the current synced values and asset targets into private fields. Hit
 * testing reads the copied fill rect. There is no pre-graphics compute step.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

[Category(["UIX/Graphics"])]
public partial class RawGraphic : Graphic
{
	public readonly AssetRef<Material> Material;

	public readonly AssetRef<MaterialPropertyBlock> PropertyBlock;

	public readonly Sync<Rect> FillRect;

	public readonly Sync<colorX> Color;

	public readonly Sync<Rect> UVRect;

	public readonly Sync<RectOrientation> Orientation;

	public readonly Sync<float3?> Normal;

	public readonly Sync<float4?> Tangent;

	public readonly Sync<bool> HideWithNoMaterial;

	public readonly Sync<bool> PreserveUVAspectRatio;

	public readonly Sync<bool> InteractionTarget;

	private bool _preserveUVaspect;

	private Rect _fillRect;

	private colorX _tint;

	private float3? _normal;

	private float4? _tangent;

	private Rect _uvRect;

	private RectOrientation _orientation;

	private IAssetProvider<Material> _material;

	private IAssetProvider<MaterialPropertyBlock> _propertyBlock;

	private bool _hideWithNoMaterial;

	/// <inheritdoc />
	protected override void OnAwake()
	{
		base.OnAwake();
		// A zero-to-one rect spans the whole transform rect in normalized space, so by default the
		// fill covers everything.
		FillRect.Value = new Rect(float2.Zero, float2.One);
		Color.Value = colorX.White;
		UVRect.Value = new Rect(float2.Zero, float2.One);
		PreserveUVAspectRatio.Value = true;
	}

	/// <inheritdoc />
	public override bool RequiresPreGraphicsCompute => false;

	public override bool IsPointInside(in float2 point)
	{
		// The point is normalized against the committed rect so it can be compared with the fill
		// rect in the same normalized space.
		float2 v = RectTransform.LocalCommitedRect.GetNormalizedPoint(in point);
		// This reads the copy taken in PrepareCompute, not FillRect.Value. Before the first
		// PrepareCompute it is the default Rect.
		return _fillRect.IsPointInside(in v);
	}

	/// <inheritdoc />
	public override ValueTask PreGraphicsCompute()
	{
		// RequiresPreGraphicsCompute is false, so reaching this call is treated as unsupported.
		throw new NotSupportedException();
	}

	/// <inheritdoc />
	public override void PrepareCompute()
	{
		// This snapshot is the only place the private fields are written.
		_preserveUVaspect = PreserveUVAspectRatio.Value;
		_hideWithNoMaterial = HideWithNoMaterial.Value;
		_fillRect = FillRect.Value;
		_tint = Color.Value;
		_normal = Normal.Value;
		_tangent = Tangent.Value;
		_uvRect = UVRect.Value;
		_orientation = Orientation.Value;
		_material = Material.Target;
		_propertyBlock = PropertyBlock.Target;
	}

	/// <inheritdoc />
	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}
}
