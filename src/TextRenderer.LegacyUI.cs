/*
 * Lets an editor drive the renderer through IText: each explicit member forwards to the matching
 * synced field, so interface writes change the same synced values, and PrepareEditData copies the
 * mask, caret and selection state to the render manager.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// The editing half of the text renderer: a TextEditor edits it through <see cref="IText"/>, with a
/// mask for hidden input and a caret and selection drawn into the text.
/// </summary>
public partial class TextRenderer
{
	public readonly Sync<string> MaskPattern;

	/// <summary>
	/// -1 means no caret: TextEditor writes it on defocus, and Type reads a negative value as the
	/// end of the text.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> CaretPosition;

	/// <summary>
	/// -1 means no selection; Type only deletes a range when this is non-negative and differs from
	/// the caret.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> SelectionStart;

	public readonly Sync<colorX> CaretColor;

	public readonly Sync<colorX> SelectionColor;

	string IText.Text
	{
		get => Text.Value;
		set => Text.Value = value;
	}

	colorX IText.Color
	{
		get => Color.Value;
		set => Color.Value = value;
	}

	string IText.MaskPattern
	{
		get => MaskPattern.Value;
		set => MaskPattern.Value = value;
	}

	IAssetProvider<FontSet> IText.Font
	{
		get => Font.Target;
		set => Font.Target = value;
	}

	int IText.CaretPosition
	{
		get => CaretPosition.Value;
		set => CaretPosition.Value = value;
	}

	int IText.SelectionStart
	{
		get => SelectionStart.Value;
		set => SelectionStart.Value = value;
	}

	colorX IText.CaretColor
	{
		get => CaretColor.Value;
		set => CaretColor.Value = value;
	}

	colorX IText.SelectionColor
	{
		get => SelectionColor.Value;
		set => SelectionColor.Value = value;
	}

	/// <summary>
	/// Defocus restores the pre-edit text before calling this, so the undo step returns to the text
	/// that editing began with.
	/// </summary>
	void IText.UndoableSet(string text, string description)
	{
		Text.UndoableSet(text, false).Description = description;
	}

	private void PrepareEditData()
	{
		renderManager.MaskPattern = MaskPattern.Value;
		renderManager.CaretPosition = CaretPosition.Value;
		renderManager.CaretColor = CaretColor.Value;
		renderManager.SelectionStart = SelectionStart.Value;
		renderManager.SelectionColor = SelectionColor.Value;
	}
}
