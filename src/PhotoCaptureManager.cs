using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's photo capture: the local user's take photo action (Shift+P on a keyboard) renders
/// the user's view and imports it as a photo in front of them, which the platform connectors save.
/// The common avatar builder adds it to each user outside userspace.
/// </summary>
[Category("Users")]
public class PhotoCaptureManager : Component
{
	private PhotoInputs _inputs;

	protected override void OnStart()
	{
		base.OnStart();
		if (IsUnderLocalUser)
		{
			_inputs = new PhotoInputs();
			Input.RegisterInputGroup(_inputs, this, OnInputUpdate);
		}
	}

	private void OnInputUpdate()
	{
		if (_inputs.TakePhoto.Pressed)
		{
			StartTask(TakePhoto);
		}
	}

	/// <summary>
	/// The view is rendered at the normal capture resolution with the user's desktop field of view.
	/// </summary>
	private async Task TakePhoto()
	{
		UserRoot root = Slot.GetComponent<UserRoot>();
		RenderTask task = new RenderTask(root.ViewPosition, root.ViewRotation);
		task.parameters.fov = root.DesktopFOV;
		task.parameters.resolution = (await Settings.GetActiveSettingAsync<PhotoCaptureSettings>()).NormalCaptureResolution.Value;
		Bitmap2D bitmap = await World.Render.RenderToBitmap(task);
		await default(ToWorld);
		Slot photo = LocalUserSpace.AddSlot("Photo");
		photo.PositionInFrontOfUser(float3.Backward);
		await ImageImporter.ImportImage(new ImportItem(bitmap, "Photo"), photo, setupScreenshotMetadata: true);
	}

	protected override void OnDispose()
	{
		if (_inputs != null)
		{
			Input.UnregisterInputGroup(ref _inputs);
		}
		base.OnDispose();
	}
}
