using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Decides whether the engine's components may reach a host: by what the user set in the host
/// access settings. A host and port the settings don't decide on would be put to the user; with
/// no one to ask here, such a request is denied (and logged, so it can be allowed in the settings).
/// </summary>
public class HostAccessManager
{
	public Engine Engine { get; }

	public HostAccessManager(Engine engine)
	{
		Engine = engine;
	}

	public async Task<HostAccessPermission> RequestAccessPermission(string host, int port, HostAccessScope scope, string reason)
	{
		HostAccessSettings settings = await Settings.GetActiveSettingAsync<HostAccessSettings>().ConfigureAwait(continueOnCapturedContext: false);
		bool? allowed = settings == null ? null : scope switch
		{
			HostAccessScope.HTTP => settings.CanMakeHTTP_Requests(host, port),
			HostAccessScope.Websocket => settings.CanConnectToWebsocket(host, port),
			HostAccessScope.OSC_Sender => settings.CanSendOSC(host, port),
			HostAccessScope.OSC_Receiver => settings.CanReceiveOSC(port),
			_ => null
		};
		if (allowed.HasValue)
		{
			return allowed.Value ? HostAccessPermission.Allowed : HostAccessPermission.Denied;
		}
		UniLog.Warning($"Access to {host}:{port} ({scope}) is not set in the host access settings, denied. Reason given: {reason}");
		return HostAccessPermission.Denied;
	}
}
