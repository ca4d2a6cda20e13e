using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A controller that binds the input groups of its own hand.
/// </summary>
public interface IBindableController : IBindingGenerator
{
	Chirality Side { get; }
}
