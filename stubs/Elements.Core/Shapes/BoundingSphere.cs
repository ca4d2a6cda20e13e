// Replaces the math library's bounding sphere (Elements.Core.BoundingSphere): a center and a
// radius, made around a bounding box; invalid when made from an empty box.
namespace Elements.Core
{
	public struct BoundingSphere
	{
		public float3 center;
		public float radius;

		public BoundingSphere(in float3 center, float radius)
		{
			this.center = center;
			this.radius = radius;
		}

		public bool IsValid => radius >= 0f && !float.IsNaN(radius) && !float.IsInfinity(radius);

		/// <summary>
		/// The sphere through the box's corners: its center and half its diagonal.
		/// </summary>
		public static BoundingSphere FromBoundingBox(in BoundingBox box)
		{
			if (!box.IsValid)
			{
				return new BoundingSphere(float3.Zero, -1f);
			}
			return new BoundingSphere(box.Center, box.Extents.Magnitude);
		}
	}
}
