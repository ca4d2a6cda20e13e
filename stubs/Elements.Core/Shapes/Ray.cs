// Replaces the math library's ray (Elements.Core.Ray): an origin and a direction.
namespace Elements.Core
{
	public struct Ray
	{
		public float3 origin;
		public float3 direction;

		public Ray(in float3 origin, in float3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}
}
