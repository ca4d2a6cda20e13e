namespace FenrefenEngine;

/// <summary>
/// A place in the world the interactive camera can stand at. Activating it puts the local user's
/// camera in World mode on this slot; while a camera stands here it is in use.
/// </summary>
[Category("Media")]
[GloballyRegistered]
public class InteractiveCameraAnchor : Component
{
	public readonly Sync<bool> InUse;

	public void Activate()
	{
		InteractiveCamera camera = base.World.GetActiveInteractiveCamera();
		if (camera == null)
		{
			return;
		}
		InteractiveCameraAnchor previous = camera.ActiveAnchor.Target;
		if (previous != null)
		{
			previous.InUse.Value = false;
		}
		camera.ActiveAnchor.Target = this;
		camera.PositioningMode.Value = CameraPositioningMode.World;
		InUse.Value = true;
	}
}
