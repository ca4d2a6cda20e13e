namespace FenrefenEngine;

/// <summary>
/// A visual handle in the world that shows a component or slot and lets it be edited directly.
/// </summary>
public interface IGizmo : IComponent
{
}
