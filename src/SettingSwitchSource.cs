using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Something settings can switch on: it tells its current value, and the world's setting
/// managers recompute which settings are active whenever the value changes.
/// </summary>
[Category(new string[] { "Hidden" })]
[GloballyRegistered]
public abstract class SettingSwitchSource : Component
{
	private object _lastValue;

	private bool _announced;

	/// <summary>
	/// Names the switch; the slots of settings under this switch are named by it.
	/// </summary>
	public virtual string SwitchKey => GetType().Name;

	public SettingSwitchValue CurrentValue => new SettingSwitchValue(this, GetCurrentValue());

	public override bool UserspaceOnly => true;

	protected abstract object GetCurrentValue();

	/// <summary>
	/// Marks the slot as the branch of settings that apply while this source has the value.
	/// </summary>
	public abstract void AttachSwitch(Slot slot, object value);

	/// <summary>
	/// The world's source of the type, made on a slot of its own when there is none.
	/// </summary>
	public static S EnsureSettingSwitchSource<S>(World world) where S : SettingSwitchSource, new()
	{
		return world.GetGloballyRegisteredComponent<S>() ?? world.AddSlot(typeof(S).Name, false).AttachComponent<S>();
	}

	internal static SettingSwitchSource EnsureSettingSwitchSource(World world, Type type)
	{
		return world.GetGloballyRegisteredComponent((SettingSwitchSource s) => s.GetType() == type) ?? (SettingSwitchSource)world.AddSlot(type.Name, false).AttachComponent(type);
	}

	/// <summary>
	/// Tells the managers of the world once at first and then whenever the value changes.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		object value = GetCurrentValue();
		if (_announced && Equals(value, _lastValue))
		{
			return;
		}
		_announced = true;
		_lastValue = value;
		foreach (SettingManager manager in base.World.GetGloballyRegisteredComponents<SettingManager>())
		{
			manager.SettingSwitchChanged(this);
		}
	}
}

/// <summary>
/// A switch source whose value is of type T, marking branches with a SettingSwitch&lt;T&gt;.
/// </summary>
public abstract class SettingSwitchSource<T> : SettingSwitchSource
{
	protected abstract T Value { get; }

	protected override object GetCurrentValue()
	{
		return Value;
	}

	public override void AttachSwitch(Slot slot, object value)
	{
		SettingSwitch<T> settingSwitch = slot.AttachComponent<SettingSwitch<T>>();
		settingSwitch.Source.Value = GetType();
		settingSwitch.Value.Value = (T)value;
	}
}
