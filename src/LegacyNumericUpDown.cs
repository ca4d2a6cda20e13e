using System;
using System.Globalization;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// A number between MinValue and MaxValue, shown with DecimalPoints decimals. The "-" and "+"
/// squares step it by IncrementValue; the middle text can be typed into.
/// </summary>
[Category("UI/Physical")]
public class LegacyNumericUpDown : LegacyFieldBase, INumericUpDown
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly Sync<float> Value_Field;

	public readonly Sync<float> MinValue_Field;

	[DefaultValue(1f)]
	public readonly Sync<float> MaxValue_Field;

	[DefaultValue(2)]
	public readonly Sync<int> DecimalPoints_Field;

	[DefaultValue(0.1f)]
	public readonly Sync<float> IncrementValue_Field;

	protected readonly FieldDrive<string> _textDrive;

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
	/// Kept within MinValue and MaxValue.
	/// </summary>
	public float Value
	{
		get => Value_Field.Value;
		set => Value_Field.Value = MathX.Clamp(value, MinValue, MaxValue);
	}

	public int IntegerValue
	{
		get => MathX.RoundToInt(Value);
		set => Value = value;
	}

	public int DecimalPoints
	{
		get => DecimalPoints_Field.Value;
		set => DecimalPoints_Field.Value = value;
	}

	public float MinValue
	{
		get => MinValue_Field.Value;
		set => MinValue_Field.Value = value;
	}

	public float MaxValue
	{
		get => MaxValue_Field.Value;
		set => MaxValue_Field.Value = value;
	}

	public float IncrementValue
	{
		get => IncrementValue_Field.Value;
		set => IncrementValue_Field.Value = value;
	}

	public void Increment()
	{
		Value += IncrementValue;
	}

	public void Decrement()
	{
		Value -= IncrementValue;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_textEditor.Target.EditingStarted.Target = EditingStarted;
		_textEditor.Target.EditingFinished.Target = EditingFinished;
		_textDrive.Target = _textRenderer.Target.Text;
		_leftTextRenderer.Target.Text.Value = "-";
		_rightTextRenderer.Target.Text.Value = "+";
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_textDrive.IsLinkValid)
		{
			_textDrive.Target.Value = Value.ToString("F" + MathX.Max(0, DecimalPoints), CultureInfo.InvariantCulture);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EditingStarted(TextEditor editor)
	{
		// The drive is let go while typing, so the typed text is not overwritten.
		_textDrive.Target = null;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void EditingFinished(TextEditor editor)
	{
		if (float.TryParse(editor.TargetString, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
		{
			Value_Field.CreateUndoPoint();
			Value = value;
		}
		// Driving again shows the formatted value, also when the typed text did not parse.
		_textDrive.Target = _textRenderer.Target.Text;
	}

	protected override void OnLeftTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		Step(in touchInfo, -1);
	}

	protected override void OnRightTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		Step(in touchInfo, 1);
	}

	/// <summary>
	/// One step per touch begin, however long the touch is held.
	/// </summary>
	private void Step(in TouchEventInfo touchInfo, int direction)
	{
		if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
		{
			Value_Field.CreateUndoPoint();
			Value += IncrementValue * direction;
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
		}
	}
}
