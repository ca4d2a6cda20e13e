/*
 * Toggles a referenced light when touched. A touch counts only if FlipOnTouch is on and its type,
 * physical or remote, is accepted. The light flips once, at the touch's Begin state, so other
 * states of the same touch leave it unchanged.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Rendering/Visuals" })]
public class LightOrb : Component, ITouchable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly Sync<bool> FlipOnTouch;

	[OldName("light")]
	public readonly RelayRef<Light> Light;

	[OldName("emissionColor")]
	public readonly FieldDrive<colorX> EmissionColor;

	public readonly Sync<bool> AcceptPhysicalTouch;

	public readonly Sync<bool> AcceptRemoteTouch;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public bool CanTouchInteract(TouchSource touchSource)
	{
		return FlipOnTouch.Value;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Both kinds of touch are accepted by default.
		AcceptPhysicalTouch.Value = true;
		AcceptRemoteTouch.Value = true;
	}

	public void OnTouch(in TouchEventInfo touchInfo)
	{
		if (!FlipOnTouch.Value)
		{
			return;
		}
		if (touchInfo.type == TouchType.Physical && !AcceptPhysicalTouch.Value)
		{
			return;
		}
		if (touchInfo.type == TouchType.Remote && !AcceptRemoteTouch.Value)
		{
			return;
		}
		// A missing Light makes the touch a no-op.
		if (touchInfo.touch == EventState.Begin && Light.Target != null)
		{
			Light.Target.Enabled = !Light.Target.Enabled;
		}
	}
}
