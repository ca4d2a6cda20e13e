// Replacement for ProtoFlux.Nodes.FenrefenEngine: the mapper ProtoFluxHelper.Initialize finds in
// this assembly by name. It registers the dynamic impulse handler and the node starting
// asynchronous tasks, and maps node names to the nodes of this library.
using System;
using System.Linq;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;

namespace ProtoFlux.Nodes.FenrefenEngine;

public static class ProtoFluxMapper
{
	private static readonly Type[] nodes = typeof(ProtoFluxMapper).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Node).IsAssignableFrom(t)).ToArray();

	public static void Initialize()
	{
		ProtoFluxHelper.RegisterDynamicImpulseHandler(new DynamicImpulseHandler());
		ProtoFluxHelper.RegisterStartAsyncTaskNode(typeof(StartAsyncTask));
	}

	/// <summary>
	/// The node of this library named like the given name (case and generic arity aside); one in
	/// the given namespace wins over others. Null mapping when there is none.
	/// </summary>
	public static ProtoFluxTypeMapping MapNode(string name, string @namespace)
	{
		string plain = PlainName(name);
		Type[] matches = nodes.Where(t => string.Equals(PlainName(t.Name), plain, StringComparison.OrdinalIgnoreCase)).ToArray();
		Type type = matches.FirstOrDefault(t => t.Namespace == @namespace) ?? matches.FirstOrDefault();
		return type == null ? default : new ProtoFluxTypeMapping(type);
	}

	private static string PlainName(string name)
	{
		int backtick = name.IndexOf('`');
		return backtick >= 0 ? name.Substring(0, backtick) : name;
	}
}
