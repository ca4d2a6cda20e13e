/*
 * Builds a hidden settings panel for picking and testing an audio input device. OnAttach attaches
 * a device stream driven by SelectedDeviceIndex, a non-spatial audio output and a volume meter fed
 * by that stream, then builds the layout and the device list. Each device button writes its list
 * index into SelectedDeviceIndex, and OnChanges turns that index back into a name. In the
 * userspace world, OnCommonUpdate rescans devices every five seconds.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] {"Hidden"})]
public class AudioInputDeviceSelection : Component
{
	// The -1 set in OnAwake matches no device button, since buttons write indices starting from 0.
	public readonly Sync<int> SelectedDeviceIndex;

	public readonly Sync<string> SelectedDeviceName;

	public readonly Sync<bool> UseFilteredData;

	private const int PADDING = 8;

	private const int ITEM_SIZE = 48;

	protected readonly SyncRef<Slot> _deviceButtonRoot;

	protected readonly SyncRef<LocalAudioDeviceStream> _audioStream;

	protected readonly SyncRef<AudioOutput> _audioOutput;

	protected readonly SyncRef<VolumeMeter> _deviceVolume;

	protected readonly SyncRef<FenrefenEngine.UIX.ProgressBar> _volumeBar;

	// Keyed by the input object, so a refresh creates a button only for a device not seen before.
	private Dictionary<AudioInput, Slot> _deviceButtons = new Dictionary<AudioInput, Slot>();

	private DateTime _lastRefresh;

	public void SetupAsSettingSelection()
	{
		AudioSettingSync audioSettingSync = base.Slot.AttachComponent<AudioSettingSync>();
		// Drives the selection from the setting sync's default input device index.
		SelectedDeviceIndex.DriveFrom(audioSettingSync.DefaultAudioInputDeviceIndex, true);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		SelectedDeviceIndex.Value = -1;
		UseFilteredData.Value = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// The ?. passes a null name whenever the lookup finds no device for the index.
		SelectedDeviceName.Value = LocaleHelper.GetLocalized(this, base.AudioSystem.TryGetAudioInput(SelectedDeviceIndex.Value)?.Name);
	}

	private void UpdateDevices()
	{
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(_deviceButtonRoot.Target);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Style.ButtonTextPadding = 8f;
		// On a first pass over three inputs, the buttons get values 0, 1 and 2; a later pass with
		// the same objects only updates their visibility.
		for (int i = 0; i < base.AudioSystem.AudioInputCount; i++)
		{
			AudioInput key = base.AudioSystem.AudioInputs[i];
			if (!_deviceButtons.TryGetValue(key, out var result))
			{
				ui.Style.PreferredHeight = 48f;
				FenrefenEngine.UIX.Button button = ui.Button(in key.Name);
				button.PassThroughVerticalMovement.Value = true;
				button.Label.HorizontalAlign.Value = Elements.Assets.TextHorizontalAlignment.Left;
				Slot slot = button.Slot;
				result = slot;
				// Devices of the same input type share one order offset, which is the type's
				// numeric value.
				slot.OrderOffset = (int)key.InputType;
				AudioInputDeviceInfo audioInputDeviceInfo = slot.AttachComponent<AudioInputDeviceInfo>();
				// The label starts as the device name and is then driven by the info component,
				// which is given the same index below.
				button.Label.Content.DriveFrom(audioInputDeviceInfo.DeviceName);
				button.ConvertTintToAdditive();
				button.SetupValueSet(SelectedDeviceIndex, i, new OptionDescription<int>
				{
					color = RadiantUI_Constants.TAB_ACTIVE_BACKGROUND_COLOR
				}, new OptionDescription<int>
				{
					color = RadiantUI_Constants.TAB_INACTIVE_BACKGROUND_COLOR
				});
				audioInputDeviceInfo.DeviceIndex.Value = i;
				_deviceButtons.Add(key, slot);
			}
			// Applies to new and known buttons alike, hiding inputs that are not connected.
			result.ActiveSelf = key.IsConnected;
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (base.World != Userspace.UserspaceWorld)
		{
			return;
		}
		// _lastRefresh starts at the default DateTime, so the first userspace update rescans at
		// once.
		if ((DateTime.UtcNow - _lastRefresh).TotalSeconds > 5.0)
		{
			base.AudioSystem.RefreshAudioDevices();
			UpdateDevices();
			_lastRefresh = DateTime.UtcNow;
		}
	}

	private void BuildUI()
	{
		base.Slot.DestroyChildren();
		base.Slot.SetContainerTitle("Settings.AudioInputDeviceSettings".AsLocaleKey());
		FenrefenEngine.UIX.UIBuilder ui = new FenrefenEngine.UIX.UIBuilder(base.Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		// The left 0.6 holds the scrolling device list; the right side splits again at 0.4 into
		// the listen toggle and the monitoring view.
		ui.SplitHorizontally(0.6f, out var first, out var second);
		first.AddFixedPadding(8f);
		second.AddFixedPadding(8f);
		ui.NestInto(first);
		ui.ScrollArea();
		ui.VerticalLayout(8f);
		ui.FitContent(FenrefenEngine.UIX.SizeFit.Disabled, FenrefenEngine.UIX.SizeFit.PreferredSize);
		ui.PushStyle();
		ui.Style.PreferredHeight = 48f;
		ui.Text("Settings.AudioInputDeviceSettings.DevicePriorities.Breadcrumb".AsLocaleKey("<b>{0}</b>"));
		ui.PopStyle();
		// UpdateDevices adds its buttons to this layout, below the header text.
		_deviceButtonRoot.Target = ui.Root;
		ui.NestOut();
		ui.NestOut();
		ui.NestInto(second);
		ui.SplitVertically(0.4f, out var testingSide, out var monitoringSide);
		testingSide.AddFixedPadding(8f);
		ui.NestInto(testingSide);
		ui.Panel(colorX.Black.SetA(0.73f));
		ui.VerticalLayout(8f);
		ui.Style.PreferredHeight = 48f;
		ui.Text("Settings.AudioInputDeviceSettings.Testing.Header".AsLocaleKey("<b>{0}</b>"));
		ui.Text("Settings.AudioInputDeviceSettings.Testing.Description".AsLocaleKey()).Size.Value *= 0.75f;
		FenrefenEngine.UIX.Button button = ui.Button("");
		// This is set after the button exists, so it affects only elements built later.
		ui.Style.PreferredHeight = -1f;
		// The output starts disabled, so the stream is heard only while this toggle is on.
		button.SetupToggle(_audioOutput.Target.EnabledField, new OptionDescription<bool>
		{
			label = "Settings.AudioInputDeviceSettings.Testing.StopListeningToInput".AsLocaleKey()
		}, new OptionDescription<bool>
		{
			label = "Settings.AudioInputDeviceSettings.Testing.ListenToInput".AsLocaleKey()
		});
		ui.NestOut();
		ui.NestOut();
		ui.NestOut();
		monitoringSide.AddFixedPadding(8f);
		ui.NestInto(monitoringSide);
		FenrefenEngine.UIX.RectTransform header;
		FenrefenEngine.UIX.RectTransform forceNext;
		FenrefenEngine.UIX.RectTransform volumeBarArea;
		FenrefenEngine.UIX.RectTransform waveformArea;
		ui.HorizontalHeader(48f, out header, out forceNext);
		ui.ForceNext = header;
		ui.Text("Settings.AudioInputDeviceSettings.Testing.Monitoring.Header".AsLocaleKey());
		forceNext.AddFixedPadding(8f, 0f);
		ui.NestInto(forceNext);
		ui.HorizontalHeader(32f, out volumeBarArea, out waveformArea);
		ui.ForceNext = volumeBarArea;
		ui.Panel(colorX.Black);
		FenrefenEngine.UIX.Image image = ui.Image(RadiantUI_Constants.LABEL_COLOR);
		FenrefenEngine.UIX.ProgressBar progressBar = image.Slot.AttachComponent<FenrefenEngine.UIX.ProgressBar>();
		progressBar.SetTarget(image.RectTransform);
		// The bar length follows the meter's reading of the selected stream.
		progressBar.Progress.DriveFrom(_deviceVolume.Target.Volume);
		_volumeBar.Target = progressBar;
		ui.NestOut();
		waveformArea.AddFixedPadding(8f, 0f);
		ui.ForceNext = waveformArea;
		ui.Panel(colorX.Black.SetA(0.73f));
		FenrefenEngine.UIX.RectMesh<AudioSourceWaveformMesh> rectMesh = ui.RectMesh<AudioSourceWaveformMesh>();
		// The waveform reads the same stream that the output and the meter use.
		rectMesh.Mesh.Source.Target = _audioStream.Target;
		rectMesh.Mesh.Color.Value = RadiantUI_Constants.LABEL_COLOR;
		rectMesh.Mesh.Width.Value = 4f;
		ui.NestOut();
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		LocalAudioDeviceStream localAudioDeviceStream = base.Slot.AttachComponent<LocalAudioDeviceStream>();
		localAudioDeviceStream.AudioDeviceIndex.DriveFrom(SelectedDeviceIndex);
		// The monitor stream follows the UseFilteredData field here.
		localAudioDeviceStream.UseFilteredData.DriveFrom(UseFilteredData);
		AudioOutput audioOutput = base.Slot.AttachComponent<AudioOutput>();
		audioOutput.Source.Target = localAudioDeviceStream;
		// Zero spatial blend and no spatialization play the test sound without 3D positioning.
		audioOutput.SpatialBlend.Value = 0f;
		audioOutput.Spatialize.Value = false;
		audioOutput.Enabled = false;
		VolumeMeter volumeMeter = base.Slot.AttachComponent<VolumeMeter>();
		volumeMeter.Source.Target = localAudioDeviceStream;
		volumeMeter.Power.Value = 0.5f;
		volumeMeter.Smoothing.Value = 0.8f;
		_audioStream.Target = localAudioDeviceStream;
		_audioOutput.Target = audioOutput;
		_deviceVolume.Target = volumeMeter;
		// Order matters: BuildUI reads the three references set above, and it sets
		// _deviceButtonRoot before UpdateDevices builds buttons under it.
		base.AudioSystem.RefreshAudioDevices();
		BuildUI();
		UpdateDevices();
	}
}
