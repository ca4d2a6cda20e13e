using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Keeps a field equal to a member of the active setting: the setting's changes are written to
/// the field and the field's changes to the setting (on the setting's own world). When the
/// active setting changes, the field takes its value.
/// </summary>
[Category(new string[] { "Radiant UI/Data Feeds/Settings" })]
public class SettingValueSync<T> : Component
{
	public readonly SyncRef<IField<T>> Target;

	public readonly SettingMemberReference Member;

	private IField<T> _lastSource;

	private T _lastValue;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		IField<T> target = Target.Target;
		if (target == null || !(Member.ResolveMember() is IField<T> source))
		{
			_lastSource = null;
			return;
		}
		T settingValue = source.Value;
		if (source != _lastSource || !EqualityComparer<T>.Default.Equals(settingValue, _lastValue))
		{
			_lastSource = source;
			_lastValue = settingValue;
			if (!EqualityComparer<T>.Default.Equals(target.Value, settingValue))
			{
				target.Value = settingValue;
			}
			return;
		}
		T value = target.Value;
		if (EqualityComparer<T>.Default.Equals(value, _lastValue))
		{
			return;
		}
		_lastValue = value;
		if (source.World == base.World)
		{
			source.Value = value;
			return;
		}
		source.World.RunSynchronously(delegate
		{
			source.Value = value;
		});
	}
}
