using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class AnimationTrack<T> : Component, IAnimationTrack, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where T : IEquatable<T>
{
	protected readonly Sync<string> _node;

	protected readonly Sync<string> _component;

	protected readonly Sync<string> _property;

	public readonly SyncLinear<T> Data;

	/// <summary>
	/// The reference name of the node we're relates to
	/// </summary>
	public string Node
	{
		get
		{
			return _node;
		}
		set
		{
			_node.Value = value;
		}
	}

	/// <summary>
	/// The reference name of the component within that node we're targeting
	/// </summary>
	public string Component
	{
		get
		{
			return _component;
		}
		set
		{
			_component.Value = value;
		}
	}

	/// <summary>
	/// The name of the target property we're targeting
	/// </summary>
	public string Property
	{
		get
		{
			return _property;
		}
		set
		{
			_property.Value = value;
		}
	}

	public bool Set(IField target, float time)
	{
		// A field of another value type is rejected with false, leaving it unchanged.
		if (!(target is IField<T> field))
		{
			return false;
		}
		// Time is clamped to the track's duration, so sampling before 0 or after the end holds the
		// first or last value.
		field.Value = Data.Sample(MathX.Clamp(time, 0f, Data.Duration));
		return true;
	}
}
