// Replacement for Elements.Assets' ApproximateBoneBounds: a sphere around what a bone moves.
using Elements.Core;

namespace Elements.Assets
{
	public readonly struct ApproximateBoneBounds
	{
		public readonly int BoneIndex;

		/// <summary>
		/// Center in the bone's bind space.
		/// </summary>
		public readonly float3 Center;

		public readonly float Radius;

		public ApproximateBoneBounds(int boneIndex, in float3 center, float radius)
		{
			BoneIndex = boneIndex;
			Center = center;
			Radius = radius;
		}
	}
}
