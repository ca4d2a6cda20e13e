/*
 * Declares typed getter and setter delegates that work on an untyped target object, and contracts
 * for holding a delegate together with its type.
 */
using Elements.Core;
using System;

namespace FenrefenEngine;

public delegate T FieldGetter<T>(object target);

public delegate object FieldSetter<T>(T value, object target);

public interface IDelegateProxy : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Delegate UntypedDelegate { get; }
}

public interface IDelegateProxySource
{
	Delegate Delegate { get; set; }

	Type DelegateType { get; }
}

public interface IDelegateTag
{
	/// <summary>
	/// Unlike IDelegateProxySource, the tag stores its delegate as an object, with the type given
	/// separately.
	/// </summary>
	object Delegate { get; set; }

	Type DelegateType { get; }
}
