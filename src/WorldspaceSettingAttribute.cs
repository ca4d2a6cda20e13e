/*
 * Marks a setting as worldspace and records whether writing to it is allowed.
 */
using System;

namespace FenrefenEngine;

public class WorldspaceSettingAttribute : Attribute
{
	public bool AllowWrite { get; private set; }

	public WorldspaceSettingAttribute(bool allowWrite)
	{
		AllowWrite = allowWrite;
	}
}
