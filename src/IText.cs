using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A text that a TextEditor edits: its string, look, caret and selection.
/// </summary>
public interface IText : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string Text { get; set; }

	colorX Color { get; set; }

	string MaskPattern { get; set; }

	IAssetProvider<FontSet> Font { get; set; }

	int CaretPosition { get; set; }

	int SelectionStart { get; set; }

	colorX CaretColor { get; set; }

	colorX SelectionColor { get; set; }

	/// <summary>
	/// Sets the text as one undoable step with the given description.
	/// </summary>
	void UndoableSet(string text, string description);
}
