/*
 * Paints billboard points into a PointMesh and shows a one-point animated preview at the brush
 * tip, accepting only materials that implement IBillboardMaterial. Picking a material switches it
 * into billboard mode, turning on per-billboard color, size, rotation and UV as the tool's toggles
 * need. Each stroke group gets a holder slot and a new PointMesh, held in _pointMesh. AppendPoint
 * writes into that mesh until EndStrokeGroup adds a MeshCollider and clears the field.
 */
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.BillboardBrushTip", null)]
public class BillboardBrushTool : PointBrushTool
{
	public readonly Sync<float> MinRotation;

	public readonly Sync<float> MaxRotation;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> RotationGap;

	public readonly Sync<bool> UseRotation;

	public readonly Sync<bool> UseSize;

	public readonly Sync<bool> UseUV;

	protected readonly SyncRef<MeshRenderer> _previewRenderer;

	protected readonly DriveRef<PointMesh> _previewMesh;

	protected readonly FieldDrive<float3> _previewMeshOffset;

	private PointMesh _pointMesh;

	/// <summary>
	/// Reads _pointMesh, so it only has a value while a stroke group is open.
	/// </summary>
	protected override float3 DrawingScale => _pointMesh.Slot.GlobalScale;

	protected override bool AcceptMaterial(IAssetProvider<Material> material)
	{
		return material is IBillboardMaterial;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		MinRotation.Value = 0f;
		MaxRotation.Value = 360f;
		PickColors.Value = false;
		UseSize.Value = true;
	}

	protected override void OnMaterialPicked()
	{
		base.OnMaterialPicked();
		if (CurrentMaterial.Target is IBillboardMaterial billboardMaterial)
		{
			// Per-billboard UVs are used only when the atlas has more than one frame; a single
			// frame needs no per-point offset.
			UseUV.Value = AtlasInfo.Target != null && AtlasInfo.Target.Frames > 1;
			// The material is replaced only when billboard mode or one of the features the toggles
			// need is off on the current one.
			if (!billboardMaterial.UseBillboard || (UseColor.Value && !billboardMaterial.PerBillboardColor) || (UseSize.Value && !billboardMaterial.PerBillboardSize) || (UseRotation.Value && !billboardMaterial.PerBillboardRotation) || (UseUV.Value && !billboardMaterial.PerBillboardUV))
			{
				EnsureUnusedMaterial();
				// CurrentMaterial is read again after EnsureUnusedMaterial, so the flags land on
				// whichever material that call leaves in place.
				billboardMaterial = CurrentMaterial.Target as IBillboardMaterial;
				billboardMaterial.UseBillboard = true;
				billboardMaterial.PerBillboardColor = UseColor.Value;
				billboardMaterial.PerBillboardSize = UseSize.Value;
				billboardMaterial.PerBillboardRotation = UseRotation.Value;
				billboardMaterial.PerBillboardUV = UseUV.Value;
				if (UseSize.Value)
				{
					billboardMaterial.BillboardSize = float2.One;
				}
			}
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		_previewRenderer.Target.Material.Target = CurrentMaterial.Target;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (!CullPreview)
		{
			_previewMeshOffset.Target.Value = LocalTip;
			_previewMesh.Target.Points.EnsureExactCount(1);
			_previewMesh.Target.Colors.EnsureExactCount(1);
			_previewMesh.Target.Sizes.EnsureExactCount(1);
			_previewMesh.Target.UVs.EnsureExactCount(1);
			// Cycles atlas frames at four per second, so at 2.5 s it shows frame 10. With no atlas
			// it falls back to the full 0..1 UV box.
			BoundingBox2D boundingBox2D = AtlasInfo.Target?.GetFrame((int)(Time.WorldTime * 4.0)) ?? new BoundingBox2D(float2.Zero, float2.One);
			_previewMesh.Target.Points[0] = float3.Zero;
			SyncArray<color> colors = _previewMesh.Target.Colors;
			int index = 0;
			float colorWave = MathX.Sin((float)Time.WorldTime);
			color minColor = MinColor.Value;
			color maxColor = MaxColor.Value;
			// The sine of world time is packed into a lerp factor, so the preview color swings
			// between MinColor and MaxColor.
			colors[index] = MathX.Lerp(in minColor, in maxColor, MathX.Pack(in colorWave));
			SyncArray<float2> sizes = _previewMesh.Target.Sizes;
			int index2 = 0;
			float sizeWave = MathX.Sin((float)Time.WorldTime);
			float2 minSize = MinSize.Value;
			float2 maxSize = MaxSize.Value;
			sizes[index2] = MathX.Lerp(in minSize, in maxSize, MathX.Pack(in sizeWave));
			// The UV holds the frame center in xy and its size in zw.
			_previewMesh.Target.UVs[0] = new float4(boundingBox2D.Center, boundingBox2D.Size);
		}
	}

	protected override Slot BeginStrokeGroup()
	{
		Slot slot = CreateStrokeGroupHolder("Billboards");
		_pointMesh = AttachStrokeMesh<PointMesh>(slot);
		return slot;
	}

	protected override void EndStrokeGroup()
	{
		base.EndStrokeGroup();
		if (_pointMesh != null && !_pointMesh.IsRemoved)
		{
			_pointMesh.Slot.AttachComponent<MeshCollider>().Mesh.Target = _pointMesh;
			_pointMesh = null;
		}
	}

	protected override void AppendPoint(float3 point, float2 size, color color, float4 uv)
	{
		// A disposed mesh silently drops the point.
		if (_pointMesh.IsDisposed)
		{
			return;
		}
		// Picks a random angle in degrees between MinRotation and MaxRotation, with RotationGap
		// shaping the random factor.
		float rotation = MathX.LerpUnclamped(MinRotation, MaxRotation, MathX.Gap01(RandomX.Value, RotationGap));
		// Points are stored in the mesh slot's local space.
		_pointMesh.Points.Append(_pointMesh.Slot.GlobalPointToLocal(in point));
		if (UseColor.Value)
		{
			_pointMesh.Colors.Append(color);
		}
		if (UseRotation.Value)
		{
			// Degrees are converted to radians, so 180 becomes π.
			_pointMesh.Rotations.Append(rotation * ((float)Math.PI / 180f));
		}
		if (UseSize.Value)
		{
			_pointMesh.Sizes.Append(size);
		}
		if (UseUV.Value)
		{
			_pointMesh.UVs.Append(uv);
		}
	}

	protected override void ParentStroke(Slot target)
	{
		if (_pointMesh?.Slot != null)
		{
			_pointMesh.Slot.Parent = target;
		}
	}
}
