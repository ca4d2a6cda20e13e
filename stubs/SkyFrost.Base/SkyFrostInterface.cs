// Stand-in for the cloud client library (SkyFrost.Base): the client object and its managers. The
// stand-in connects to nothing: its managers keep their state in an in-memory store that lives as
// long as the interface, and sign-in works only for accounts in that store.
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum NodePreference
{
	Closest,
	Any
}

/// <summary>
/// A message users submitted to show when someone exits the application.
/// </summary>
public class ExitMessage
{
	public string Message { get; set; }

	public string AddedByUserId { get; set; }
}

public class SkyFrostInterface
{
	internal CloudStore Store { get; } = new CloudStore();

	/// <summary>
	/// Identifies this client installation.
	/// </summary>
	public string UID { get; }

	public string SecretMachineId { get; }

	public SkyFrostConfig Config { get; }

	public PlatformProfile Platform { get; }

	public ProductInfoHeaderValue UserAgent { get; }

	/// <summary>
	/// The proxy from the configuration, or null for none.
	/// </summary>
	public WebProxy Proxy { get; }

	public string UniverseID { get; set; }

	public NodePreference NodePreference { get; set; }

	public UserSessionManager Session { get; }

	public UsersManager Users { get; }

	public SecurityManager Security { get; }

	public UserStatusManager Status { get; }

	public SessionsManager Sessions { get; }

	public ContactsManager Contacts { get; }

	public MessagesManager Messages { get; }

	public RecordsManager Records { get; }

	public StorageManager Storage { get; }

	public VariablesManager Variables { get; }

	public GroupsManager Groups { get; }

	public ProfileManager Profile { get; }

	public AssetInterface Assets { get; }

	public StatsManager Stats { get; }

	public VisitsManager Visits { get; }

	public MigrationManager Migration { get; }

	public HubClient HubClient { get; }

	public HubStatusController HubStatusController { get; }

	public INetworkNodeManager NetworkNodes { get; }

	public User CurrentUser => Session.CurrentUser;

	public string CurrentUserID => Session.CurrentUserID;

	public string CurrentUsername => Session.CurrentUsername;

	public SkyFrostInterface(string uid, string secretMachineId, SkyFrostConfig config)
	{
		UID = uid;
		SecretMachineId = secretMachineId;
		Config = config ?? SkyFrostConfig.Default;
		Platform = Config.Platform ?? PlatformProfile.Default;
		UniverseID = Config.UniverseId;
		UserAgent = Config.BuildUserAgent();
		if (!string.IsNullOrWhiteSpace(Config.ProxyConfig?.Address))
		{
			Proxy = new WebProxy(Config.ProxyConfig.Address);
			if (Config.ProxyConfig.Username != null)
			{
				Proxy.Credentials = new NetworkCredential(Config.ProxyConfig.Username, Config.ProxyConfig.Password);
			}
		}
		Session = new UserSessionManager(this);
		Users = new UsersManager(this);
		Security = new SecurityManager(this);
		Status = new UserStatusManager(this);
		Sessions = new SessionsManager(this);
		Contacts = new ContactsManager(this);
		Messages = new MessagesManager(this);
		Records = new RecordsManager(this);
		Storage = new StorageManager(this);
		Variables = new VariablesManager(this);
		Groups = new GroupsManager(this);
		Profile = new ProfileManager(this);
		Assets = new AssetInterface(this);
		Stats = new StatsManager(this);
		Visits = new VisitsManager(this);
		Migration = new MigrationManager(this);
		HubClient = new HubClient(this);
		HubStatusController = new HubStatusController(this);
		NetworkNodes = new NetworkNodeManager(this);
	}

	/// <summary>
	/// Advances the managers that work over time; call once per application update.
	/// </summary>
	public virtual void Update()
	{
		Status.Update();
	}

	/// <summary>
	/// The metadata of the given type stored for assets, looked up by signature.
	/// </summary>
	public AssetMetadataBatch<T> MetadataBatch<T>() where T : class => new AssetMetadataBatch<T>(this);

	/// <summary>
	/// A random message among those submitted; null when there are none.
	/// </summary>
	public Task<ExitMessage> GetRandomExitMessage()
	{
		ExitMessage[] messages = Stats.ExitMessages;
		return Task.FromResult(messages.Length == 0 ? null : messages[Random.Shared.Next(messages.Length)]);
	}

	internal async Task RunOnLogin()
	{
		await OnLogin().ConfigureAwait(false);
	}

	internal Task RunOnLogout(bool isManual) => OnLogout(isManual);

	/// <summary>
	/// Runs after a sign-in.
	/// </summary>
	protected virtual Task OnLogin() => Task.CompletedTask;

	/// <summary>
	/// Runs after a sign-out; <paramref name="isManual"/> when the user asked for it.
	/// </summary>
	protected virtual Task OnLogout(bool isManual) => Task.CompletedTask;

	/// <summary>
	/// Runs when the session token was renewed.
	/// </summary>
	public virtual Task OnSessionTokenRefresh() => Task.CompletedTask;

	/// <summary>
	/// Whether to open the anonymous connection to the notification hub before any sign-in.
	/// </summary>
	protected virtual Task<bool> RunInitialAnonymousHubConnection() => Task.FromResult(true);

	/// <summary>
	/// Writes a configuration file the cloud hands out, relative to the application.
	/// </summary>
	protected virtual void InstallConfigFile(string path, string content)
	{
	}
}
