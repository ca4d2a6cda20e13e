using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Edits every text renderer under Root at once (the world's root when unset): gives them one
/// font, or one color.
/// </summary>
[Category(new string[] { "Wizards" })]
public class WorldTextRendererWizard : Component, IDeveloperInterface, ICustomInspector
{
	public readonly SyncRef<Slot> Root;

	public readonly AssetRef<FontSet> Font;

	public readonly Sync<colorX> Color;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Button("Wizard.Text.SetFont".AsLocaleKey(), OnSetFont);
		ui.Button("Wizard.Text.SetColor".AsLocaleKey(), OnSetColor);
	}

	/// <summary>
	/// Returns how many renderers were changed.
	/// </summary>
	public int SetFont()
	{
		return ForEachText(delegate(TextRenderer text)
		{
			text.Font.Target = Font.Target;
		});
	}

	public int SetColor()
	{
		return ForEachText(delegate(TextRenderer text)
		{
			text.Color.Value = Color.Value;
		});
	}

	private int ForEachText(Action<TextRenderer> action)
	{
		int count = 0;
		foreach (TextRenderer text in (Root.Target ?? World.RootSlot).GetComponentsInChildren<TextRenderer>())
		{
			action(text);
			count++;
		}
		return count;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetFont(IButton button, ButtonEventData eventData)
	{
		button.LabelText = SetFont() + " texts changed";
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetColor(IButton button, ButtonEventData eventData)
	{
		button.LabelText = SetColor() + " texts changed";
	}
}
