using System;
using System.Linq;
using System.Reflection;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine;

public partial class Engine
{
	private static readonly object protoFluxInitLock = new object();

	private static bool protoFluxInitialized;

	/// <summary>
	/// Loads the two node plug-ins (ProtoFlux.Nodes.FenrefenEngine and ProtoFluxBindings, which
	/// the host references) and registers the node components of the engine and the bindings, once
	/// per process: the node registry is shared by every engine.
	/// </summary>
	private static void InitializeProtoFlux()
	{
		lock (protoFluxInitLock)
		{
			if (protoFluxInitialized || ProtoFluxHelper.DynamicImpulseHandler != null)
			{
				return;
			}
			Assembly.Load("ProtoFlux.Nodes.FenrefenEngine");
			Type[] bindings = Assembly.Load("ProtoFluxBindings").GetTypes();
			ProtoFluxHelper.Initialize(typeof(Engine).Assembly.GetTypes().Concat(bindings).ToArray());
			protoFluxInitialized = true;
		}
	}
}
