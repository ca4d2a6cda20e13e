using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the legacy physical fields: a bevelled bar with an editable text in the middle and,
/// where the field asks for them, a part on each side (a bar, a text and a touch area) laid out
/// left to right as [left][space][middle][space][right]. The slot's origin is the middle of the
/// middle bar; the text faces -Z.
/// </summary>
public abstract class LegacyFieldBase : LegacyUIElement, ILegacyUIElement
{
	public readonly Sync<colorX> Color_Field;

	/// <summary>
	/// The width of the middle bar alone; <see cref="TotalWidth"/> adds the side parts.
	/// </summary>
	[DefaultValue(0.3f)]
	public readonly Sync<float> Width_Field;

	[DefaultValue(0.05f)]
	public readonly Sync<float> Height_Field;

	[DefaultValue(0.005f)]
	public readonly Sync<float> Thickness_Field;

	public readonly Sync<float> Slant_Field;

	protected readonly SyncRef<Slot> _textSlot;

	protected readonly SyncRef<TextRenderer> _textRenderer;

	protected readonly SyncRef<TextEditor> _textEditor;

	protected readonly DriveRef<PBS_RimMetallic> _material;

	protected readonly DriveRef<BevelStripeMesh> _mesh;

	protected readonly FieldDrive<float2> _textBounds;

	protected readonly FieldDrive<float3> _colliderSize;

	protected readonly DriveRef<BevelStripeMesh> _meshLeft;

	protected readonly DriveRef<BevelStripeMesh> _meshRight;

	protected readonly FieldDrive<float2> _textLeftBounds;

	protected readonly FieldDrive<float2> _textRightBounds;

	protected readonly SyncRef<TextRenderer> _leftTextRenderer;

	protected readonly SyncRef<TextRenderer> _rightTextRenderer;

	protected readonly FieldDrive<float3> _colliderLeftSize;

	protected readonly FieldDrive<float3> _colliderRightSize;

	protected readonly FieldDrive<float3> _leftOffset;

	protected readonly FieldDrive<float3> _rightOffset;

	protected readonly FieldDrive<float3> _leftTextPosition;

	protected readonly FieldDrive<float3> _rightTextPosition;

	public abstract bool IsEnabled { get; set; }

	protected virtual bool LeftMesh => false;

	protected virtual bool RightMesh => false;

	protected virtual bool LeftText => false;

	protected virtual bool RightText => false;

	protected virtual bool LeftInteractive => false;

	protected virtual bool RightInteractive => false;

	protected virtual float LeftWidth => 0f;

	protected virtual float RightWidth => 0f;

	protected virtual float LeftSpace => 0f;

	protected virtual float RightSpace => 0f;

	/// <summary>
	/// Whether touching the middle bar edits its text; otherwise the touch goes to
	/// <see cref="OnCenterTouched"/>.
	/// </summary>
	protected virtual bool TextEditable => true;

	public colorX OverrideColor
	{
		get => Color_Field.Value;
		set => Color_Field.Value = value;
	}

	public float Width
	{
		get => Width_Field.Value;
		set => Width_Field.Value = value;
	}

	public float Height
	{
		get => Height_Field.Value;
		set => Height_Field.Value = value;
	}

	public float Thickness
	{
		get => Thickness_Field.Value;
		set => Thickness_Field.Value = value;
	}

	public float Slant
	{
		get => Slant_Field.Value;
		set => Slant_Field.Value = value;
	}

	private float LeftExtent => HasLeft ? LeftWidth + LeftSpace : 0f;

	private float RightExtent => HasRight ? RightWidth + RightSpace : 0f;

	private bool HasLeft => LeftMesh || LeftText || LeftInteractive;

	private bool HasRight => RightMesh || RightText || RightInteractive;

	/// <summary>
	/// The whole width, side parts and spaces included; setting it resizes the middle bar.
	/// </summary>
	public float TotalWidth
	{
		get => LeftExtent + Width + RightExtent;
		set => Width = value - LeftExtent - RightExtent;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<PBS_RimMetallic>();
		_mesh.Target = Slot.AttachMesh<BevelStripeMesh>(_material.Target);
		_colliderSize.Target = Slot.AttachComponent<BoxCollider>().Size;
		Slot textSlot = Slot.AddSlot("Text");
		_textSlot.Target = textSlot;
		_textRenderer.Target = SetupText(textSlot, _textBounds);
		if (TextEditable)
		{
			_textEditor.Target = Slot.AttachComponent<TextEditor>();
			_textEditor.Target.Text.Target = _textRenderer.Target;
			// Touching the middle bar starts editing its text.
			Slot.AttachComponent<TouchableTextField>();
		}
		else
		{
			Slot.AttachComponent<TouchEventRelay>().Touched.Target = CenterTouched;
		}
		if (HasLeft)
		{
			SetupSide(Slot.AddSlot("Left"), LeftMesh, LeftText, LeftInteractive, _leftOffset, _meshLeft, _leftTextRenderer, _textLeftBounds, _leftTextPosition, _colliderLeftSize, LeftTouched);
		}
		if (HasRight)
		{
			SetupSide(Slot.AddSlot("Right"), RightMesh, RightText, RightInteractive, _rightOffset, _meshRight, _rightTextRenderer, _textRightBounds, _rightTextPosition, _colliderRightSize, RightTouched);
		}
	}

