namespace FenrefenEngine;

/// <summary>
/// The renderer's standard render queue numbers (lower queues draw first).
/// </summary>
public static class RenderQueue
{
	/// <summary>Alpha blended geometry, drawn back to front after the opaque queues.</summary>
	public const int Transparent = 3000;
}
