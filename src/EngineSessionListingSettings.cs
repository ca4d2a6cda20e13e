/*
 * Gives the session manager engine-backed listing settings: the cloud interface and universe state
 * are read from the engine on each access, and every session is accepted.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class EngineSessionListingSettings : ISessionListingSettings
{
	private readonly Engine Engine;

	private readonly SessionsManager SessionManager;

	public EngineSkyFrostInterface Cloud => Engine?.Cloud;

	public bool HasUniverse => Engine.InUniverse;

	public string UniverseId => Engine.UniverseId;

	public bool AcceptSession(SessionInfo info)
	{
		return true;
	}

	public EngineSessionListingSettings(Engine engine, SessionsManager manager)
	{
		Engine = engine;
		SessionManager = manager;
	}
}
