/*
 * Forwards world-element identity to the host reference and keeps per-RefID overrides in
 * AsyncLocal slots. Code in one async flow can swap what a reference resolves to without affecting
 * other flows. Entering a context stores the new value and returns a token carrying the previous
 * one, and SolveRefOverride reads the current value back.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FenrefenEngine.ProtoFlux.Runtimes.Execution;

internal partial class ProtoFluxHost(SyncRef<IProtoFluxHost> hostRef) : IProtoFluxHost
{
	/// <summary>
	/// Forwards identity to the wrapped element, but IsPersistent is fixed to false. The override
	/// host's slot receives this wrapper.
	/// </summary>
	private class Wrapper(IWorldElement element) : IWorldElement
	{
		public IWorldElement element { get; } = element;


		public World World => element.World;

		public bool IsRemoved => element.IsRemoved;

		public string Name => element.Name;

		public Guid ReferenceID => element.ReferenceID;

		public bool IsPersistent => false;
	}

	private readonly SyncRef<IProtoFluxHost> hostRef = hostRef;

	private readonly Dictionary<RefID, AsyncLocal<IWorldElement>> overrides = new Dictionary<RefID, AsyncLocal<IWorldElement>>();

	public bool IsRemoved => hostRef.IsRemoved;

	public World World => hostRef.World;

	public string Name => hostRef.Name;

	public Guid ReferenceID => hostRef.ReferenceID;

	public bool IsPersistent => hostRef.IsPersistent;

	public User LocalUser => hostRef.LocalUser;

	public ProtoFluxDebug Debug => LookupOverride(hostRef.TryGetTarget())?.Debug;

	public ElementOverride EnterHostOverrideContext(SyncRef<IProtoFluxHost> hostOverrideRef, WorldElement? element)
	{
		// Only the token for the host's own entry is returned. The entry keyed by the override
		// host's target gets the same element, wrapped.
		ElementOverride<IWorldElement> result = EnterElementOverrideContext(hostRef.Target.ReferenceID, element);
		EnterElementOverrideContext(hostOverrideRef.Target.ReferenceID, element is null ? null : new Wrapper(element));
		return result;
	}

	public ElementOverride EnterHostOverrideContext(SyncRef<IProtoFluxHost> hostOverrideRef, User? user)
	{
		ElementOverride<IWorldElement> result = EnterElementOverrideContext(hostRef.Target.ReferenceID, user);
		EnterElementOverrideContext(hostOverrideRef.Target.ReferenceID, (user is null) ? null : new Wrapper(user));
		return result;
	}

	public ElementOverride<IWorldElement> EnterElementOverrideContext<T>(RefID elementRefID, T? element) where T : class, IWorldElement
	{
		return EnterElementOverrideContext(elementRefID, (IWorldElement?)element);
	}

	private ElementOverride<IWorldElement> EnterElementOverrideContext(RefID elementRefID, IWorldElement? element)
	{
		// One slot is created per RefID and reused after that, and nothing shown removes slots. A
		// value set here flows to async work started afterwards.
		ref AsyncLocal<IWorldElement> valueRef = ref CollectionsExtensions.GetOrAddRef(overrides, elementRefID, out var exists);
		if (!exists)
		{
			valueRef = new AsyncLocal<IWorldElement>();
		}
		IWorldElement previousValue = valueRef.Value;
		valueRef.Value = element;
		return new ElementOverride<IWorldElement>(valueRef, previousValue);
	}

	public T? SolveRefOverride<T>(RefID elementRefID) where T : class, IWorldElement
	{
		// Returns null when no slot exists, when this flow set no value, or when the stored
		// element is not a T.
		if (overrides.TryGetValue(elementRefID, out var value))
		{
			return value.Value as T;
		}
		return default(T);
	}
}
