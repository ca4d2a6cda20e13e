using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

/// <summary>
/// Tells LegacyProtoFluxLoader which saved worker names are legacy nodes: a name that no worker
/// of the engine has any more and that the ProtoFlux node mapping resolves is loaded as its node.
/// </summary>
public static class LegacyProtoFluxMapping
{
	private static HashSet<string> engineWorkerNames;

	/// <summary>
	/// Names (without namespace and generic arity) of the engine's workers outside ProtoFlux, and
	/// the old names they load under.
	/// </summary>
	private static HashSet<string> EngineWorkerNames => engineWorkerNames ??= new HashSet<string>(typeof(Worker).Assembly.GetTypes()
		.Where((Type t) => typeof(Worker).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.Contains("ProtoFlux")))
		.SelectMany((Type t) => t.GetCustomAttributes<OldTypeNameAttribute>(inherit: false).Select((OldTypeNameAttribute a) => a.OldTypename).Append(t.Name))
		.Select((string name) => name.Split('`')[0].Split('.').Last()));

	public static bool ShouldMap(string name)
	{
		if (EngineWorkerNames.Contains(name))
		{
			return false;
		}
		return name == "CastClass" || (name.StartsWith("Cast_") && name.EndsWith("_To_object")) || !ProtoFluxHelper.MapNode(name, null).IsNull;
	}

	/// <summary>
	/// Legacy names that are claimed and dropped on load. No legacy worker is known to need it:
	/// unmapped names are left to the other loaders.
	/// </summary>
	public static bool ShouldSupress(string name)
	{
		return false;
	}
}
