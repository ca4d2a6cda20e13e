/*
 * Struct carrying a single integer count of skinned mesh renderers.
 */
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	public struct RenderTransformOverrideUpdateData
	{
		public int totalSkinnedMeshRendererCount;
	}
}
