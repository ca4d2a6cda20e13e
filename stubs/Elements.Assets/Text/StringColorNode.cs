// Replacement for Elements.Assets' StringColorNode (the colour tag of rich text): the named colour constants a program registers, which a <color=name> tag takes before colorX's own colour names.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	public static class StringColorNode
	{
		private static readonly Dictionary<string, colorX> _constants = new Dictionary<string, colorX>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>Makes &lt;color=name&gt; give this colour (a later registration of the name replaces it).</summary>
		public static void RegisterColorConstant(string name, colorX color)
		{
			_constants[name] = color;
		}

		internal static bool TryGetColorConstant(string name, out colorX color) => _constants.TryGetValue(name, out color);
	}
}
