using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FenrefenEngine;
using SkyFrost.Base;
using Xunit;

namespace FenrefenEngine.Tests;

/// <summary>
/// A world hosted as a session and joined over the engine's LNL transport on loopback. Bans are
/// kept in the settings, which every engine of the process shares, so these run one after another
/// with the userspace tests, and each engine shuts down so that the next one's settings become the
/// active ones.
/// </summary>
[Collection("Userspace")]
public class SessionTests
{
	private static async Task<Engine> StartEngine()
	{
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }));
		World userspace = Userspace.UserspaceWorld;
		if (userspace.GetGloballyRegisteredComponent<SettingManagersManager>() == null)
		{
			userspace.RunSynchronously(delegate
			{
				userspace.AddSlot("Settings").AttachComponent<SettingManagersManager>();
			});
		}
		// Until this engine's settings are made, the active ones may be an earlier engine's.
		Assert.True(await UpdateUntil(engine, () => Settings.GetActiveSetting<UserRestrictionsSettings>()?.World == userspace));
		return engine;
	}

	/// <summary>
	/// Runs engine updates, giving the network threads time between them, until the condition
	/// holds or a minute passed: a loaded machine gives the network threads less time, so the
	/// wait is counted in time, not in updates.
	/// </summary>
	private static async Task<bool> UpdateUntil(Engine engine, Func<bool> condition)
	{
		System.Diagnostics.Stopwatch time = System.Diagnostics.Stopwatch.StartNew();
		for (int i = 0; time.Elapsed < TimeSpan.FromMinutes(1) && !condition(); i++)
		{
			// Frame times vary, as a running program's do.
			engine.RunUpdateLoop((1 + i % 2) / 60f);
			await Task.Delay(10);
		}
		return condition();
	}

	/// <summary>
	/// A world open to anyone, hosted on an LNL port the system picks; its loopback address. It is
	/// hidden from listing, so that it is not announced on the local network: the tests' traffic
	/// stays on loopback.
	/// </summary>
	private static Uri Host(World world)
	{
		world.AccessLevel = SessionAccessLevel.Anyone;
		world.HideFromListing = true;
		Session session = world.StartSession();
		LNL_Listener listener = session.Connections.Listener.Listeners.OfType<LNL_Listener>().First();
		return new Uri($"lnl://127.0.0.1:{listener.Port}");
	}

	[Fact]
	public async Task JoinJob_JoinerByUrlIsGrantedAndLeavingRemovesItsUser()
	{
		Engine engine = await StartEngine();
		World host = Userspace.StartLocal(null);
		Uri address = Host(host);
		Assert.True(host.IsSynchronized);

		World joiner = engine.WorldManager.StartLocal();
		_ = Session.JoinSession(joiner, new Uri[1] { address });
		Assert.True(await UpdateUntil(engine, () => host.UserCount == 2));
		User joined = host.AllUsers.Single((User u) => !u.IsHost);
		Assert.Equal(engine.LocalDB.MachineID, joined.MachineID);
		Assert.Equal(engine.LocalUserName, joined.UserName);
		Assert.True(host.Session.Connections.TryGetConnection(joined, out IConnection _));

		// The joiner leaves by closing its world, which closes its connection to the host.
		IConnection toHost = joiner.Session.Connections.HostConnection;
		joiner.Destroy();
		Assert.False(toHost.IsOpen);
		Assert.True(await UpdateUntil(engine, () => host.UserCount == 1));
		Assert.True(joined.IsDestroyed);
		await engine.Shutdown();
	}

	[Fact]
	public async Task BanJob_BannedUserIsRemovedAndRefusedWhenJoiningAgain()
	{
		Engine engine = await StartEngine();
		World host = Userspace.StartLocal(null);
		Uri address = Host(host);
		_ = Session.JoinSession(engine.WorldManager.StartLocal(), new Uri[1] { address });
		Assert.True(await UpdateUntil(engine, () => host.UserCount == 2));
		User joined = host.AllUsers.Single((User u) => !u.IsHost);
		UserFingerprint fingerprint = new UserFingerprint(joined);
		try
		{
			host.RunSynchronously(joined.Ban);
			// The kick is immediate; the ban is written to the settings on the userspace world's
			// next update.
			Assert.True(await UpdateUntil(engine, () => host.UserCount == 1 && BanManager.IsBanned(fingerprint)));

			Task<bool> rejoin = Session.JoinSession(engine.WorldManager.StartLocal(), new Uri[1] { address });
			Assert.True(await UpdateUntil(engine, () => rejoin.IsCompleted));
			Assert.False(await rejoin);
			Assert.Equal(1, host.UserCount);
		}
		finally
		{
			BanManager.RemoveBan(fingerprint);
			await engine.Shutdown();
		}
	}

	[Fact]
	public async Task BanJob_AMachineBannedBeforeItsUserSignedInIsUnbannedByTheUser()
	{
		Engine engine = await StartEngine();
		UserFingerprint machine = new UserFingerprint(null, null, "Machine-A", null);
		UserFingerprint user = new UserFingerprint("Someone", "U-Someone", "Machine-A", null);
		try
		{
			BanManager.Ban(machine);
			Assert.True(await UpdateUntil(engine, () => BanManager.IsBanned(machine)));
			BanManager.RemoveBan(user);
			Assert.True(await UpdateUntil(engine, () => BanManager.CurrentRestrictions.Entries.Any((UserRestrictionsSettings.Entry e) => e.UserId.Value == "U-Someone")));
			Assert.False(BanManager.IsBanned(user));
		}
		finally
		{
			BanManager.RemoveBan(machine);
			await engine.Shutdown();
		}
	}

	[Fact]
	public async Task SyncJob_JoinerTakesTheHostsWorldAndFieldChangesReachTheOtherSide()
	{
		Engine engine = await StartEngine();
		Slot box = null;
		World host = Userspace.StartLocal(delegate(World w)
		{
			box = w.AddSlot("Box");
		});
		Uri address = Host(host);
		World joiner = engine.WorldManager.StartLocal();
		Task<bool> join = Session.JoinSession(joiner, new Uri[1] { address });
		Assert.True(await UpdateUntil(engine, () => join.IsCompleted));
		Assert.True(await join);
		Assert.False(joiner.IsAuthority);
		Assert.Equal(2, joiner.UserCount);
		Assert.NotSame(joiner.HostUser, joiner.LocalUser);
		Slot copy = Assert.IsType<Slot>(joiner.ReferenceController.GetObjectOrNull(box.ReferenceID));
		Assert.Equal("Box", copy.Name);

		host.RunSynchronously(delegate
		{
			box.Name = "Moved";
		});
		Assert.True(await UpdateUntil(engine, () => copy.Name == "Moved"));
		joiner.RunSynchronously(delegate
		{
			copy.Name = "Back";
		});
		Assert.True(await UpdateUntil(engine, () => box.Name == "Back"));

		// The host's own changes pass its permission checks: a copy follows its source.
		ValueField<float> source = null;
		ValueField<float> target = null;
		host.RunSynchronously(delegate
		{
			source = box.AttachComponent<ValueField<float>>();
			target = box.AttachComponent<ValueField<float>>();
			ValueCopy<float> valueCopy = box.AttachComponent<ValueCopy<float>>();
			valueCopy.Source.Target = source.Value;
			valueCopy.Target.Target = target.Value;
			source.Value.Value = 3f;
		});
		Assert.True(await UpdateUntil(engine, () => target?.Value.Value == 3f));

		// The joiner's write to the driven field does not hold on either side; its rename after it
		// shows that the host had its changes.
		ValueField<float> targetCopy = null;
		Assert.True(await UpdateUntil(engine, () => (targetCopy = joiner.ReferenceController.GetObjectOrNull(target.ReferenceID) as ValueField<float>)?.Value.Value == 3f));
		joiner.RunSynchronously(delegate
		{
			targetCopy.Value.Value = 5f;
			copy.Name = "After";
		});
		Assert.True(await UpdateUntil(engine, () => box.Name == "After"));
		Assert.Equal(3f, target.Value.Value);
		Assert.Equal(3f, targetCopy.Value.Value);

		// A slot the joiner keeps local is not sent: the host, whose own local elements have the
		// same IDs, goes on taking the joiner's changes.
		Slot local = null;
		joiner.RunSynchronously(delegate
		{
			local = copy.AddLocalSlot("Local");
			copy.Name = "Local";
		});
		Assert.True(await UpdateUntil(engine, () => box.Name == "Local"));
		Assert.False(host.ReferenceController.GetObjectOrNull(local.ReferenceID) is Slot { Parent: null });

		// Both sides add network stats of the joiner's user at once: each keeps the other's.
		User joined = host.AllUsers.Single((User u) => !u.IsHost);
		host.RunSynchronously(() => joined.SetNetworkStatistic("Host", 1));
		joiner.RunSynchronously(() => joiner.LocalUser.SetNetworkStatistic("Joiner", 2));
		static bool Has(User user, string name, int value) => user.NetworkStats.TryGetElement(name, out SyncVar stat) && stat.TryGetValue(out int v) && v == value;
		Assert.True(await UpdateUntil(engine, () => new User[2] { joined, joiner.LocalUser }.All((User u) => Has(u, "Host", 1) && Has(u, "Joiner", 2))));
		await engine.Shutdown();
	}

	[Fact]
	public async Task FindJob_TheSessionIsFoundByItsIdWithTheAddressesItListensAt()
	{
		Engine engine = await StartEngine();
		World host = Userspace.StartLocal(null);
		Host(host);
		LNL_Listener listener = host.Session.Connections.Listener.Listeners.OfType<LNL_Listener>().Last();
		// Listed, it is announced to this machine, where the engine's LAN listener hears it.
		host.HideFromListing = false;
		Assert.True(await UpdateUntil(engine, () => engine.Cloud.Sessions.TryGetInfo(host.SessionId)?.IsOnLAN == true));
		WorldStartSettings found = await new SessionJoinParameters { SessionID = host.SessionId.ToUpperInvariant(), LanOnly = true }.GenerateStartSettings(engine, 1);
		Assert.Contains(listener.LocalUris.Single(), found.URIs);
		await engine.Shutdown();
	}

	[Fact]
	public async Task TcpJob_TheHostListensOnTcpTooAndAJoinerJoinsThere()
	{
		Engine engine = await StartEngine();
		World host = Userspace.StartLocal(null);
		Host(host);
		TCP_Listener listener = host.Session.Connections.Listener.Listeners.OfType<TCP_Listener>().First();
		Task<bool> join = Session.JoinSession(engine.WorldManager.StartLocal(), new Uri[1] { new Uri($"tcp://127.0.0.1:{listener.Port}") });
		Assert.True(await UpdateUntil(engine, () => join.IsCompleted));
		Assert.True(await join);
		Assert.True(await UpdateUntil(engine, () => host.UserCount == 2));
		await engine.Shutdown();
	}

	[Fact]
	public async Task TcpJob_ClosingTheListenerClosesItsConnections()
	{
		Engine engine = await StartEngine();
		World host = Userspace.StartLocal(null);
		Host(host);
		TCP_Listener listener = host.Session.Connections.Listener.Listeners.OfType<TCP_Listener>().First();
		Assert.True(listener.IsActive);
		Task<bool> join = Session.JoinSession(engine.WorldManager.StartLocal(), new Uri[1] { new Uri($"tcp://127.0.0.1:{listener.Port}") });
		Assert.True(await UpdateUntil(engine, () => join.IsCompleted));
		Assert.True(await join);
		listener.Close();
		Assert.False(listener.IsActive);
		Assert.True(await UpdateUntil(engine, () => host.UserCount == 1));
		await engine.Shutdown();
	}

	[Fact]
	public async Task RoleJob_ASpectatorMayNotEnableEditModeABuilderMay()
	{
		Engine engine = await StartEngine();
		Slot box = null;
		World host = Userspace.StartLocal(delegate(World w)
		{
			PermissionHelper.SetupCommonRoles(w);
			box = w.AddSlot("Box");
		});
		Uri address = Host(host);
		World joiner = engine.WorldManager.StartLocal();
		Task<bool> join = Session.JoinSession(joiner, new Uri[1] { address });
		Assert.True(await UpdateUntil(engine, () => join.IsCompleted));
		Assert.True(await join);
		User joined = host.AllUsers.Single((User u) => !u.IsHost);
		// A joiner without an account takes the anonymous role.
		Assert.True(await UpdateUntil(engine, () => joined.Role?.RoleName.Value == "Spectator"));
		Assert.True(await UpdateUntil(engine, () => joiner.LocalUser.Role?.RoleName.Value == "Spectator"));
		Slot copy = (Slot)joiner.ReferenceController.GetObjectOrNull(box.ReferenceID);

		joiner.RunSynchronously(delegate
		{
			joiner.LocalUser.EditMode = true;
			copy.Name = "Refused";
		});
		Assert.True(await UpdateUntil(engine, () => box.Name == "Refused"));
		Assert.False(joiner.LocalUser.EditMode);
		Assert.False(joined.EditMode);

		host.RunSynchronously(delegate
		{
			joined.Role = host.Permissions.FindRoleByName("Builder");
		});
		Assert.True(await UpdateUntil(engine, () => joiner.LocalUser.Role?.RoleName.Value == "Builder"));
		joiner.RunSynchronously(delegate
		{
			joiner.LocalUser.EditMode = true;
		});
		Assert.True(await UpdateUntil(engine, () => joined.EditMode));
		Assert.Equal(2, host.UserCount);
		await engine.Shutdown();
	}
}
