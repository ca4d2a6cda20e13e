/*
 * A virtual key that, on a safe touch press, simulates a press of every key in Keys, in list
 * order, into this world.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Userspace/Virtual Keyboard")]
public class VirtualMultiKey : VirtualKeyBase, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly SyncFieldList<Key> Keys;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		// Ignores presses from anything but a touch source with SafeTouchSource set.
		if (!(eventData.source is TouchSource ts) || !ts.SafeTouchSource)
		{
			return;
		}
		foreach (Key key in Keys)
		{
			InputInterface.SimulatePress(key, World);
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
