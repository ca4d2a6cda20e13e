// Replacement for Elements.Assets' PointSubmesh: points of a MeshX, one index each.
using System;

namespace Elements.Assets
{
	public class PointSubmesh : Submesh
	{
		public override SubmeshTopology Topology => SubmeshTopology.Points;

		public override int IndicesPerElement => 1;

		public PointSubmesh(MeshX mesh) : base(mesh)
		{
		}

		public Point GetPoint(int index)
		{
			if ((uint)index >= (uint)Count)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
			return new Point(this, index);
		}

		public Point AddPoint(int vertexIndex)
		{
			int index = AddElements(1);
			indicies[index] = vertexIndex;
			return new Point(this, index);
		}
	}
}
