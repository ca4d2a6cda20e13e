namespace FenrefenEngine;

/// <summary>
/// Finds and loads the assets the worlds ask for, for the whole engine.
/// </summary>
public class AssetManager
{
	public Engine Engine { get; private set; }

	public AssetManager(Engine engine)
	{
		Engine = engine;
	}
}
