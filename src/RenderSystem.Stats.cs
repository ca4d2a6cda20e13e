namespace FenrefenEngine;

public partial class RenderSystem
{
	/// <summary>
	/// Size of the renderer's last frame start message. The headless renderer hands its messages
	/// over as objects, so none has a size in bytes.
	/// </summary>
	public int LastFrameStartMessageBytes => 0;

	public int SharedMemoryManagers => SharedMemory?.ManagerCount ?? 0;

	public int SharedMemoryManagersInUse => SharedMemory?.UsedManagerCount ?? 0;

	public bool SharedMemoryPruning => SharedMemory?.ShouldPrune ?? false;

	public long SharedMemoryUsedBytes => SharedMemory?.TotalUsedBytes ?? 0;

	public long SharedMemoryFreeBytes => SharedMemory?.TotalFreeBytes ?? 0;

	public long SharedMemoryCapacityBytes => SharedMemory?.TotalCapacity ?? 0;
}
