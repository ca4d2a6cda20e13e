/*
 * A toggle key for the virtual keyboard that flips its synced State when pressed.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Userspace/Virtual Keyboard")]
public class VirtualModifierKey : VirtualKeyBase, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly RelayRef<VirtualKeyboard> Keyboard;

	public readonly Sync<bool> State;

	protected override void OnAttach()
	{
		base.OnAttach();
		// Looks in parent slots, so the key must sit under the keyboard's hierarchy.
		Keyboard.Target = Slot.GetComponentInParents<VirtualKeyboard>();
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (Keyboard.Target == null)
		{
			return;
		}
		// Only touch sources whose SafeTouchSource is true may flip the state.
		if (!(eventData.source is TouchSource ts) || !ts.SafeTouchSource)
		{
			return;
		}
		// Toggles on press only; Pressing and Released are empty, so holding has no effect.
		State.Value = !State.Value;
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
