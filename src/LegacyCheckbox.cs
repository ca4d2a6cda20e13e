/*
 * A legacy checkbox drawn as a square text field. Its text is driven to a check mark or left empty
 * according to IsChecked, and a touch toggles it, records an undo point and vibrates.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// A square that shows a check mark while checked; a touch beginning on it toggles it.
/// </summary>
[Category("UI/Physical")]
public class LegacyCheckbox : LegacyFieldBase, ICheckbox
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly Sync<bool> IsChecked_Field;

	protected readonly FieldDrive<string> _checkMark;

	protected override bool TextEditable => false;

	public override bool IsEnabled
	{
		get => IsEnabled_Field.Value;
		set => IsEnabled_Field.Value = value;
	}

	public bool IsChecked
	{
		get => IsChecked_Field.Value;
		set => IsChecked_Field.Value = value;
	}

	/// <summary>
	/// The square's side.
	/// </summary>
	public float Size
	{
		get => Height;
		set => Width = Height = value;
	}

	protected override void OnAttach()
	{
		// Width is matched to Height before the base attach runs, so the field starts out square.
		Width = Height;
		base.OnAttach();
		// The drive takes over the renderer's text so that OnChanges can set it.
		_checkMark.Target = _textRenderer.Target.Text;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Guarded because the drive may not point at a valid field.
		if (_checkMark.IsLinkValid)
		{
			_checkMark.Target.Value = IsChecked ? "✔" : "";
		}
	}

	protected override void OnCenterTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
		{
			// The undo point records the value before the flip, so an undo restores the previous
			// state.
			IsChecked_Field.CreateUndoPoint();
			IsChecked = !IsChecked;
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
		}
	}
}
