/*
 * A class-level attribute, allowed once per class and inherited. It holds a locale key converted
 * from a string, plus a minimum height that defaults to 100.
 */
using System;
using Elements.Core;

namespace FenrefenEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class InspectorHeaderAttribute : Attribute
	{
		public LocaleString LocaleKey;

		public int MinHeight;

		public InspectorHeaderAttribute(string localeKey, int minHeight = 100)
		{
			LocaleKey = LocaleHelper.AsLocaleKey(localeKey);
			MinHeight = minHeight;
		}
	}
}
