using System;

namespace FenrefenEngine;

public partial class InputInterface
{
	/// <summary>Raised when a tracked device was mapped anew (body node, offsets or targets).</summary>
	public event Action<ITrackedDevice> BodyNodeChanged;

	public void TriggerBodyNodeChanged(ITrackedDevice device)
	{
		BodyNodeChanged?.Invoke(device);
	}
}
