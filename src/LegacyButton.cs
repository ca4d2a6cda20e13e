/*
 * A legacy physical button. A touch counts only while the button is enabled and AcceptTouch
 * agrees, and only its Begin phase acts, so a held touch fires once: a medium vibration and then
 * Pressed. LabelText reads and writes the text of the inherited text renderer.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A bar with a label that runs Pressed when a touch begins on it.
/// </summary>
[Category("UI/Physical")]
public class LegacyButton : LegacyFieldBase
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly SyncDelegate<Action<LegacyButton>> Pressed;

	protected override bool TextEditable => false;

	public override bool IsEnabled
	{
		get => IsEnabled_Field.Value;
		set => IsEnabled_Field.Value = value;
	}

	public string LabelText
	{
		get => _textRenderer.Target.Text.Value;
		set => _textRenderer.Target.Text.Value = value;
	}

	protected override void OnCenterTouched(ITouchable touchable, in TouchEventInfo touchInfo)
	{
		if (IsEnabled && AcceptTouch(touchInfo) && touchInfo.touch == EventState.Begin)
		{
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
			// Pressed may have no target; in that case only the vibration happens.
			Pressed.Target?.Invoke(this);
		}
	}
}
