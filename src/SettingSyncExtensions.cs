using System;

namespace FenrefenEngine;

/// <summary>
/// Ties fields and actions of any world to a member of the active setting of a type.
/// </summary>
public static class SettingSyncExtensions
{
	/// <summary>
	/// Keeps the field and the setting member at the path (member names joined by dots) equal:
	/// the setting's value is written to the field, and the field's changes to the setting. With a
	/// getter, the path starts at the object the setting's getter method returns for the key.
	/// </summary>
	public static SettingValueSync<T> SyncWithSetting<T>(this IField<T> field, Type settingType, string path, string settingGetter = null, string settingKey = null)
	{
		SettingValueSync<T> sync = field.FindNearestParent<Slot>().AttachComponent<SettingValueSync<T>>();
		sync.Target.Target = field;
		sync.Member.Setup(settingType, path, settingGetter, settingKey);
		return sync;
	}

	public static SettingValueSync<T> SyncWithSetting<T, S>(this IField<T> field, string path, string settingGetter = null, string settingKey = null) where S : SettingComponent
	{
		return field.SyncWithSetting(typeof(S), path, settingGetter, settingKey);
	}

	/// <summary>
	/// Points the delegate at an action that calls the method of that name on the active setting
	/// (or on the object its getter returns for the key).
	/// </summary>
	public static SettingActionProxy ProxySettingAction(this SyncDelegate<Action> field, Type settingType, string methodName, string settingGetter = null, string settingKey = null)
	{
		SettingActionProxy proxy = field.FindNearestParent<Slot>().AttachComponent<SettingActionProxy>();
		proxy.Member.Setup(settingType, methodName, settingGetter, settingKey);
		field.Target = proxy.Invoke;
		return proxy;
	}
}
