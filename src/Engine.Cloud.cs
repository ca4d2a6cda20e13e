using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The engine's cloud interface (sign-in, contacts, records, sessions), started after input and
/// audio, and updated each engine update.
/// </summary>
public partial class Engine
{
	public EngineSkyFrostInterface Cloud { get; private set; }

	/// <summary>
	/// Saves records to the local database and the cloud, and fetches them.
	/// </summary>
	public RecordManager RecordManager { get; private set; }

	/// <summary>
	/// The platform the cloud serves: its name, schemes and links.
	/// </summary>
	public PlatformProfile PlatformProfile { get; private set; }

	/// <summary>
	/// The application's configuration, read from the engine config file given at launch.
	/// </summary>
	public AppConfig Config { get; private set; }

	/// <summary>
	/// Identifies this installation to the cloud; made once and kept in the local database.
	/// </summary>
	public string UID { get; private set; }

	public Universe Universe => Cloud?.Apps?.Universe;

	public bool InUniverse => Universe != null;

	public string UniverseId => Cloud?.UniverseID;

	partial void StartCloud(LaunchOptions options, List<Task> tasks)
	{
		SetPhase("Cloud");
		RecordManager = new RecordManager(this);
		tasks.Add(CreateCloud(options));
		RunPostInit(() => Task.Run(() => Userspace.RunAutoLogin(this)));
	}

	private async Task CreateCloud(LaunchOptions options)
	{
		Config = options.EngineConfigFile != null && File.Exists(options.EngineConfigFile) ? JsonSerializer.Deserialize<AppConfig>(await File.ReadAllTextAsync(options.EngineConfigFile).ConfigureAwait(continueOnCapturedContext: false)) : new AppConfig();
		UID = await LocalDB.ReadVariableAsync("Engine.UID").ConfigureAwait(continueOnCapturedContext: false);
		if (UID == null)
		{
			UID = System.Guid.NewGuid().ToString("N");
			await LocalDB.WriteVariableAsync("Engine.UID", UID).ConfigureAwait(continueOnCapturedContext: false);
		}
		SkyFrostConfig config = options.OverrideCloudProfile ?? SkyFrostConfig.Default;
		if (options.UniverseId != null)
		{
			config.UniverseId = options.UniverseId;
		}
		PlatformProfile = config.Platform ?? PlatformProfile.Default;
		config.Platform = PlatformProfile;
		Cloud = await EngineSkyFrostInterface.Create(this, UID, config).ConfigureAwait(continueOnCapturedContext: false);
		// The app's and the platform's names and links that every locale string may name.
		LocaleResource.UpdateGlobalLocaleArguments(this);
		UniLog.Log($"Cloud interface started for {PlatformProfile.Name}{(InUniverse ? ", universe " + Universe.Name : "")}");
	}

	partial void UpdateCloud()
	{
		Cloud?.Update();
	}
}
