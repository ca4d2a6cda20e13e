namespace FenrefenEngine
{
	public partial struct RaycastHit
	{
		/// <summary>
		/// Two hits are equal when every field is: same point, normal, distance, collider and
		/// triangle.
		/// </summary>
		public bool Equals(RaycastHit other)
		{
			return Point == other.Point && Normal == other.Normal && Distance == other.Distance && Collider == other.Collider && TriangleIndex == other.TriangleIndex;
		}
	}
}
