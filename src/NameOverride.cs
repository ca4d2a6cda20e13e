/*
 * Attribute that attaches a replacement name string to fields only.
 */
using System;

namespace FenrefenEngine;

[AttributeUsage(AttributeTargets.Field)]
public class NameOverride : Attribute
{
	public readonly string Name;

	public NameOverride(string name)
	{
		Name = name;
	}
}
