using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Which views a role may take on a screen (first person, third person, freeform), in the terms
/// of the camera positioning modes the role's <see cref="CameraPermissions"/> lists.
/// </summary>
[Category("Permissions")]
public class ScreenViewPermissions : PermissionsComponent
{
	public readonly Sync<ListFilterMode> ViewModeFilterMode;

	public readonly SyncFieldList<CameraPositioningMode> ViewModes;

	public override PermissionViolationAction DefaultViolationAction => PermissionViolationAction.CleanupOnly;

	protected override void OnAwake()
	{
		base.OnAwake();
		// An empty blacklist allows every view.
		ViewModeFilterMode.Value = ListFilterMode.Blacklist;
	}

	/// <summary>
	/// Takes the modes the camera permissions allow.
	/// </summary>
	public void InitializeFrom(CameraPermissions camera)
	{
		ViewModeFilterMode.Value = camera.CameraModeFilterMode.Value;
		ViewModes.Clear();
		ViewModes.AddRange(camera.CameraModes);
	}

	/// <summary>
	/// The camera positioning mode a view stands for; null for views (such as the UI's) that are
	/// always allowed.
	/// </summary>
	private static CameraPositioningMode? ModeOf(IViewTargettingController view)
	{
		return view switch
		{
			FirstPersonTargettingController => CameraPositioningMode.SmoothFirstPerson,
			ThirdPersonTargettingController => CameraPositioningMode.ThirdPerson,
			FreeformTargettingController => CameraPositioningMode.Manual,
			_ => null
		};
	}

	public bool CanUseView(IViewTargettingController view)
	{
		CameraPositioningMode? mode = ModeOf(view);
		if (mode == null)
		{
			return true;
		}
		bool listed = ViewModes.Contains(mode.Value);
		return ViewModeFilterMode.Value == ListFilterMode.Whitelist ? listed : !listed;
	}

	public override bool ValidatesType(Type type)
	{
		return type == typeof(ScreenController);
	}

	public override bool Validate(User user, Worker worker)
	{
		return CanUseView(((ScreenController)worker).ActiveTargetting.Target);
	}

	/// <summary>
	/// A screen on a view the role may not take goes back to first person.
	/// </summary>
	public override void Cleanup(User user, Worker worker)
	{
		ScreenController screen = (ScreenController)worker;
		screen.ActiveTargetting.Target = screen.FirstPerson.Target;
	}
}
