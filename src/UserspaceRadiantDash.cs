using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's dash in the userspace world: the RadiantDash with its screens (kept by a workspace,
/// set up with the default screens when there is nothing saved), opened and closed as a whole.
/// </summary>
[Category(new string[] { "Hidden" })]
[GloballyRegistered]
public partial class UserspaceRadiantDash : Component
{
	public static readonly colorX DEFAULT_BACKGROUND = new colorX(0.1f, 0.1f, 0.12f, 0.9f);

	/// <summary>
	/// Seconds the dash's workspaces wait after a change before they save.
	/// </summary>
	public const float AUTOSAVE_DELAY = 5f;

	public const string SCREENS_WORKSPACE_PATH = "Private/RadiantDash/Screens";

	public readonly Sync<bool> Freeform;

	/// <summary>
	/// While set, the dash stays open or closed as it is.
	/// </summary>
	public readonly Sync<bool> BlockOpenClose;

	protected readonly Sync<bool> _open;

	protected readonly SyncRef<RadiantDash> _dash;

	public RadiantDash Dash => _dash.Target;

	public override bool UserspaceOnly => true;

	/// <summary>
	/// Whether the userspace dash is kept open or closed as it is.
	/// </summary>
	public static bool DashBlocked => Userspace.UserspaceWorld?.GetRadiantDash()?.BlockOpenClose.Value ?? false;

	public bool Open
	{
		get
		{
			return _open.Value;
		}
		set
		{
			if (BlockOpenClose.Value || _open.Value == value)
			{
				return;
			}
			_open.Value = value;
			if (Dash != null)
			{
				Dash.Slot.ActiveSelf = value;
			}
		}
	}

	public bool ScreenSwitchingEnabled
	{
		get
		{
			return Dash?.ScreenSwitchingEnabled.Value ?? false;
		}
		set
		{
			if (Dash != null)
			{
				Dash.ScreenSwitchingEnabled.Value = value;
			}
		}
	}

	/// <summary>
	/// Stops the dash's workspaces from loading and saving.
	/// </summary>
	public bool SuspendWorkspaces
	{
		get
		{
			return Dash?.Slot.GetComponentInChildren<Workspace>()?.SuspendUpdates.Value ?? false;
		}
		set
		{
			Dash?.Slot.ForeachComponentInChildren(delegate(Workspace w)
			{
				w.SuspendUpdates.Value = value;
			});
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		RadiantDash dash = base.Slot.AddSlot("Dash").AttachComponent<RadiantDash>();
		dash.Slot.ActiveSelf = false;
		_dash.Target = dash;
		Workspace workspace = dash.ScreensContainer.AttachComponent<Workspace>();
		workspace.AutosaveDelay.Value = AUTOSAVE_DELAY;
		workspace.InitializeWorkspace.Target = SetupDefaultScreens;
		workspace.WorkspacePath.Value = SCREENS_WORKSPACE_PATH;
	}

	/// <summary>
	/// Puts the default screens (home, worlds, session, settings, ...) under the root, a slot of the
	/// dash's screens.
	/// </summary>
	[SyncMethod(typeof(Action<Slot>), new string[] { })]
	public static void SetupDefaultScreens(Slot root)
	{
		root.AttachComponent<UserspaceScreensManager>();
	}

	public void ToggleOpen()
	{
		Open = !Open;
	}

	/// <summary>
	/// Opens the dash on the screen of type T, adding that screen when the dash has none.
	/// </summary>
	public T FocusScreenOrAttach<T>() where T : RadiantDashScreen, new()
	{
		T screen = Dash.GetScreen<T>() ?? Dash.AttachScreen<T>(typeof(T).Name);
		Open = true;
		Dash.SwitchTo(screen);
		return screen;
	}
}
