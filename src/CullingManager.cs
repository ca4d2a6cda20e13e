/*
 * Keeps the world it was given and reaches that world's engine, which is null when World is null.
 */
namespace FenrefenEngine;

public class CullingManager
{
	public World World { get; private set; }

	public Engine Engine => World?.Engine;

	public CullingManager(World world)
	{
		World = world;
	}
}
