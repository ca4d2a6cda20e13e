/*
 * Engine-side cloud interface that extends the base client with engine hooks for login, logout,
 * token refresh, proxy testing, config-file installation and local variables. Instances come from
 * Create, which runs the private constructor and then Intialize. Intialize tests the proxy when
 * one is set, builds the apps manager for the configured universe, and clears the universe id when
 * no universe is found. Each Update syncs the read-notification flag from the online status and
 * privacy setting, runs the base update, then refreshes the taskbar icon. Login saves remember-me
 * credentials to the local database, then loads cloud settings, friend favorites and optionally
 * the cloud home before autostart runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

public class EngineSkyFrostInterface : SkyFrostInterface, ILocalVariableAccessor
{
	private string _lastTaskbarIcon;

	public bool Initialized { get; private set; }

	public bool DoNotSendReadStatus { get; private set; }

	public Engine Engine { get; private set; }

	public RecordDirectory InventoryRootDirectory { get; private set; }

	public AppsManager Apps { get; private set; }

	public InviteRequestManager InviteRequests { get; private set; }

	public override void Update()
	{
		try
		{
			// Read notifications are turned off while the user is invisible or while the privacy
			// setting asks not to send them. The flag is pushed to the base messages before their
			// update runs.
			base.Messages.SendReadNotification = base.Status.OnlineStatus != OnlineStatus.Invisible && !DoNotSendReadStatus;
			base.Update();
			UpdateTaskbarIcon();
		}
		catch (Exception value)
		{
			// Exceptions are logged here instead of propagating, so a failing update doesn't
			// escape to the caller.
			UniLog.Error("Exception when updating SkyFrost Interface:\n" + DebugManager.PreprocessException(value));
		}
	}

	private void UpdateTaskbarIcon()
	{
		if (!Engine.RenderSystem.HasRenderer)
		{
			return;
		}
		string iconUrl = base.Profile.CurrentUser?.Profile?.IconUrl;
		// Only a changed icon URL triggers work, so an unchanged icon costs one string comparison
		// per update.
		if (iconUrl == _lastTaskbarIcon)
		{
			return;
		}
		// The URL is recorded before the async load starts, so a slow or failing load isn't
		// retried on later updates unless the URL changes.
		_lastTaskbarIcon = iconUrl;
		// A null, empty or relative URL leaves iconUri null, which clears the overlay icon instead
		// of loading one.
		Uri.TryCreate(iconUrl, UriKind.Absolute, out var iconUri);
		Task.Run(async delegate
		{
			if (iconUri == null)
			{
				await Engine.RenderSystem.ClearOverlayIcon();
			}
			else
			{
				GatherResult gatherResult = await Engine.AssetManager.GatherAsset(iconUri);
				string path = await gatherResult.GetFile();
				if (path != null)
				{
					Bitmap2D icon = Bitmap2D.Load(path, false, Elements.Assets.AlphaHandling.KeepClean, int.MaxValue);
					await Engine.RenderSystem.SetWindowOverlayIcon(icon, base.Profile.CurrentUser?.Username);
				}
			}
		});
	}

	private EngineSkyFrostInterface(Engine engine, string uid, SkyFrostConfig config)
		: base(uid, engine.LocalDB.SecretMachineID, config.WithUserAgent(engine.PlatformProfile.Name, engine.VersionString))
	{
		Engine = engine;
		PlatformProfile.LoadLegacyProfiles(Path.Combine(engine.AppPath, "RuntimeData"));
		// Privacy changes set DoNotSendReadStatus, which Update reads on every call.
		Settings.RegisterValueChanges<MessagingPrivacySettings>(OnPrivacySettingChanged);
		base.Status.StatusSource = new EngineStatusSource(engine, base.Status);
		base.Sessions.ListingSettings = new EngineSessionListingSettings(engine, base.Sessions);
		// Local variable reads and writes are routed to ReadLocalVariable and WriteLocalVariable
		// in this class.
		base.Variables.SetLocalAccessor(this);
	}

	private async Task TestProxy(ProxyConfig config, System.Net.WebProxy proxy)
	{
		// A required proxy is always tested, even when testing wasn't requested; this sets Test on
		// the passed config.
		if (config.Required)
		{
			config.Test = true;
		}
		if (!config.Test)
		{
			return;
		}
		UniLog.Log($"Testing HTTP Proxy for SkyFrost: {config.Address}...");
		bool proxyWorks;
		try
		{
			proxyWorks = await WebProxyUtility.TestProxy(proxy, base.Platform);
		}
		catch (Exception value)
		{
			UniLog.Error("SkyFrost proxy test failed due to: " + value);
			proxyWorks = false;
		}
		if (proxyWorks)
		{
			UniLog.Log("SkyFrost Proxy test success!");
			return;
		}
		UniLog.Warning("SkyFrost proxy test failed.");
		if (config.Required)
		{
			// Only a required proxy aborts initialization; a failed optional proxy just logs a
			// warning.
			throw new FenrefenEngineInitializationException("The SkyFrost proxy test failed and the proxy is marked as required.", "Proxy_Support#SkyFrost_WebProxy_test_failed");
		}
	}

	private async Task Intialize(SkyFrostConfig config)
	{
		if (Initialized)
		{
			// Create calls this once per instance, so reaching here means a second initialization
			// attempt.
			throw new Exception("EngineSkyFrostInterface already initialized!");
		}
		if (base.Proxy != null)
		{
			UniLog.Log("Testing Proxy");
			await TestProxy(config.ProxyConfig, base.Proxy);
		}
		Apps = new AppsManager(this);
		await Apps.Initialize(base.UniverseID);
		InviteRequests = new InviteRequestManager(this);
		if (Apps.Universe == null)
		{
			// No universe was loaded for the configured id, so the client carries on without a
			// universe id.
			base.UniverseID = null;
		}
		Initialized = true;
	}

	public static async Task<EngineSkyFrostInterface> Create(Engine engine, string uid, SkyFrostConfig config)
	{
		EngineSkyFrostInterface engineInterface = new EngineSkyFrostInterface(engine, uid, config);
		UniLog.Log("Initializing EngineSkyFrostInterface");
		await engineInterface.Intialize(config);
		UniLog.Log("EngineSkyFrostInterface Initialized");
		return engineInterface;
	}

	private void OnPrivacySettingChanged(MessagingPrivacySettings settings)
	{
		DoNotSendReadStatus = settings.DoNotSendReadStatus.Value;
	}

	private async Task RememberSession(UserSession session)
	{
		// Stores the user id, token and machine-bound flag under the User.AutoLogin variables of
		// the local database.
		await Engine.LocalDB.WriteVariableAsync("User.AutoLoginId", session.UserId).ConfigureAwait(continueOnCapturedContext: false);
		await Engine.LocalDB.WriteVariableAsync("User.AutoLoginToken", session.SessionToken).ConfigureAwait(continueOnCapturedContext: false);
		await Engine.LocalDB.WriteVariableAsync("User.AutoLoginMachineBound", session.IsMachineBound).ConfigureAwait(continueOnCapturedContext: false);
	}

	public override async Task OnSessionTokenRefresh()
	{
		UserSession session = base.Session.CurrentSession;
		// Credentials are saved again on each refresh, only for remember-me sessions, so the
		// stored token follows the latest one; the write runs in the background and isn't awaited.
		if (session.RememberMe)
		{
			Task.Run(async delegate
			{
				await RememberSession(session).ConfigureAwait(continueOnCapturedContext: false);
			});
		}
	}

	/// <summary>
	/// True only when the engine config, the userspace flag and the head device all allow it, and
	/// the favorites setting, if one is active, doesn't turn it off.
	/// </summary>
	protected bool AutoLoadCloudHome
	{
		get
		{
			if (Engine.Config.DisableCloudHomeAutoLoad)
			{
				return false;
			}
			if (Userspace.DoNotAutoLoadHome)
			{
				return false;
			}
			if (Engine.InputInterface.HeadOutputDevice == Renderite.Shared.HeadOutputDevice.Headless)
			{
				return false;
			}
			FavoritesSettings activeSetting = Settings.GetActiveSetting<FavoritesSettings>();
			if (activeSetting != null && !activeSetting.AutoLoadCloudHome.Value)
			{
				return false;
			}
			return true;
		}
	}

	protected override Task OnLogin()
	{
		UniLog.Log("EngineSkyFrostInterface: OnLogin");
		List<Task> tasks = new List<Task>();
		UserSession session = base.Session.CurrentSession;
		if (session.RememberMe)
		{
			tasks.Add(Task.Run(async delegate
			{
				await RememberSession(session).ConfigureAwait(continueOnCapturedContext: false);
			}));
		}
		// The inventory root is built for the newly signed-in user and set back to null on logout.
		InventoryRootDirectory = new RecordDirectory(base.Session.CurrentUserID, "Inventory", Engine);
		if (session.UserId == "U-SampleUser")
		{
			Settings.GetActiveSetting<CutenessSettings>();
		}
		tasks.Add(Task.Run(async delegate
		{
			// Cloud settings are loaded inside the userspace world, so the coroutine first
			// switches to that world's context with ToWorld.
			Task slow = Userspace.UserspaceWorld.Coroutines.StartTask(async delegate
			{
				await default(ToWorld);
				await Userspace.UserspaceWorld.GetGloballyRegisteredComponent<SettingManagersManager>().LoadCloudSettings();
			});
			// The home is opened only after friend favorites and cloud settings are both ready,
			// since AutoLoadCloudHome reads the favorites setting.
			await Task.WhenAll(base.Profile.EnsureInitialized(FavoriteEntity.Friend), slow);
			if (AutoLoadCloudHome)
			{
				// Polls every 50 ms until a username is available, because the home is opened by
				// both id and username.
				while (string.IsNullOrWhiteSpace(base.Session.CurrentUsername))
				{
					await Task.Delay(50);
				}
				await Userspace.OpenHomeOrCreate(base.Session.CurrentUserID, base.Session.CurrentUsername);
			}
			// Autostart runs whether or not a home was opened.
			Userspace.Current.RunAutostart();
		}));
		// Completes when the credential write, if any, and the whole settings, home and autostart
		// chain have finished.
		return Task.WhenAll(tasks);
	}

	protected override async Task<bool> RunInitialAnonymousHubConnection()
	{
		// Polls every 100 ms until userspace reports whether auto-login is running; the anonymous
		// connection is allowed only when it isn't, e.g. null, then false, returns true.
		while (!Userspace.AutoLoginInProgress.HasValue)
		{
			await Task.Delay(100).ConfigureAwait(continueOnCapturedContext: false);
		}
		return !Userspace.AutoLoginInProgress.Value;
	}

	protected override async Task OnLogout(bool isManual)
	{
		Engine.SessionAnnouncer.Update();
		if (isManual)
		{
			// Only a manual logout saves and unloads cloud settings, and user state is cleared
			// only after that save finishes.
			await Userspace.UserspaceWorld.Coroutines.StartTask(async delegate
			{
				await default(ToWorld);
				await Userspace.UserspaceWorld.GetGloballyRegisteredComponent<SettingManagersManager>().SaveCloudSettingsAndUnload();
			});
		}
		InventoryRootDirectory = null;
		base.Profile.Reset();
	}

	protected override void InstallConfigFile(string path, string content)
	{
		string fullPath = Path.Combine(Engine.AppPath, path);
		// The relative path is resolved under the app path; a failed directory check or file write
		// is logged as a warning instead of thrown.
		if (!Directory.CreateDirectory(Path.GetDirectoryName(fullPath)).Exists)
		{
			UniLog.Warning("Unable to create directory for config file: " + path);
			return;
		}
		try
		{
			File.WriteAllText(fullPath, content);
		}
		catch (Exception value)
		{
			UniLog.Warning("Unable to install config file due to " + value.Message);
		}
	}

	public async Task<CloudVariable> ReadLocalVariable(string path, string defaultValue)
	{
		// The local database's owner id is used as the variable owner, so local values come back
		// shaped like cloud variables.
		string value = await Engine.LocalDB.ReadVariableAsync(path, defaultValue).ConfigureAwait(continueOnCapturedContext: false);
		return new CloudVariable
		{
			Path = path,
			Value = value,
			VariableOwnerId = Engine.LocalDB.LocalOwnerID
		};
	}

	public Task WriteLocalVariable(CloudVariable variable)
	{
		return Engine.LocalDB.WriteVariableAsync(variable.Path, variable.Value);
	}
}
