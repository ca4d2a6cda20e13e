using System;

namespace FenrefenEngine;

/// <summary>
/// The engine's local multimedia services: the MediaMTX relay that shared video and desktop
/// streams go through (its server starts on first use). Disposing ends them.
/// </summary>
public class MultimediaServiceManager : IDisposable
{
	public Engine Engine { get; private set; }

	public MediaMTX_Interface? MediaMTX { get; private set; }

	public MultimediaServiceManager(Engine engine)
	{
		Engine = engine;
		MediaMTX = new MediaMTX_Interface(this);
	}

	public void Dispose()
	{
		MediaMTX?.Dispose();
		MediaMTX = null;
	}
}
