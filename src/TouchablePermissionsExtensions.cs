/*
 * Rejects touches while the cloud status is auto-away and non-remote touches on developer
 * canvases, then leaves the rest to TouchablePermissions.CanTouch.
 */
namespace FenrefenEngine;

public static class TouchablePermissionsExtensions
{
	public static bool CanTouch(this ITouchable touchable, TouchType type)
	{
		if (touchable.World.Engine.Cloud.Status.IsAutoAway)
		{
			return false;
		}
		if (type != TouchType.Remote && touchable is FenrefenEngine.UIX.Canvas canvas && (canvas.IsDeveloper || touchable.Slot.GetComponentInParents<IDeveloperInterface>() != null))
		{
			return false;
		}
		// The touchable is cast to Worker, so it must be one.
		return ((Worker)touchable).CheckPermission((TouchablePermissions p) => p.CanTouch(touchable, type));
	}

	public static bool IsDeveloperInterface(this Slot slot)
	{
		return slot.GetComponentInParents<IDeveloperInterface>() != null;
	}
}
