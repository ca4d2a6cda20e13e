/*
 * Builds a hidden, scrollable list for choosing an audio output device. BuildUI adds a header and
 * a system-default button that writes -1, then records the layout as the parent for device
 * buttons. UpdateDevices adds one button per output driver not yet in the dictionary, and each
 * button writes its list index into SelectedDeviceIndex. OnChanges maps the index back to a
 * localized name, and in the userspace world OnCommonUpdate rescans drivers every five seconds.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] {"Hidden"})]
public class AudioOutputDeviceSelection : Component
{
	public readonly Sync<int> SelectedDeviceIndex;

	public readonly Sync<string> SelectedDeviceName;

	// Keyed by the driver object, so repeated refreshes skip drivers that already have a button.
	private Dictionary<AudioOutputDriver, Slot> _deviceButtons = new Dictionary<AudioOutputDriver, Slot>();

	private DateTime _lastRefresh;

	private const int PADDING = 8;

	private const int ITEM_SIZE = 48;

	protected readonly SyncRef<Slot> _deviceButtonRoot;

	protected override void OnAwake()
	{
		base.OnAwake();
		// -1 is the value the system default button writes, so that button starts selected.
		SelectedDeviceIndex.Value = -1;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Reads the name from the audio output list using the output index.
		SelectedDeviceName.Value = LocaleHelper.GetLocalized(this, base.AudioSystem.TryGetAudioOutput(SelectedDeviceIndex.Value)?.Name);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// BuildUI must run first, since it sets the root that UpdateDevices builds under.
		BuildUI();
		UpdateDevices();
	}

	public void SetupAsSettingSelection()
	{
		AudioSettingSync audioSettingSync = base.Slot.AttachComponent<AudioSettingSync>();
		SelectedDeviceIndex.DriveFrom(audioSettingSync.DefaultAudioOutputDeviceIndex, true);
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (base.World != Userspace.UserspaceWorld)
		{
			return;
		}
		// The default DateTime makes the first check pass at once; after that, rescans come at
		// most every five seconds.
		if ((DateTime.UtcNow - _lastRefresh).TotalSeconds > 5.0)
		{
			base.AudioSystem.RefreshAudioDevices();
			UpdateDevices();
			_lastRefresh = DateTime.UtcNow;
		}
	}

	private void BuildUI()
	{
		base.Slot.SetContainerTitle("Settings.Audio.Header".AsLocaleKey());
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(base.Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.ScrollArea();
		ui.VerticalLayout(8f);
		ui.FitContent(FenrefenEngine.UIX.SizeFit.Disabled, FenrefenEngine.UIX.SizeFit.PreferredSize);
		ui.PushStyle();
		ui.Style.PreferredHeight = 48f;
		ui.Text("Settings.Audio.OutputDevice".AsLocaleKey("<b>{0}</b>"));
		ui.PopStyle();
		// The system default button added next and all later device buttons share this layout, so
		// the default button is listed first.
		_deviceButtonRoot.Target = ui.Root;
		ui.Style.PreferredHeight = 48f;
		ui.Style.ButtonTextPadding = 8f;
		FenrefenEngine.UIX.Button button = ui.Button("Settings.Audio.SystemDefaultOutput".AsLocaleKey());
		button.PassThroughVerticalMovement.Value = true;
		button.Label.HorizontalAlign.Value = Elements.Assets.TextHorizontalAlignment.Left;
		button.ConvertTintToAdditive();
		button.SetupValueSet(SelectedDeviceIndex, -1, new OptionDescription<int>
		{
			color = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR
		}, new OptionDescription<int>
		{
			color = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR
		});
	}

	private void UpdateDevices()
	{
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(_deviceButtonRoot.Target);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Style.ButtonTextPadding = 8f;
		// Existing buttons are left as they are; for two new drivers at indices 0 and 1, the new
		// buttons write 0 and 1.
		for (int i = 0; i < base.AudioSystem.AudioOutputCount; i++)
		{
			AudioOutputDriver audioOutputDriver = base.AudioSystem.AudioOutputs[i];
			if (!_deviceButtons.TryGetValue(audioOutputDriver, out var value))
			{
				ui.Style.PreferredHeight = 48f;
				FenrefenEngine.UIX.Button button = ui.Button((LocaleString)audioOutputDriver.Name);
				button.PassThroughVerticalMovement.Value = true;
				button.Label.HorizontalAlign.Value = Elements.Assets.TextHorizontalAlignment.Left;
				Slot slot = button.Slot;
				value = slot;
				AudioOutputDeviceInfo audioOutputDeviceInfo = slot.AttachComponent<AudioOutputDeviceInfo>();
				// The label starts as the driver name and is then driven by the info component,
				// which holds the same index.
				button.Label.Content.DriveFrom(audioOutputDeviceInfo.DeviceName);
				button.ConvertTintToAdditive();
				button.SetupValueSet(SelectedDeviceIndex, i, new OptionDescription<int>
				{
					color = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR
				}, new OptionDescription<int>
				{
					color = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR
				});
				audioOutputDeviceInfo.DeviceIndex.Value = i;
				_deviceButtons.Add(audioOutputDriver, slot);
			}
		}
	}
}
