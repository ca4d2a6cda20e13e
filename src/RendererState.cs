/*
 * Enum of three renderer states: NotInitialized, which is zero and the default, StartingUp and
 * Rendering.
 */
using System.Collections.Concurrent;
using System.Numerics;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine
{
    public enum RendererState
    {
		NotInitialized,
		StartingUp,
		Rendering
	}
}
