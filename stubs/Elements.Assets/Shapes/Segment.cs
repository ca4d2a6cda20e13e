// Replacement for Elements.Assets' segments of the segmented builders: one cross-section along a path.
using Elements.Core;

namespace Elements.Assets
{
	public abstract class Segment
	{
		public float3 Position;

		/// <summary>
		/// The cross-section's orientation (its forward is along the path); set by the builder when
		/// it orients segments itself.
		/// </summary>
		public floatQ Rotation = floatQ.Identity;

		public colorX? Color;

		internal abstract float Size { get; }
	}

	/// <summary>
	/// A circular cross-section of a tube.
	/// </summary>
	public class TubeSegment : Segment
	{
		public float Radius = 0.1f;

		internal override float Size => Radius;
	}

	/// <summary>
	/// A straight cross-section of a strip, Width wide along its local X.
	/// </summary>
	public class StripSegment : Segment
	{
		public float Width = 0.1f;

		internal override float Size => Width * 0.5f;
	}
}
