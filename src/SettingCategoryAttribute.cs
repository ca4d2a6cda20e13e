/*
 * Defines an attribute that stores the category name passed when it is applied.
 */
using System;

namespace FenrefenEngine;

public class SettingCategoryAttribute(string name) : Attribute
{
	public readonly string Name = name;
}
