using System;
using System.Globalization;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// A value between Min and Max set by touching or dragging along the bar, which a knob marks;
/// the "-" and "+" squares step it by Increment. The bar shows the value.
/// </summary>
[Category("UI/Physical")]
public class LegacySlider : LegacyFieldBase, ISlider
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly Sync<float> Value_Field;

	public readonly Sync<float> Min_Field;

	[DefaultValue(1f)]
	public readonly Sync<float> Max_Field;

	[DefaultValue(0.1f)]
	public readonly Sync<float> Increment_Field;

	public readonly Sync<bool> IntegerOnly_Field;

	/// <summary>
	/// Each touch that changes the value makes an undo step.
	/// </summary>
	[DefaultValue(true)]
	public readonly Sync<bool> CreateUndoStep;

	protected readonly FieldDrive<string> _textDrive;

	protected readonly FieldDrive<float3> _knobPosition;

	protected readonly DriveRef<BoxMesh> _knob;

	protected override bool TextEditable => false;

	protected override bool LeftMesh => true;

	protected override bool RightMesh => true;

	protected override bool LeftText => true;

	protected override bool RightText => true;

	protected override bool LeftInteractive => true;

	protected override bool RightInteractive => true;

	protected override float LeftWidth => Height;

	protected override float RightWidth => Height;

	protected override float LeftSpace => Height * 0.05f;

	protected override float RightSpace => Height * 0.05f;

	public override bool IsEnabled
	{
		get => IsEnabled_Field.Value;
		set => IsEnabled_Field.Value = value;
	}

	/// <summary>
	/// Kept within Min and Max, and whole when IntegerOnly.
	/// </summary>
	public float Value
	{
		get => Value_Field.Value;
		set
		{
			float clamped = MathX.Clamp(value, Min, Max);
			Value_Field.Value = IntegerOnly ? MathX.Round(clamped) : clamped;
		}
	}

	public float NormalizedValue
	{
		get => Max == Min ? 0f : (Value - Min) / (Max - Min);
		set => Value = MathX.Lerp(Min, Max, value);
	}

	public float Min
	{
		get => Min_Field.Value;
		set => Min_Field.Value = value;
	}

	public float Max
	{
		get => Max_Field.Value;
		set => Max_Field.Value = value;
	}

	public float Increment
	{
		get => Increment_Field.Value;
		set => Increment_Field.Value = value;
	}

	public bool IntegerOnly
	{
		get => IntegerOnly_Field.Value;
		set => IntegerOnly_Field.Value = value;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_textDrive.Target = _textRenderer.Target.Text;
		_leftTextRenderer.Target.Text.Value = "-";
		_rightTextRenderer.Target.Text.Value = "+";
		Slot knob = Slot.AddSlot("Knob");
		_knobPosition.Target = knob.Position_Field;
		_knob.Target = knob.AttachMesh<BoxMesh>(_material.Target);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_textDrive.IsLinkValid)
		{
			_textDrive.Target.Value = Value.ToString(IntegerOnly ? "F0" : "F2", CultureInfo.InvariantCulture);
		}
		if (_knobPosition.IsLinkValid)
		{
			// The knob stands a little proud of the bar's front, at the value's place along it.
			_knobPosition.Target.Value = new float3(Width * (NormalizedValue - 0.5f), 0f, -Thickness);
			_knob.Target.Size.Value = new float3(Height * 0.2f, Height * 1.1f, Thickness * 2f);
		}
	}

	protected override void OnCenterTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		if (!IsEnabled || !AcceptTouch(touchInfo) || (touchInfo.touch != EventState.Begin && touchInfo.touch != EventState.Stay))
		{
			return;
		}
		if (touchInfo.touch == EventState.Begin && CreateUndoStep.Value)
		{
			Value_Field.CreateUndoPoint();
		}
		// The touch point along the bar, from its left end (0) to its right end (1).
		float x = Slot.GlobalPointToLocal(touchInfo.point).x;
		NormalizedValue = x / Width + 0.5f;
	}

	protected override void OnLeftTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		Step(in touchInfo, -1);
	}

	protected override void OnRightTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		Step(in touchInfo, 1);
	}

	private void Step(in TouchEventInfo touchInfo, int direction)
	{
		if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
		{
			if (CreateUndoStep.Value)
			{
				Value_Field.CreateUndoPoint();
			}
			Value += Increment * direction;
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
		}
	}
}
