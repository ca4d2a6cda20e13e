using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The local user's control panel of the interactive camera in the focused world. Each update it
/// hands itself to that camera, which takes its framing values, field of view, mirroring, framing
/// target and the users' group modes from here.
/// </summary>
[Category("Hidden")]
public class InteractiveCameraControl : Component
{
	/// <summary>
	/// Whether the group framing takes a user: never, when near the framed user, or always.
	/// </summary>
	public enum GroupMode
	{
		Exclude,
		Auto,
		Include
	}

	/// <summary>
	/// Whether a camera control is driving an interactive camera of the local user.
	/// </summary>
	public static bool IsLive { get; private set; }

	public readonly Sync<float> FieldOfView;

	/// <summary>
	/// Degrees the third person camera turns around the framed user from behind them.
	/// </summary>
	public readonly Sync<float> AnglePosition;

	public readonly Sync<float> Distance;

	public readonly Sync<float> HeightOffset;

	public readonly Sync<float> FirstPersonPitch;

	public readonly Sync<float> FirstPersonRoll;

	/// <summary>
	/// How far in front of the eyes the first person camera sits.
	/// </summary>
	public readonly Sync<float> FirstPersonOffset;

	/// <summary>
	/// Flips the camera's display horizontally.
	/// </summary>
	public readonly Sync<bool> Mirror;

	/// <summary>
	/// The user ID (or machine ID) of the user to frame; the local user when null.
	/// </summary>
	public readonly Sync<string> FramingTargetOverride;

	private readonly Dictionary<User, GroupMode> _groupModes = new Dictionary<User, GroupMode>();

	private readonly HashSet<User> _operators = new HashSet<User>();

	public InteractiveCamera FocusedWorldCamera => base.Engine.WorldManager.FocusedWorld?.GetActiveInteractiveCamera();

	protected override void OnAwake()
	{
		base.OnAwake();
		FieldOfView.Value = 60f;
		Distance.Value = 1.5f;
		FirstPersonPitch.Value = 5f;
		FirstPersonOffset.Value = 0.02f;
	}

	public GroupMode GetUserGroupMode(User user)
	{
		return _groupModes.TryGetValue(user, out GroupMode mode) ? mode : GroupMode.Auto;
	}

	public void SetUserGroupMode(User user, GroupMode mode)
	{
		_groupModes[user] = mode;
	}

	/// <summary>
	/// Operators run the camera from behind it: the group framing leaves them out unless they are
	/// included by hand.
	/// </summary>
	public bool IsCameraOperator(User user)
	{
		return _operators.Contains(user);
	}

	public void SetCameraOperator(User user, bool isOperator)
	{
		if (isOperator)
		{
			_operators.Add(user);
		}
		else
		{
			_operators.Remove(user);
		}
	}

	/// <summary>
	/// Whether the group framing takes the user, who is within the group radius when near.
	/// </summary>
	public bool FramesInGroup(User user, bool near)
	{
		return GetUserGroupMode(user) switch
		{
			GroupMode.Include => true,
			GroupMode.Exclude => false,
			_ => near && !IsCameraOperator(user)
		};
	}

	protected override void OnCommonUpdate()
	{
		InteractiveCamera camera = FocusedWorldCamera;
		if (camera != null)
		{
			camera.Control = this;
		}
		IsLive = camera != null;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		IsLive = false;
	}
}
