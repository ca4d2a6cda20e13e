// Part of the Elements.Core replacement: splitting a 4x4 transform matrix into position, rotation and scale.
namespace Elements.Core
{
	public readonly partial struct float4x4
	{
		/// <summary>The translation, rotation and scale that compose this matrix (see the Decomposed properties).</summary>
		public void Decompose(out float3 position, out floatQ rotation, out float3 scale)
		{
			position = DecomposedPosition;
			rotation = DecomposedRotation;
			scale = DecomposedScale;
		}
	}
}
