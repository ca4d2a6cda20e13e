using System;

namespace FenrefenEngine;

/// <summary>
/// One value of a setting switch source (VR on or off, this device, ...): settings made under a
/// switch with this value apply while the source has it.
/// </summary>
public readonly struct SettingSwitchValue
{
	public readonly SettingSwitchSource source;

	public readonly object value;

	public SettingSwitchValue(SettingSwitchSource source, object value)
	{
		this.source = source;
		this.value = value;
	}

	public override string ToString()
	{
		return $"{source?.SwitchKey}: {value}";
	}
}