	private static TextRenderer SetupText(Slot slot, FieldDrive<float2> bounds)
	{
		TextRenderer text = slot.AttachComponent<TextRenderer>();
		text.Color.Value = colorX.Black;
		text.Bounded.Value = true;
		text.AutoSize = true;
		bounds.Target = text.BoundsSize;
		return text;
	}

	/// <summary>
	/// Builds one side part; only an interactive part gets a touch area, which calls touched.
	/// </summary>
	private void SetupSide(Slot side, bool mesh, bool text, bool interactive, FieldDrive<float3> offset, DriveRef<BevelStripeMesh> meshRef, SyncRef<TextRenderer> textRef, FieldDrive<float2> textBounds, FieldDrive<float3> textPosition, FieldDrive<float3> colliderSize, TouchEvent touched)
	{
		offset.Target = side.Position_Field;
		if (mesh)
		{
			meshRef.Target = side.AttachMesh<BevelStripeMesh>(_material.Target);
		}
		if (text)
		{
			Slot textSlot = side.AddSlot("Text");
			textPosition.Target = textSlot.Position_Field;
			textRef.Target = SetupText(textSlot, textBounds);
		}
		if (interactive)
		{
			colliderSize.Target = side.AttachComponent<BoxCollider>().Size;
			side.AttachComponent<TouchEventRelay>().Touched.Target = touched;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		float height = Height;
		float thickness = Thickness;
		// The texts sit just in front of the bars' front faces.
		float3 textPosition = new float3(0f, 0f, thickness * -0.5f - 0.0005f);
		SetupBar(_mesh.Target, Width);
		if (_textBounds.IsLinkValid)
		{
			_textBounds.Target.Value = TextBounds(_mesh.Target, Width);
		}
		if (_colliderSize.IsLinkValid)
		{
			_colliderSize.Target.Value = new float3(Width, height, thickness);
		}
		if (_textSlot.Target != null)
		{
			_textSlot.Target.LocalPosition = textPosition;
		}
		// Each side's center is half the middle bar, the space and half the side part away.
		LayoutSide(_leftOffset, _meshLeft, _textLeftBounds, _leftTextPosition, _colliderLeftSize, LeftWidth, -(Width * 0.5f + LeftSpace + LeftWidth * 0.5f), textPosition);
		LayoutSide(_rightOffset, _meshRight, _textRightBounds, _rightTextPosition, _colliderRightSize, RightWidth, Width * 0.5f + RightSpace + RightWidth * 0.5f, textPosition);
		Style.UpdateMaterial(_material.Target, Slot, OverrideColor, IsEnabled, flat: true);
	}

	private void LayoutSide(FieldDrive<float3> offset, DriveRef<BevelStripeMesh> mesh, FieldDrive<float2> textBounds, FieldDrive<float3> textPosition, FieldDrive<float3> colliderSize, float width, float x, float3 textOffset)
	{
		if (offset.IsLinkValid)
		{
			offset.Target.Value = new float3(x, 0f, 0f);
		}
		SetupBar(mesh.Target, width);
		if (textBounds.IsLinkValid)
		{
			textBounds.Target.Value = TextBounds(mesh.Target, width);
		}
		if (textPosition.IsLinkValid)
		{
			textPosition.Target.Value = textOffset;
		}
		if (colliderSize.IsLinkValid)
		{
			colliderSize.Target.Value = new float3(width, Height, Thickness);
		}
	}

	private void SetupBar(BevelStripeMesh mesh, float width)
	{
		if (mesh == null)
		{
			return;
		}
		mesh.Width = width;
		mesh.Height = Height;
		mesh.Thickness = Thickness;
		mesh.Slant = Slant;
	}

	/// <summary>
	/// The text fills the bar inside its border and slanted ends; a part without a bar uses its
	/// whole size.
	/// </summary>
	private float2 TextBounds(BevelStripeMesh mesh, float width)
	{
		if (mesh == null)
		{
			return new float2(width, Height);
		}
		return new float2(mesh.UsefulWidth, mesh.UsefulHeight);
	}

	protected virtual void OnLeftTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
	}

	protected virtual void OnRightTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
	}

	protected virtual void OnCenterTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
	}

	[SyncMethod(typeof(Delegate), null)]
	private void CenterTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		OnCenterTouched(touchable, in touchInfo);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void LeftTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		OnLeftTouched(touchable, in touchInfo);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RightTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		OnRightTouched(touchable, in touchInfo);
	}
}
