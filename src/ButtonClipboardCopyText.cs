/*
 * Copies the string from the referenced field to the system clipboard on press; with no field
 * linked, nothing happens.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Specialized" })]
public class ButtonClipboardCopyText : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncRef<IField<string>> Source;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (Source.Target != null)
		{
			// A null field value is copied as an empty string.
			base.InputInterface.Clipboard.SetText(Source.Target.Value ?? "");
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
