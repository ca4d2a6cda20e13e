/*
 * Builds a pointer mesh that joins a label to a target point, and sets up the slots and components
 * that carry such a label. SetupLabel creates a label point slot holding the mesh and a label
 * content slot, and returns both in LabelData. LabelData's helpers then attach text, smoothing,
 * grabbing or sliding to the content slot. The mesh follows the usual snapshot-then-update flow,
 * keeping one LabelPointer shape that is rebuilt only when DualSided changes.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Each helper attaches a new component to labelContent, so calling one twice adds a second
/// component.
/// </summary>
public struct LabelData
{
	public LabelPointerMesh mesh;

	public Slot labelContent;

	public Slot labelPoint;

	public SmoothTransform SetupFloaty(float speed = 10f)
	{
		SmoothTransform smoothTransform = labelContent.AttachComponent<SmoothTransform>();
		smoothTransform.SmoothSpeed.Value = speed;
		return smoothTransform;
	}

	public TextRenderer SetupText(string text, float size, colorX color, bool collider = true, float? outlineWidth = default(float?), colorX? outlineColor = default(colorX?))
	{
		TextRenderer textRenderer = labelContent.AttachComponent<TextRenderer>();
		textRenderer.Text.Value = text;
		textRenderer.Size.Value = size;
		textRenderer.Color.Value = color;
		float? width = outlineWidth;
		// An outline is set up only when a width is given and is above 0; with null or 0 the
		// Material is left unset here.
		if (width.GetValueOrDefault() > 0f && width.HasValue)
		{
			TextUnlitMaterial textUnlitMaterial = labelContent.AttachComponent<TextUnlitMaterial>();
			textUnlitMaterial.OutlineThickness.Value = outlineWidth.Value;
			// The same width drives both outline thickness and face dilation.
			textUnlitMaterial.FaceDilate.Value = outlineWidth.Value;
			Sync<colorX> outlineColorField = textUnlitMaterial.OutlineColor;
			colorX? outlineColorValue = outlineColor;
			// A missing outline color falls back to black.
			outlineColorField.Value = ((!outlineColorValue.HasValue) ? colorX.Black : outlineColorValue.GetValueOrDefault());
			textRenderer.Material.Target = textUnlitMaterial;
		}
		if (collider)
		{
			textRenderer.SetupBoxCollider();
		}
		return textRenderer;
	}

	public Grabbable SetupLabelGrabbable(bool scalable)
	{
		Grabbable grabbable = labelContent.AttachComponent<Grabbable>();
		grabbable.Scalable.Value = scalable;
		return grabbable;
	}

	public Slider SetupLabelSlidable(bool scalable = true)
	{
		Slider slider = labelContent.AttachComponent<Slider>();
		slider.Scalable.Value = scalable;
		return slider;
	}
}
[Category("Assets/Procedural Meshes")]
public class LabelPointerMesh : ProceduralMesh
{
	public readonly Sync<float3> LabelPoint;

	public readonly Sync<float3> TargetPoint;

	public readonly Sync<floatQ> LabelRotation;

	public readonly Sync<float> LabelWidth;

	public readonly Sync<float> Width;

	public readonly Sync<float> ExpandLerp;

	public readonly Sync<bool> DualSided;

	private LabelPointer pointer;

	private float3 _labelPoint;

	private float3 _targetPoint;

	private floatQ _labelRotation;

	private float _labelWidth;

	private float _width;

	private float _expandLerp;

	private bool _dualSided;

	protected override void PrepareAssetUpdateData()
	{
		_labelPoint = LabelPoint.Value;
		_targetPoint = TargetPoint.Value;
		_labelRotation = LabelRotation.Value;
		_labelWidth = LabelWidth.Value;
		_width = Width.Value;
		_expandLerp = ExpandLerp.Value;
		_dualSided = DualSided.Value;
	}

	protected override void ClearMeshData()
	{
		pointer = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		if (pointer == null || pointer.DualSided != _dualSided)
		{
			((MeshXShape)pointer)?.Remove();
			// Only a change of sidedness rebuilds the shape and flags a geometry upload.
			pointer = new LabelPointer((TriangleSubmesh)meshx, _dualSided);
			geometryChanged = true;
		}
		// Invalid inputs are replaced: the points by the zero vector, the widths and ExpandLerp by
		// 0, and the rotation through the ref overload of FilterInvalid.
		pointer.LabelPoint = MathX.FilterInvalid(_labelPoint, default(float3));
		pointer.TargetPoint = MathX.FilterInvalid(_targetPoint, default(float3));
		pointer.LabelRotation = MathX.FilterInvalid(ref _labelRotation);
		pointer.LabelWidth = MathX.FilterInvalid(_labelWidth, 0f);
		pointer.Width = MathX.FilterInvalid(_width, 0f);
		pointer.ExpandLerp = MathX.FilterInvalid(_expandLerp, 0f);
		((MeshXShape)pointer).Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
	}

	public static LabelData SetupLabel<MAT>(Slot root, float3 point, float3 contentPoint, out MAT material) where MAT : Component, IAssetProvider<Material>, new()
	{
		// The material component is attached to root, not to either label slot, and handed back
		// through material.
		material = root.AttachComponent<MAT>();
		return SetupLabel(root, point, contentPoint, material);
	}

	public static LabelData SetupLabel(Slot root, float3 point, float3 contentPoint, IAssetProvider<Material> material)
	{
		LabelData result = default(LabelData);
		result.labelPoint = root.AddSlot("Label Point");
		result.labelPoint.GlobalPosition = point;
		result.labelContent = root.AddSlot("Label Content");
		result.labelContent.GlobalPosition = contentPoint;
		result.labelContent.AttachComponent<ObjectRoot>();
		// Each slot is destroyed when the other is destroyed, so removing either one removes the
		// pair.
		result.labelContent.DestroyWhenDestroyed(result.labelPoint);
		result.labelPoint.DestroyWhenDestroyed(result.labelContent);
		result.mesh = result.labelPoint.AttachMesh<LabelPointerMesh>(material);
		// The driver sits on the point slot and is given the mesh and both slots.
		result.labelPoint.AttachComponent<LabelContentDriver>().SetDriveTarget(result.mesh, result.labelContent, result.labelPoint);
		return result;
	}
}
