/*
 * Struct carrying a single integer count of material states.
 */
namespace FenrefenEngine
{
	public struct RenderMaterialOverrideUpdateData
	{
		public int totalMaterialStates;
	}
}
