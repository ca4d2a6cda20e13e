/*
 * Describes a settings category by its icon and order offset, with a key assigned separately after
 * construction.
 */
using System;

namespace FenrefenEngine;

public class SettingCategoryInfo
{
	public string Key { get; private set; }

	public Uri Icon { get; private set; }

	public long OrderOffset { get; private set; }

	public SettingCategoryInfo(Uri icon, long orderOffset = 0L)
	{
		Icon = icon;
		OrderOffset = orderOffset;
	}

	/// <summary>
	/// A second call throws InvalidOperationException once Key is non-null; passing null leaves Key
	/// unset.
	/// </summary>
	public void InitKey(string key)
	{
		if (Key != null)
		{
			throw new InvalidOperationException("Key has already been initialized");
		}
		Key = key;
	}
}
