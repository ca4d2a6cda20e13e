using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps the setting managers of the userspace world: the machine's own (local settings), and
/// while a user is signed in, the user's, which takes over from the local one. Each manager's
/// settings are saved to a file of its owner in the data folder's Settings folder a moment after
/// they change, and when the engine shuts down, and are loaded from it again at the next start.
/// </summary>
[Category(new string[] { "Hidden" })]
[GloballyRegistered]
public class SettingManagersManager : Component
{
	/// <summary>
	/// Seconds a change waits before its manager is saved, so that a run of changes saves once.
	/// </summary>
	public const float SAVE_DELAY = 1f;

	public readonly SyncRef<SettingManager> LocalSettings;

	public readonly SyncRef<SettingManager> CloudSettings;

	private readonly Dictionary<SettingManager, DateTime> _dirty = new Dictionary<SettingManager, DateTime>();

	public override bool UserspaceOnly => true;

	public string SettingsDirectory => Path.Combine(base.Engine.DataPath, "Settings");

	protected override void OnAwake()
	{
		base.OnAwake();
		Settings.AnySettingChanged += OnSettingChanged;
		base.Engine.OnShutdown += SaveAll;
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (LocalSettings.Target == null)
		{
			LocalSettings.Target = LoadManager(base.Engine.LocalDB.LocalOwnerID);
		}
	}

	protected override void OnDispose()
	{
		Settings.AnySettingChanged -= OnSettingChanged;
		if (base.Engine != null)
		{
			base.Engine.OnShutdown -= SaveAll;
		}
		base.OnDispose();
	}

	private void OnSettingChanged(SettingComponent setting)
	{
		if (setting.World != base.World)
		{
			return;
		}
		SettingManager manager = setting.Slot?.GetComponentInParents<SettingManager>();
		if (manager == null)
		{
			return;
		}
		lock (_dirty)
		{
			_dirty[manager] = DateTime.UtcNow;
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		List<SettingManager> due = null;
		lock (_dirty)
		{
			foreach (KeyValuePair<SettingManager, DateTime> item in _dirty)
			{
				if ((DateTime.UtcNow - item.Value).TotalSeconds >= SAVE_DELAY)
				{
					(due ??= new List<SettingManager>()).Add(item.Key);
				}
			}
			due?.ForEach(delegate(SettingManager m)
			{
				_dirty.Remove(m);
			});
		}
		due?.ForEach(SaveManager);
	}

	/// <summary>
	/// Saves every manager with unsaved changes right away.
	/// </summary>
	public void SaveAll()
	{
		List<SettingManager> managers;
		lock (_dirty)
		{
			managers = new List<SettingManager>(_dirty.Keys);
			_dirty.Clear();
		}
		managers.ForEach(SaveManager);
	}

	private string GetPath(string ownerId)
	{
		return Path.Combine(SettingsDirectory, ownerId + ".frsettings");
	}

	/// <summary>
	/// The manager of the owner, loaded from its file, or a new one when there is none (or it can't
	/// be read).
	/// </summary>
	private SettingManager LoadManager(string ownerId)
	{
		string path = GetPath(ownerId);
		if (File.Exists(path))
		{
			Slot slot = null;
			try
			{
				DataTreeDictionary root = DataTreeConverter.Load(path);
				LoadControl control = new LoadControl(base.World, new ReferenceTranslator(), default(VersionNumber));
				control.LoadTypeData(root.TryGetList("Types"), root.TryGetDictionary("TypeVersions"));
				slot = base.Slot.AddSlot("Settings");
				slot.Load(root["Slot"], control);
				control.FinishLoad();
				SettingManager loaded = slot.GetComponent<SettingManager>();
				if (loaded != null)
				{
					UniLog.Log("Loaded settings of " + ownerId + " from " + path);
					return loaded;
				}
				slot.Destroy();
			}
			catch (Exception ex)
			{
				UniLog.Error($"Could not load the settings of {ownerId} from {path}, starting from the defaults:\n{ex}");
				slot?.Destroy();
			}
		}
		SettingManager manager = base.Slot.AddSlot("Settings").AttachComponent<SettingManager>();
		manager.OwnerId.Value = ownerId;
		return manager;
	}

	private void SaveManager(SettingManager manager)
	{
		if (manager == null || manager.IsRemoved || string.IsNullOrEmpty(manager.OwnerId.Value))
		{
			return;
		}
		try
		{
			SaveControl control = new SaveControl(base.World, manager.Slot, new ReferenceTranslator());
			control.StartSaving();
			DataTreeNode data = manager.Slot.Save(control);
			DataTreeList types = new DataTreeList();
			DataTreeDictionary typeVersions = new DataTreeDictionary();
			control.StoreTypeData(types, typeVersions);
			control.FinishSave();
			DataTreeDictionary root = new DataTreeDictionary();
			root.Add("Types", types);
			root.Add("TypeVersions", typeVersions);
			root.Add("Slot", data);
			Directory.CreateDirectory(SettingsDirectory);
			string path = GetPath(manager.OwnerId.Value);
			string temporary = path + ".tmp";
			DataTreeConverter.Save(root, temporary);
			File.Move(temporary, path, overwrite: true);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Could not save the settings of {manager.OwnerId.Value}:\n{ex}");
		}
	}

	/// <summary>
	/// Loads the signed-in user's settings, which take over from the machine's own.
	/// </summary>
	public Task LoadCloudSettings()
	{
		string userId = base.Engine.Cloud?.CurrentUserID;
		if (string.IsNullOrEmpty(userId) || CloudSettings.Target?.OwnerId.Value == userId)
		{
			return Task.CompletedTask;
		}
		UnloadCloudSettings();
		CloudSettings.Target = LoadManager(userId);
		if (LocalSettings.Target != null)
		{
			LocalSettings.Target.SupressedBy.Target = CloudSettings.Target;
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Saves the user's settings and drops them, so that the machine's own apply again.
	/// </summary>
	public Task SaveCloudSettingsAndUnload()
	{
		SettingManager cloud = CloudSettings.Target;
		if (cloud != null)
		{
			lock (_dirty)
			{
				_dirty.Remove(cloud);
			}
			SaveManager(cloud);
		}
		UnloadCloudSettings();
		return Task.CompletedTask;
	}

	private void UnloadCloudSettings()
	{
		SettingManager cloud = CloudSettings.Target;
		CloudSettings.Target = null;
		if (LocalSettings.Target != null)
		{
			LocalSettings.Target.SupressedBy.Target = null;
		}
		cloud?.Slot.Destroy();
	}
}
