using System;
using System.Reflection;

namespace FenrefenEngine;

/// <summary>
/// Names a member of the active setting of a type: its path (member names joined by dots), from
/// the setting itself or, with a getter, from the object the setting's getter method returns for
/// the key.
/// </summary>
public class SettingMemberReference : SyncObject
{
	public readonly SyncType SettingType;

	public readonly Sync<string> Path;

	public readonly Sync<string> SettingGetter;

	public readonly Sync<string> SettingKey;

	public void Setup(Type settingType, string path, string settingGetter, string settingKey)
	{
		SettingType.Value = settingType;
		Path.Value = path;
		SettingGetter.Value = settingGetter;
		SettingKey.Value = settingKey;
	}

	public SettingComponent Setting => SettingType.Value == null ? null : Settings.TryGetActiveSetting(SettingType.Value);

	/// <summary>
	/// The worker the path starts from, or null while there is no active setting.
	/// </summary>
	private Worker GetRoot(SettingComponent setting)
	{
		if (setting == null || string.IsNullOrEmpty(SettingGetter.Value))
		{
			return setting;
		}
		MethodInfo getter = setting.GetType().GetMethod(SettingGetter.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return getter?.Invoke(setting, new object[1] { SettingKey.Value }) as Worker;
	}

	/// <summary>
	/// The member at the path, or null when the setting or any member on the way is missing.
	/// </summary>
	public ISyncMember ResolveMember()
	{
		Worker worker = GetRoot(Setting);
		if (worker == null || string.IsNullOrEmpty(Path.Value))
		{
			return null;
		}
		string[] names = Path.Value.Split('.');
		ISyncMember member = null;
		for (int i = 0; i < names.Length; i++)
		{
			member = worker?.GetSyncMember(names[i]);
			if (i < names.Length - 1)
			{
				worker = member as Worker;
			}
		}
		return member;
	}

	/// <summary>
	/// Calls the method at the path (with no arguments) on the setting's world, or returns false
	/// when it can't be found.
	/// </summary>
	public bool InvokeMethod()
	{
		SettingComponent setting = Setting;
		Worker worker = GetRoot(setting);
		if (worker == null || string.IsNullOrEmpty(Path.Value))
		{
			return false;
		}
		int dot = Path.Value.LastIndexOf('.');
		if (dot >= 0)
		{
			worker = ResolveWorker(worker, Path.Value.Substring(0, dot));
		}
		MethodInfo method = worker?.GetType().GetMethod(Path.Value.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (method == null)
		{
			return false;
		}
		setting.RunSynchronously(delegate
		{
			method.Invoke(worker, null);
		});
		return true;
	}

	private static Worker ResolveWorker(Worker worker, string path)
	{
		foreach (string name in path.Split('.'))
		{
			worker = worker?.GetSyncMember(name) as Worker;
		}
		return worker;
	}
}
