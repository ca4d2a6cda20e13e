// Replacement for Elements.Core: Transform, a position, rotation and scale held together.
namespace Elements.Core
{
	/// <summary>
	/// A pose with scale: where a thing is, how it is turned and how large it is.
	/// </summary>
	public struct Transform
	{
		public float3 position;
		public floatQ rotation;
		public float3 scale;

		public Transform(ref readonly float3 position, ref readonly floatQ rotation, ref readonly float3 scale)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
		}
	}
}
