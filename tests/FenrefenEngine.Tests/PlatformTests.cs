/*
 * Drives live engines through their platform features and checks the results from outside, on
 * loopback sockets and in the file system. The features covered are OSC receiving and sending, a
 * websocket client, video textures, photos and screenshots, the media relay interface, thumbnails,
 * devices that are absent, lip sync and the platform connector. Most tests start their engine
 * through StartAsync, which waits until that engine's host access settings are the active ones.
 * They then pump frames with Updates and poll, for a bounded number of frames, for an asynchronous
 * result. The tests that save into a Pictures folder return early when not on Linux.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;
using Rug.Osc;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// OSC, video textures and the platform connectors. The host access settings are shared by every
/// engine of the process, so these run one after another with the userspace tests.
/// </summary>
[Collection("Userspace")]
public class PlatformTests
{
	/// <summary>
	/// Creates an engine in a fresh temp folder with the given device and makes sure the userspace
	/// world has a setting manager. It then runs up to 100 frames until the active
	/// HostAccessSettings belong to this engine, and returns a new local world started through the
	/// userspace.
	/// </summary>
	private static async Task<(Engine engine, World world)> StartAsync(string device = "headless")
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", device }));
		World userspace = Userspace.UserspaceWorld;
		// The manager is attached only when none is registered globally. The slot is added inside
		// RunSynchronously on the userspace world.
		if (userspace.GetGloballyRegisteredComponent<SettingManagersManager>() == null)
		{
			userspace.RunSynchronously(delegate
			{
				userspace.AddSlot("Settings").AttachComponent<SettingManagersManager>();
			});
		}
		// Engines of other tests stay alive: wait until this engine's own settings are the active ones.
		for (int i = 0; i < 100 && Settings.GetActiveSetting<HostAccessSettings>()?.Engine != engine; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
		return (engine, Userspace.StartLocal(null));
	}

	/// <summary>
	/// Runs count frames of 1/60 s each. After each frame it pauses 10 ms of real time, so sockets,
	/// file writes and tasks can progress between frames. Callers loop over it to poll with a
	/// bounded number of frames.
	/// </summary>
	private static async Task Updates(Engine engine, int count)
	{
		for (int i = 0; i < count; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
	}

	/// <summary>
	/// Binding loopback port 0 lets the operating system pick an unused port. The port is read back
	/// and released when the probe is disposed, which leaves it for the component under test to
	/// bind.
	/// </summary>
	private static int FreeUdpPort()
	{
		using UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
	}

	/// <summary>
	/// The file's bytes once the connector that saves it in the background has closed it, else null.
	/// </summary>
	private static byte[] ReadWhenWritten(string file)
	{
		// Reading can throw IOException while the writer still holds the file. Returning null lets
		// the polling loops try again on a later frame instead of failing the test.
		try
		{
			return File.ReadAllBytes(file);
		}
		catch (IOException)
		{
			return null;
		}
	}

	/// <summary>
	/// Wires one OSC_Field to its handler. The path selects the messages, and the argument index
	/// picks which argument of such a message maps to the target field. The receiver test and the
	/// sender test both use this.
	/// </summary>
	private static OSC_Field<T> AddOscField<T>(Slot slot, OSC_Handler handler, string path, int index, IField<T> field)
	{
		OSC_Field<T> osc = slot.AttachComponent<OSC_Field<T>>();
		osc.Handler.Target = handler;
		osc.Path.Value = path;
		osc.ArgumentIndex.Value = index;
		osc.Field.Target = field;
		return osc;
	}

	[Fact]
	public async Task OscJob_ReceiverSetsFieldsFromAMessage_OnlyOnceThePortIsAllowed()
	{
		(Engine engine, World world) = await StartAsync();
		int port = FreeUdpPort();
		Slot slot = world.AddSlot("OSC");
		OSC_Receiver receiver = slot.AttachComponent<OSC_Receiver>();
		receiver.Port.Value = port;
		receiver.HandlingUser.Target = world.LocalUser;
		ValueField<float> value = slot.AttachComponent<ValueField<float>>();
		ValueField<colorX> color = slot.AttachComponent<ValueField<colorX>>();
		// Both fields share one address, so a single message fills both of them: argument 0 is the
		// float and argument 1 is the color.
		AddOscField(slot, receiver, "/avatar/value", 0, value.Value);
		AddOscField(slot, receiver, "/avatar/value", 1, color.Value);

		using UdpClient client = new UdpClient();
		// The color bytes 255,0,0,255 arrive as colorX(1,0,0,1), with each channel divided by 255,
		// as the later assertion expects.
		byte[] message = new OscMessage("/avatar/value", 0.75f, new OscColor(255, 0, 0, 255)).ToByteArray();
		// Not allowed in the host access settings yet: nothing listens.
		await Updates(engine, 20);
		client.Send(message, message.Length, new IPEndPoint(IPAddress.Loopback, port));
		await Updates(engine, 20);
		Assert.False(receiver.IsListening.Value);
		Assert.Equal(0f, value.Value.Value);

		// The answer for a port is asked once, so the receiver moves to a port that is allowed.
		receiver.Port.Value = FreeUdpPort();
		Settings.GetActiveSetting<HostAccessSettings>().AllowOSC_Receiving(receiver.Port.Value, "test");
		// Polls for up to 200 frames until the receiver's socket opens on the newly allowed port.
		for (int i = 0; i < 200 && !receiver.IsListening.Value; i++)
		{
			await Updates(engine, 1);
		}
		Assert.True(receiver.IsListening.Value);
		// The message is sent again every two frames until the field changes. UDP datagrams sent
		// before the socket is bound are lost.
		for (int i = 0; i < 200 && value.Value.Value != 0.75f; i++)
		{
			client.Send(message, message.Length, new IPEndPoint(IPAddress.Loopback, receiver.Port.Value));
			await Updates(engine, 2);
		}
		Assert.Equal(0.75f, value.Value.Value);
		Assert.Equal(new colorX(1f, 0f, 0f, 1f, Renderite.Shared.ColorProfile.sRGB), color.Value.Value);
		await engine.Shutdown();
	}

	[Fact]
	public async Task OscJob_SenderSendsFieldValues_AsOneMessageWithNullsInTheGaps_AgainOnlyWhenChanged()
	{
		(Engine engine, World world) = await StartAsync();
		using UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		int port = ((IPEndPoint)listener.Client.LocalEndPoint).Port;
		// Allows sending to the listener's loopback port on the active settings, which StartAsync
		// made this engine's.
		Settings.GetActiveSetting<HostAccessSettings>().AllowOSC_Sending("127.0.0.1", port, "test");
		Slot slot = world.AddSlot("OSC");
		OSC_Sender sender = slot.AttachComponent<OSC_Sender>();
		sender.URL.Value = new Uri($"osc://127.0.0.1:{port}");
		sender.HandlingUser.Target = world.LocalUser;
		ValueField<int> count = slot.AttachComponent<ValueField<int>>();
		count.Value.Value = 7;
		ValueField<colorX> color = slot.AttachComponent<ValueField<colorX>>();
		color.Value.Value = new colorX(0f, 1f, 0f, 1f, Renderite.Shared.ColorProfile.sRGB);
		// The fields sit at argument indices 0 and 2, so the message carries 3 arguments. Index 1
		// has no field and goes out as OscNull. The color (0,1,0,1) goes out as the bytes
		// 0,255,0,255.
		AddOscField(slot, sender, "/out", 0, count.Value);
		AddOscField(slot, sender, "/out", 2, color.Value);

		// The receive is started before pumping frames, so the first datagram is caught whenever
		// it arrives.
		Task<UdpReceiveResult> receive = listener.ReceiveAsync();
		for (int i = 0; i < 300 && !receive.IsCompleted; i++)
		{
			await Updates(engine, 1);
		}
		Assert.True(receive.IsCompleted);
		OscMessage first = (OscMessage)OscPacket.Read(receive.Result.Buffer);
		Assert.Equal("/out", first.Address);
		Assert.Equal(3, first.Count);
		Assert.Equal(7, first[0]);
		Assert.Same(OscNull.Value, first[1]);
		OscColor sent = (OscColor)first[2];
		Assert.Equal((0, 255, 0, 255), (sent.R, sent.G, sent.B, sent.A));

		// Unchanged values are not sent again; a change is.
		receive = listener.ReceiveAsync();
		// Ten frames without a change must bring no datagram. Setting count to 8 then has to bring
		// one.
		await Updates(engine, 10);
		Assert.False(receive.IsCompleted);
		count.Value.Value = 8;
		for (int i = 0; i < 300 && !receive.IsCompleted; i++)
		{
			await Updates(engine, 1);
		}
		Assert.Equal(8, ((OscMessage)OscPacket.Read(receive.Result.Buffer))[0]);

		// Sends refused while nothing listens on the port are dropped; sending goes on.
		listener.Dispose();
		for (int i = 0; i < 10; i++)
		{
			count.Value.Value++;
			await Updates(engine, 2);
		}
		using UdpClient again = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
		receive = again.ReceiveAsync();
		for (int i = 0; i < 300 && !receive.IsCompleted; i++)
		{
			count.Value.Value++;
			await Updates(engine, 1);
		}
		Assert.True(receive.IsCompleted);
		await engine.Shutdown();
	}

	[Fact]
	public async Task WebsocketJob_ASendAfterTheClientIsDisabled_FinishesAsNotSent()
	{
		(Engine engine, World world) = await StartAsync();
		// Starting and stopping a listener on port 0 yields a port that nothing listens on. Every
		// connect attempt then fails and is retried every 0.05 s.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Settings.GetActiveSetting<HostAccessSettings>().AllowWebsocket("127.0.0.1", port, "test");
		WebsocketClient client = world.AddSlot("Websocket").AttachComponent<WebsocketClient>();
		client.ConnectRetryInterval.Value = 0.05f;
		client.HandlingUser.Target = world.LocalUser;
		client.URL.Value = new Uri($"ws://127.0.0.1:{port}");
		await Updates(engine, 20);
		client.Enabled = false;
		await Updates(engine, 20);
		Task<bool> send = client.Send("hello");
		// WhenAny against a 5 s delay turns a send that never completes into a failed Assert.Same
		// instead of a hung test.
		Assert.Same(send, await Task.WhenAny(send, Task.Delay(5000)));
		Assert.False(send.Result);
		await engine.Shutdown();
	}

	[Fact]
	public async Task VideoJob_LocalFileReachesTheRenderer_ProviderReportsItReady_NewURLReloads()
	{
		(Engine engine, World world) = await StartAsync();
		// Writes a file of 16 bytes with an .mp4 name. The test expects the headless playback
		// engine to report it loaded and playing.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mp4");
		File.WriteAllBytes(file, new byte[16]);
		Slot slot = world.AddSlot("Video");
		VideoTextureProvider video = slot.AttachComponent<VideoTextureProvider>();
		video.URL.Value = new Uri(file);
		video.Play();
		slot.AttachComponent<UnlitMaterial>().Texture.Target = video;
		for (int i = 0; i < 200 && !video.IsAssetAvailable; i++)
		{
			await Updates(engine, 1);
		}
		Assert.True(video.IsAssetAvailable);
		VideoTexture loaded = video.Asset;
		Assert.True(loaded.IsLoaded);
		Assert.Equal("Headless", loaded.PlaybackEngine);
		Assert.True(video.IsPlaying);

		// A new URL must replace the asset within two frames, even when no file exists there. A
		// null URL must leave the provider with no asset.
		video.URL.Value = new Uri(file + ".2");
		await Updates(engine, 2);
		Assert.NotSame(loaded, video.Asset);
		video.URL.Value = null;
		await Updates(engine, 2);
		Assert.False(video.IsAssetAvailable);
		Assert.Null(video.Asset);
		File.Delete(file);
		await engine.Shutdown();
	}

	[Fact]
	public async Task PhotoJob_RenderedPhotoIsEncoded_AndSavedWithItsMetadataAsAJpegInPictures()
	{
		(Engine engine, World world) = await StartAsync();
		if (!OperatingSystem.IsLinux())
		{
			return;
		}
		// Waits for this engine's OperatingSystemSettings before changing them, the same way
		// StartAsync waits for the host access settings.
		for (int i = 0; i < 100 && Settings.GetActiveSetting<OperatingSystemSettings>()?.Engine != engine; i++)
		{
			await Updates(engine, 1);
		}
		// With false, the photo is saved as .jpg. The file search below and the first-two-byte
		// check rely on that.
		Settings.GetActiveSetting<OperatingSystemSettings>().KeepOriginalScreenshotFormat.Value = false;
		// Starts one second before now, so that a file written within the same second still passes
		// the last-write-time check when timestamps are coarse.
		DateTime start = DateTime.Now.AddSeconds(-1);
		RenderTask shot = new RenderTask(float3.Zero, floatQ.Identity);
		shot.parameters.resolution = new int2(64, 32);
		// Renders a 64×32 image into a PNG asset. The loop below pumps frames until the render
		// task completes.
		Task<Uri> rendered = world.Render.RenderToAsset(shot, "png", 90);
		for (int i = 0; i < 300 && !rendered.IsCompleted; i++)
		{
			await Updates(engine, 1);
		}
		Slot photo = world.AddSlot("Photo");
		photo.AttachComponent<StaticTexture2D>().URL.Value = await rendered;
		PhotoMetadata metadata = photo.AttachComponent<PhotoMetadata>();
		metadata.LocationName.Value = "Test World";
		metadata.TimeTaken.Value = DateTime.UtcNow;
		// ItemName is "Photo in " followed by the location name.
		Assert.Equal("Photo in Test World", metadata.ItemName);
		Task notified = metadata.NotifyOfScreenshot(autoSave: false);

		// Photos are saved under the Pictures folder, in a subfolder named after the cloud
		// platform.
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), engine.Cloud.Platform.Name);
		string saved = null;
		for (int i = 0; i < 300 && saved == null; i++)
		{
			await Updates(engine, 1);
			// Counts only .jpg files written since start that can be read and are not empty. This
			// skips files left by earlier runs and files still being written.
			saved = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.jpg").FirstOrDefault(f => File.GetLastWriteTime(f) >= start && ReadWhenWritten(f)?.Length > 0) : null;
		}
		Assert.True(notified.IsCompletedSuccessfully);
		Assert.NotNull(saved);
		byte[] jpeg = File.ReadAllBytes(saved);
		Assert.Equal((byte)0xFF, jpeg[0]);
		Assert.Equal((byte)0xD8, jpeg[1]);
		File.Delete(saved);
		await engine.Shutdown();
	}

	[Fact]
	public async Task PhotoJob_ImportedAsScreenshot_TakesTheWorldsMetadata_SavedUnderItsTimeTaken()
	{
		(Engine engine, World world) = await StartAsync();
		if (!OperatingSystem.IsLinux())
		{
			return;
		}
		for (int i = 0; i < 100 && Settings.GetActiveSetting<OperatingSystemSettings>()?.Engine != engine; i++)
		{
			await Updates(engine, 1);
		}
		Settings.GetActiveSetting<OperatingSystemSettings>().KeepOriginalScreenshotFormat.Value = false;
		RenderTask shot = new RenderTask(float3.Zero, floatQ.Identity);
		shot.parameters.resolution = new int2(32, 32);
		Task<Uri> rendered = world.Render.RenderToAsset(shot, "png", 90);
		for (int i = 0; i < 300 && !rendered.IsCompleted; i++)
		{
			await Updates(engine, 1);
		}
		Slot slot = world.AddSlot("Photo");
		Uri asset = await rendered;
		// Imports the rendered image with setupScreenshotMetadata. The asserts show that this
		// fills PhotoMetadata from the world: its name as location, the local user as taker, and a
		// single user entry.
		Task<Result> import = slot.StartTask(() => ImageImporter.ImportImage(new ImportItem(asset, "Photo"), slot, setupScreenshotMetadata: true));
		PhotoMetadata metadata = null;
		string saved = null;
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), engine.Cloud.Platform.Name);
		for (int i = 0; i < 300 && saved == null; i++)
		{
			await Updates(engine, 1);
			metadata ??= slot.GetComponent<PhotoMetadata>();
			// The saved name begins with TimeTaken in local time, formatted as year-month-day and
			// then hour.minute.second. Until the metadata component appears, name stays null and
			// no file is searched for.
			string name = metadata?.TimeTaken.Value.ToLocalTime().ToString("yyyy-MM-dd HH.mm.ss");
			saved = name != null && Directory.Exists(folder) ? Directory.GetFiles(folder, name + "*.jpg").FirstOrDefault(f => ReadWhenWritten(f)?.Length > 0) : null;
		}
		Assert.True(import.IsCompletedSuccessfully && import.Result.IsSuccess);
		Assert.Equal(world.Name, metadata.LocationName.Value);
		Assert.Same(world.LocalUser, metadata?.TakenBy.Target);
		Assert.Same(world.LocalUser, Assert.Single(metadata.UserInfos).User.Target);
		Assert.NotNull(saved);
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(saved).Take(2));
		File.Delete(saved);
		await engine.Shutdown();
	}

	[Fact]
	public async Task MediaMTX_WithNoServerToStart_EachCallFailsRatherThanWaiting_AStartedServerRunsOn()
	{
		// Started off the test's thread, so that no engine context holds the awaits below.
		(Engine engine, World _) = await Task.Run(() => StartAsync());
		MediaMTX_Interface mediaMTX = engine.MultimediaServices.MediaMTX;
		// The relay's server isn't shipped, so its start fails; a later call tries again.
		await Assert.ThrowsAnyAsync<Exception>(() => mediaMTX.IsPathOnline("Stream"));
		Task<bool> again = mediaMTX.IsPathOnline("Stream");
		Assert.Same(again, await Task.WhenAny(again, Task.Delay(5000)));
		Assert.True(again.IsFaulted);
		if (OperatingSystem.IsLinux())
		{
			// A server that logs more than its output pipe holds runs on, as its output is read.
			Directory.CreateDirectory(mediaMTX.Folder);
			// The script prints 40000 lines of four bytes each, 160000 bytes in all, and only then
			// creates ready. ready appears only if the output is drained, and IsPathOnline answers
			// false once the process runs.
			File.WriteAllText(mediaMTX.Executable, "#!/bin/sh\nyes log | head -n 40000\ntouch ready\nexec sleep 60\n");
			Assert.False(await mediaMTX.IsPathOnline("Stream"));
			string ready = Path.Combine(mediaMTX.Folder, "ready");
			// Polls for up to 500 × 10 ms, that is 5 s.
			for (int i = 0; i < 500 && !File.Exists(ready); i++)
			{
				await Task.Delay(10);
			}
			Assert.True(File.Exists(ready));
			// With its window shown, through Proton: no bootstrapper runs this program, so it starts
			// directly, and the config read that the stand-in leaves unanswered only warns.
			File.WriteAllText(mediaMTX.Executable, "#!/bin/sh\nexec sleep 60\n");
			// The debug settings are applied before a new interface is constructed, so that the
			// new interface sees both options on. The using declaration below disposes it.
			Task update = Settings.UpdateActiveSettingAsync<DebugSettings>(s =>
			{
				s.ShowMediaMTXWindow.Value = true;
				s.UseProtonForMediaMTX.Value = true;
			});
			for (int i = 0; i < 300 && !update.IsCompleted; i++)
			{
				await Updates(engine, 1);
			}
			using MediaMTX_Interface shown = new MediaMTX_Interface(engine.MultimediaServices);
			Assert.False(await shown.IsPathOnline("Stream"));
		}
		await engine.Shutdown();
	}

	[Fact]
	public async Task PhotoJob_ShiftP_TakesAPhotoOfTheUsersView_InFrontOfThem_SavedToPictures()
	{
		if (!OperatingSystem.IsLinux())
		{
			return;
		}
		// The Pictures folder the connector saves into is one of this test's own.
		string pictures = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(pictures);
		// The variable is set before the engine starts and restored once polling ends, ahead of
		// the asserts. A failing assert therefore cannot leave it pointing at the folder that is
		// deleted afterwards.
		string previous = Environment.GetEnvironmentVariable("XDG_PICTURES_DIR");
		Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", pictures);
		(Engine engine, World world) = await StartAsync("screen");
		Slot spawn = world.AddSlot("Spawn");
		// The avatar builder and the user spawn give the local user a root. The loop below waits
		// for the PhotoCaptureManager on that root.
		spawn.AttachComponent<CommonAvatarBuilder>();
		spawn.AttachComponent<SimpleUserSpawn>();
		// The connector saves once the operating system settings reach it.
		for (int i = 0; i < 300 && (world.LocalUser.Root?.Slot.GetComponent<PhotoCaptureManager>() == null
			|| Settings.GetActiveSetting<OperatingSystemSettings>()?.Engine != engine || Settings.GetActiveSetting<PhotoCaptureSettings>()?.Engine != engine); i++)
		{
			await Updates(engine, 1);
		}
		Settings.GetActiveSetting<PhotoCaptureSettings>().NormalCaptureResolution.Value = new int2(64, 32);
		// Feeds a single input frame with the mouse active and Left Shift and P held.
		engine.InputInterface.UpdateInputs(new FrameStartData { mouse = new MouseState { isActive = true }, keyboard = new KeyboardState { heldKeys = new HashSet<Key> { Key.LeftShift, Key.P } } }, 0.016f);
		string folder = Path.Combine(pictures, engine.Cloud.Platform.Name);
		PhotoMetadata metadata = null;
		string saved = null;
		for (int i = 0; i < 300 && saved == null; i++)
		{
			await Updates(engine, 1);
			metadata ??= world.RootSlot.GetComponentInChildren<PhotoMetadata>();
			saved = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => ReadWhenWritten(f)?.Length > 0) : null;
		}
		Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", previous);
		Assert.Same(world.LocalUser, metadata?.TakenBy.Target);
		// The photo's texture must have the 64×32 capture resolution set above. The photo must be
		// placed within 1 unit of the user's head.
		Assert.Equal(new int2(64, 32), metadata.Slot.GetComponent<StaticTexture2D>().Asset.Size);
		Assert.True(MathX.Distance(world.LocalUser.Root.HeadPosition, metadata.Slot.GlobalPosition) < 1f);
		Assert.NotNull(saved);
		Directory.Delete(pictures, true);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ThumbnailJob_WorldCaptureRendersAPanoramaOfTheAskedSize()
	{
		(Engine engine, World world) = await StartAsync();
		WorldCaptureThumbnailSource source = world.AddSlot("Thumbnail").AttachComponent<WorldCaptureThumbnailSource>();
		// Asks for a 64×32 bitmap and pumps frames until the task completes.
		Task<Elements.Assets.Bitmap2D> thumbnail = source.GetThumbnail(new int2(64, 32));
		for (int i = 0; i < 300 && !thumbnail.IsCompleted; i++)
		{
			await Updates(engine, 1);
		}
		Assert.Equal(new int2(64, 32), (await thumbnail).Size);
		await engine.Shutdown();
	}

	[Fact]
	public async Task AbsentServicesJob_TwitchAndLeapReportUnavailable_TheEngineRunsOn()
	{
		(Engine engine, World world) = await StartAsync();
		TwitchInterface twitch = world.AddSlot("Twitch").AttachComponent<TwitchInterface>();
		string error = null;
		int connecting = 0;
		twitch.OnConnecting += () => connecting++;
		twitch.OnConnectionError += message => error = message;
		twitch.Channel.Value = "somechannel";
		// Within five frames, the interface must raise exactly one connecting event and an error
		// that names the channel.
		await Updates(engine, 5);
		Assert.Equal(1, connecting);
		Assert.Contains("somechannel", error);

		// The driver is created directly, registered and updated once. The test expects
		// IsDeviceActive to be false, and then disposes the driver.
		LeapMotionDriver leap = new LeapMotionDriver();
		leap.RegisterInputs(engine.InputInterface);
		leap.UpdateInputs(1f / 60f);
		Assert.False(leap.IsDeviceActive);
		leap.Dispose();

		await Updates(engine, 2);
		await engine.Shutdown();
	}

	[Fact]
	public void LipSyncJob_ABackendThatFailsToStart_LeavesTheContextUnavailable_AnalysisGivesZeros()
	{
		using OpenLipSyncContext context = new OpenLipSyncContext(0, 0);
		Assert.False(context.IsInitialized);
		// Update still stores the smoothing value although the context is not initialized.
		context.Update(0.5f);
		Assert.Equal(0.5f, context.Smoothing);
		// The weights are filled with ones, so zeros afterwards show that Analyze overwrote every
		// entry.
		float[] analysis = Enumerable.Repeat(1f, (int)Viseme.COUNT).ToArray();
		context.Analyze(new float[] { 0.5f, -0.5f }, analysis);
		Assert.All(analysis, weight => Assert.Equal(0f, weight));
	}

	[Fact]
	public async Task PlatformJob_StartsWithTheLinuxConnector_SteamUnavailable_ScreenshotSavedToPictures()
	{
		(Engine engine, World world) = await StartAsync();
		if (!OperatingSystem.IsLinux())
		{
			return;
		}
		PlatformInterface platform = engine.PlatformInterface;
		Assert.Equal("Linux", platform.PlatformName);
		Assert.Empty(platform.GetConnectors<SteamConnector>());
		Assert.False(SteamConnector.Initialized);

		for (int i = 0; i < 100 && Settings.GetActiveSetting<OperatingSystemSettings>()?.Engine != engine; i++)
		{
			await Updates(engine, 1);
		}
		// With true, the PNG is kept as it is, so the saved copy must equal the source file byte
		// for byte.
		Settings.GetActiveSetting<OperatingSystemSettings>().KeepOriginalScreenshotFormat.Value = true;
		await Updates(engine, 2);
		string shot = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
		// Sixteen random bytes make the copy identifiable among other files in the same folder.
		byte[] data = Guid.NewGuid().ToByteArray();
		File.WriteAllBytes(shot, data);
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), engine.Cloud.Platform.Name);
		platform.NotifyOfScreenshot(world, shot, ScreenshotType.Mono, DateTime.UtcNow);
		string saved = null;
		for (int i = 0; i < 200 && saved == null; i++)
		{
			await Updates(engine, 1);
			saved = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png").FirstOrDefault(f => ReadWhenWritten(f)?.SequenceEqual(data) == true) : null;
		}
		Assert.NotNull(saved);
		File.Delete(saved);
		File.Delete(shot);
		await engine.Shutdown();
	}
}
