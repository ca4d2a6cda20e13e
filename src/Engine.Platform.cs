using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// The engine's link to the platform it runs on (Steam, the operating system) and its local
/// multimedia services.
/// </summary>
public partial class Engine
{
	private MultimediaServiceManager multimediaServices;

	/// <summary>
	/// The local streaming services (the MediaMTX relay), made when first asked for and stopped
	/// when the engine shuts down.
	/// </summary>
	public MultimediaServiceManager MultimediaServices
	{
		get
		{
			if (multimediaServices == null)
			{
				multimediaServices = new MultimediaServiceManager(this);
				OnShutdown += multimediaServices.Dispose;
			}
			return multimediaServices;
		}
	}

	/// <summary>
	/// The launcher that started the engine and looks after its child processes; null when the
	/// engine was started on its own (the bootstrapper isn't part of this program).
	/// </summary>
	public BootstrapperManager BootstrapperManager => null;

	/// <summary>
	/// Brings up the platform connectors that can run here; they are disposed at shutdown.
	/// </summary>
	private async Task StartPlatform()
	{
		SetPhase("Platform");
		PlatformInterface platform = new PlatformInterface();
		await platform.Initialize(this).ConfigureAwait(continueOnCapturedContext: false);
		PlatformInterface = platform;
		OnShutdown += delegate
		{
			// Cleared first: a disposed interface has no connectors left to update.
			PlatformInterface = null;
			platform.Dispose();
		};
	}
}
