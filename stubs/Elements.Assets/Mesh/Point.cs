// Replacement for Elements.Assets' Point: a handle to one point of a PointSubmesh.
namespace Elements.Assets
{
	public readonly struct Point
	{
		public readonly PointSubmesh Submesh;

		public readonly int Index;

		public Point(PointSubmesh submesh, int index)
		{
			Submesh = submesh;
			Index = index;
		}

		public int VertexIndex
		{
			get => Submesh.RawIndicies[Index];
			set => Submesh.RawIndicies[Index] = value;
		}

		public Vertex Vertex => new Vertex(Submesh.Mesh, VertexIndex);
	}
}
