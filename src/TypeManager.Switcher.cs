using System;

namespace FenrefenEngine;

public partial class TypeManager
{
	/// <summary>
	/// The C# keyword the type is named by in data ("float", "string"), or null when it has none.
	/// </summary>
	public static string TryGetAlias(Type type)
	{
		return aliases.TryGetValue(type, out string alias) ? alias : null;
	}
}
