using System;

namespace FenrefenEngine;

/// <summary>
/// An action (for buttons and data feed items) that calls a method of the active setting.
/// </summary>
[Category(new string[] { "Radiant UI/Data Feeds/Settings" })]
public class SettingActionProxy : Component
{
	public readonly SettingMemberReference Member;

	[SyncMethod(typeof(Action), new string[] { })]
	public void Invoke()
	{
		if (!Member.InvokeMethod())
		{
			Elements.Core.UniLog.Warning($"Setting action {Member.SettingType.Value?.Name}.{Member.Path.Value} was not found");
		}
	}
}
