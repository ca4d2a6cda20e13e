/*
 * Component that holds original UV offset and scale values next to drives for UV offset and scale
 * fields, with no logic of its own.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine.PhotonDust
{
	[Category("Rendering/Particle System/Legacy Adapters")]
	public class UV_Vertical_Adapter : Component
	{
		public readonly Sync<float2> OriginalUVOffset;
		public readonly Sync<float2> OriginalUVScale;
		public readonly FieldDrive<float2> UVOffset;
		public readonly FieldDrive<float2> UVScale;
	}
}
