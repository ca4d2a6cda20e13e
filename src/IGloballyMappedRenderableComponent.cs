/*
 * Renderable element exposing the integer GlobalUniqueId that maps it globally.
 */
namespace FenrefenEngine;

public interface IGloballyMappedRenderableComponent
{
	int GlobalUniqueId { get; }
}
