using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The userspace's part in the dash and its screens: the edit mode of the user interface, exiting
/// the app, logging out and the thumbnails of the open worlds.
/// </summary>
public partial class Userspace
{
	private static bool _userInterfaceEditMode;

	private static readonly List<Func<Task>> _exitTasks = new List<Func<Task>>();

	private static readonly Dictionary<World, SessionThumbnailData> _thumbnails = new Dictionary<World, SessionThumbnailData>();

	private static int _activeSaveTaskCount;

	/// <summary>
	/// The userspace holds the user's settings, the dash with its screens and the facet anchors
	/// that toggle it.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		Slot.AddSlot("Settings").AttachComponent<SettingManagersManager>();
		UserspaceRadiantDash dash = Slot.AddSlot("Radiant Dash").AttachComponent<UserspaceRadiantDash>();
		Slot.AddSlot("Facet Anchors").AttachComponent<UserspaceFacetAnchorsManager>().Dash.Target = dash;
	}

	/// <summary>
	/// Whether the dash's facets can be moved and resized, shared by every world's edit mode toggle.
	/// </summary>
	public static bool UserInterfaceEditMode
	{
		get => _userInterfaceEditMode;
		set
		{
			if (_userInterfaceEditMode != value)
			{
				_userInterfaceEditMode = value;
				UserInterfaceEditModeChanged?.Invoke(value);
			}
		}
	}

	public static event Action<bool> UserInterfaceEditModeChanged;

	/// <summary>
	/// A kiosk keeps its user from leaving the worlds it shows.
	/// </summary>
	public static bool KioskMode { get; set; }

	public static bool IsLoggingOut { get; set; }

	/// <summary>
	/// Saves of worlds still running while the app exits.
	/// </summary>
	public static int ActiveSaveTaskCount => _activeSaveTaskCount;

	/// <summary>
	/// Adds a task run (and waited for) when the app exits, such as saving a workspace.
	/// </summary>
	public static void RegisterExitTask(Func<Task> task)
	{
		lock (_exitTasks)
		{
			_exitTasks.Add(task);
		}
	}

	public static void UnregisterExitTask(Func<Task> task)
	{
		lock (_exitTasks)
		{
			_exitTasks.Remove(task);
		}
	}

	/// <summary>
	/// Runs the exit tasks, saves the worlds that can be saved when asked to, and shuts the engine
	/// down once they are done.
	/// </summary>
	public static void ExitApp(bool saveWorlds)
	{
		Engine engine = Current?.Engine;
		if (engine == null)
		{
			return;
		}
		UniLog.Log("Exiting the app" + (saveWorlds ? ", saving the worlds" : ""));
		List<Task> tasks = new List<Task>();
		lock (_exitTasks)
		{
			foreach (Func<Task> task in _exitTasks)
			{
				tasks.Add(task());
			}
		}
		if (saveWorlds)
		{
			List<World> worlds = new List<World>();
			engine.WorldManager.GetWorlds(worlds);
			foreach (World world in worlds)
			{
				if (CanSave(world))
				{
					tasks.Add(TrackSave(SaveWorld(world, world.CorrespondingRecord)));
				}
			}
		}
		Task.WhenAll(tasks).ContinueWith(delegate(Task all)
		{
			if (all.Exception != null)
			{
				UniLog.Error("Exception running the exit tasks:\n" + all.Exception);
			}
			engine.RequestShutdown();
		});
	}

	private static async Task TrackSave(Task save)
	{
		System.Threading.Interlocked.Increment(ref _activeSaveTaskCount);
		try
		{
			await save.ConfigureAwait(continueOnCapturedContext: false);
		}
		finally
		{
			System.Threading.Interlocked.Decrement(ref _activeSaveTaskCount);
		}
	}

	/// <summary>
	/// Signs the user out: the cloud session ends and IsLoggingOut is set until it has.
	/// </summary>
	public static void LogoutUser()
	{
		Engine engine = Current?.Engine;
		if (engine == null || IsLoggingOut)
		{
			return;
		}
		IsLoggingOut = true;
		Task.Run(async delegate
		{
			try
			{
				await engine.Cloud.Session.Logout(true);
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception when running log-out:\n" + ex);
			}
			IsLoggingOut = false;
		});
	}

	/// <summary>
	/// Drops the userspace's own focus (a focused text field of the dash), so that the world's takes it.
	/// </summary>
	public static void Defocus()
	{
		World world = UserspaceWorld;
		world?.RunSynchronously(delegate
		{
			foreach (FocusManager manager in world.RootSlot.GetComponentsInChildren<FocusManager>())
			{
				manager.Focus = null;
			}
		});
	}

	/// <summary>
	/// The thumbnail data of an open world (null for the userspace world), made when first asked.
	/// </summary>
	public static SessionThumbnailData GetThumbnailData(World world)
	{
		if (world == null || world == UserspaceWorld || world.IsDestroyed)
		{
			return null;
		}
		lock (_thumbnails)
		{
			if (!_thumbnails.TryGetValue(world, out SessionThumbnailData data))
			{
				data = new SessionThumbnailData(world);
				_thumbnails.Add(world, data);
				world.WorldDestroyed += delegate(World w)
				{
					lock (_thumbnails)
					{
						_thumbnails.Remove(w);
					}
					data.Destroy();
				};
			}
			return data;
		}
	}
}
