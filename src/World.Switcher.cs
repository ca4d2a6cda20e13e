namespace FenrefenEngine;

public partial class World
{
	/// <summary>
	/// Destroys the world now when immediately; else in the engine's next update, before the worlds
	/// update, so a world can be destroyed from its own coroutines without the rest of its update
	/// running on a destroyed world.
	/// </summary>
	public void Destroy(bool immediately)
	{
		if (immediately)
		{
			Destroy();
			return;
		}
		Engine.GlobalCoroutineManager.Post(delegate
		{
			Destroy();
		}, null);
	}
}
