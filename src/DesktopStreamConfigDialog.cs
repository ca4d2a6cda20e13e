/*
 * Builds a modal dialog for streaming one display, with an audio toggle and option buttons for
 * FPS, vertical resolution and bitrate, each bound to a synced field. Initialize must be called
 * with the display before Start is pressed, because OnStartStreaming reads _display. Start copies
 * the chosen values and gets a shared token from DesktopStreamTokenManager for the focused world
 * and this display. On that world it then either reports a refusal or attaches a
 * SharedDesktopTexture and spawns a video stream interface in local user space.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class DesktopStreamConfigDialog : Component
{
	public readonly Sync<bool> DesktopAudio;

	public readonly Sync<int> FPS;

	public readonly Sync<int> VerticalResolution;

	public readonly Sync<float> BitrateMbps;

	private Display _display;

	public override bool UserspaceOnly => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Audio streaming starts switched on.
		DesktopAudio.Value = true;
	}

	public void Initialize(Display display)
	{
		_display = display;
		// FPS is preset to 60, one of the three offered choices.
		FPS.Value = 60;
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		Slot.SetContainerTitle("Desktop.Stream.Title".AsLocaleKey());
		ui.VerticalLayout(4f);
		ui.Style.MinHeight = 48f;
		// The index is shown 1-based, so DisplayIndex 0 appears as 1.
		ui.Text("Desktop.Stream.Display".AsLocaleKey(("index", (display.DisplayIndex + 1).ToString()), ("width", display.Rect.Size.x), ("height", display.Rect.Size.y)));
		ui.Checkbox("Desktop.Stream.Audio".AsLocaleKey()).TargetState.Target = DesktopAudio;
		ui.HorizontalLayout(4f);
		ui.Style.MinHeight = 48f;
		ui.Text("Desktop.Stream.FPS".AsLocaleKey());
		FPS.GenerateButtonOptions(ui, new List<int> { 15, 30, 60 }, new OptionDescription<int>
		{
			color = RadiantUI_Constants.HIGHLIGHT_COLOR
		}, new OptionDescription<int>
		{
			color = RadiantUI_Constants.BUTTON_COLOR
		}, delegate(int value, Button button)
		{
			button.ConvertTintToAdditive();
		});
		// Ends the FPS row and returns to the outer vertical layout. The resolution and bitrate
		// sections repeat this label, row and NestOut pattern.
		ui.NestOut();
		ui.Style.MinHeight = 32f;
		ui.Text("Desktop.Stream.Resolution".AsLocaleKey());
		ui.Style.MinHeight = 48f;
		ui.HorizontalLayout(4f);
		// Picks the largest of 1080, 720 and 480 that fits the display height. A 900-pixel-tall
		// display gets 720, and a 2160-tall display gets 1080, so 2160 is never the default.
		if (display.Resolution.y >= 1080)
		{
			VerticalResolution.Value = 1080;
		}
		else if (display.Resolution.y >= 720)
		{
			VerticalResolution.Value = 720;
		}
		else
		{
			VerticalResolution.Value = 480;
		}
		VerticalResolution.GenerateButtonOptions(ui, new List<int> { 2160, 1080, 720, 480 }, new OptionDescription<int>
		{
			color = RadiantUI_Constants.HIGHLIGHT_COLOR
		}, new OptionDescription<int>
		{
			color = RadiantUI_Constants.BUTTON_COLOR
		}, delegate(int value, Button button)
		{
			// Options taller than the display are disabled. On a 1440-tall display, the 2160
			// ("4K") button is disabled.
			if (value > display.Resolution.y)
			{
				button.Enabled = false;
			}
			else
			{
				button.ConvertTintToAdditive();
			}
		}, null, new List<LocaleString> { "4K", "1080p", "720p", "480p" });
		ui.NestOut();
		ui.Style.MinHeight = 32f;
		ui.Text("Desktop.Stream.Bitrate".AsLocaleKey());
		ui.Style.MinHeight = 48f;
		ui.HorizontalLayout(4f);
		// Bitrate starts at 3 Mbps.
		BitrateMbps.Value = 3f;
		BitrateMbps.GenerateButtonOptions(ui, new List<float> { 1f, 2f, 3f, 5f, 10f }, new OptionDescription<float>
		{
			color = RadiantUI_Constants.HIGHLIGHT_COLOR
		}, new OptionDescription<float>
		{
			color = RadiantUI_Constants.BUTTON_COLOR
		}, delegate(float value, Button button)
		{
			if (value > (float)display.Resolution.y)
			{
				button.Enabled = false;
			}
			else
			{
				button.ConvertTintToAdditive();
			}
		}, (float v) => $"{v:F0} Mbps");
		ui.NestOut();
		ui.Style.MinHeight = 64f;
		ui.HorizontalLayout(4f);
		ui.Button("General.Cancel".AsLocaleKey(), OnCancel);
		ui.Button("Desktop.Stream.Start".AsLocaleKey(), OnStartStreaming);
		ui.NestOut();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCancel(IButton button, ButtonEventData eventData)
	{
		Slot.CloseModalOverlay();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnStartStreaming(IButton button, ButtonEventData eventData)
	{
		// Choices are copied into locals so the deferred delegate uses the values as they were at
		// click time and does not read the dialog's fields later.
		World world = base.Engine.WorldManager.FocusedWorld;
		int vertRes = VerticalResolution.Value;
		float bitrate = BitrateMbps.Value;
		int fps = FPS.Value;
		bool audio = DesktopAudio.Value;
		// The token is created on behalf of this dialog's world but stored under the focused
		// world. A second start for the same display in the same world reuses the same token.
		PriviledgedResourceToken token = DesktopStreamTokenManager.GetTokenOrCreate(base.World, world, _display);
		world.RunSynchronously(delegate
		{
			// If streaming isn't allowed, the token is disposed and no texture or slot is created.
			if (!world.CanSpawnVideoStreams())
			{
				NotificationMessage.SpawnTextMessage("Not allowed to stream videos", colorX.Red);
				token.Dispose();
			}
			else
			{
				SharedDesktopTexture desktop = world.LocalUser.AttachComponent<SharedDesktopTexture>();
				desktop.Initialize(token, _display, vertRes, fps, bitrate, audio);
				Slot streamSlot = world.LocalUserSpace.AddSlot("Desktop Stream");
				world.Coroutines.StartTask(async delegate
				{
					// The stream slot is not saved with the world and is placed in front of the
					// user.
					streamSlot.PersistentSelf = false;
					streamSlot.PositionInFrontOfUser();
					try
					{
						// The fallback throws, so a failed spawn lands in the catch, which
						// destroys both the slot and the desktop texture.
						VideoStreamInterface videoInterface = await streamSlot.SpawnEntity<VideoStreamInterface>(SkyFrost.Base.FavoriteEntity.VideoStream, (Slot s) => throw new NotSupportedException("Fallback is not supported"));
						videoInterface.SetSource(desktop, desktop, desktop.EnabledField);
						// The interface is removed when the desktop texture is destroyed or when
						// the local user leaves.
						videoInterface.Slot.DestroyWhenDestroyed(desktop);
						videoInterface.Slot.DestroyWhenUserLeaves(world.LocalUser);
						// Revoking the token destroys the interface, with the destroy run on the
						// target world.
						token.OnRevoked += delegate
						{
							world.RunSynchronously(videoInterface.Slot.Destroy, false);
						};
					}
					catch (Exception ex)
					{
						UniLog.Error("Exception when spawning video stream:\n" + ex);
						streamSlot.Destroy();
						desktop.Destroy();
					}
				});
			}
		}, false);
		// The dialog closes at once and does not wait for the spawn task.
		Slot.CloseModalOverlay();
	}

	public DesktopStreamConfigDialog()
	{
		DesktopAudio = new Sync<bool>();
		FPS = new Sync<int>();
		VerticalResolution = new Sync<int>();
		BitrateMbps = new Sync<float>();
	}

	// Indexes 0–2 are the base fields and 3–6 follow this class's field order. Other indexes
	// throw.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => DesktopAudio, 
			4 => FPS, 
			5 => VerticalResolution, 
			6 => BitrateMbps, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DesktopStreamConfigDialog __New()
	{
		return new DesktopStreamConfigDialog();
	}
}
