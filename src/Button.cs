/*
 * Declares a button that has synced press delegates and also local press and hover events, plus
 * receiver contracts that get the button and its event data for each press or hover phase.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IButton : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// The three SyncDelegate members hold their handlers as synced data, while the Local events
	/// below are plain C# events.
	/// </summary>
	SyncDelegate<ButtonEventHandler> Pressed { get; }

	SyncDelegate<ButtonEventHandler> Pressing { get; }

	SyncDelegate<ButtonEventHandler> Released { get; }

	event ButtonEventHandler LocalPressed;

	event ButtonEventHandler LocalPressing;

	event ButtonEventHandler LocalReleased;

	event ButtonEventHandler LocalHoverEnter;

	event ButtonEventHandler LocalHoverStay;

	event ButtonEventHandler LocalHoverLeave;

	/// <summary>
	/// LabelText is read and written as a plain string, while LabelTextField exposes a label as an
	/// IField&lt;string&gt; that other code can bind to.
	/// </summary>
	string LabelText
	{
		get;
		set;
	}

	IField<string> LabelTextField { get; }
}

public interface IButtonPressReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Each receiver method gets the button that fired along with the event data for that phase.
	/// </summary>
	void Pressed(IButton button, ButtonEventData eventData);

	void Pressing(IButton button, ButtonEventData eventData);

	void Released(IButton button, ButtonEventData eventData);
}

public interface IButtonHoverReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void HoverEnter(IButton button, ButtonEventData eventData);

	void HoverStay(IButton button, ButtonEventData eventData);

	void HoverLeave(IButton button, ButtonEventData eventData);
}
