/*
 * When pressed inside the userspace world, sets the active audio input settings' preferred device
 * to the synced DeviceIndex; presses in any other world are ignored.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Button Interactions/Specialized" })]
public class ButtonAudioDeviceSet : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public readonly Sync<int> DeviceIndex;

	protected override void OnAwake()
	{
		base.OnAwake();
		// DeviceIndex starts at -1 on awake, and a press before it is assigned passes -1 on
		// unchanged.
		DeviceIndex.Value = -1;
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (base.World != Userspace.UserspaceWorld)
		{
			return;
		}
		AudioInputDeviceSettings activeSetting = Settings.GetActiveSetting<AudioInputDeviceSettings>();
		// With no active AudioInputDeviceSettings the press does nothing.
		if (activeSetting != null)
		{
			activeSetting.SetPreferredDeviceIndex(DeviceIndex.Value);
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
