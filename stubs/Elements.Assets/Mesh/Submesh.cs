// Replacement for Elements.Assets' Submesh: one index list of a MeshX.
using System;

namespace Elements.Assets
{
	/// <summary>
	/// Elements of IndicesPerElement vertex indices each. RawIndicies may be longer than
	/// Count * IndicesPerElement.
	/// </summary>
	public abstract class Submesh
	{
		protected int[] indicies = Array.Empty<int>();

		public MeshX Mesh { get; internal set; }

		public int Count { get; private set; }

		public abstract SubmeshTopology Topology { get; }

		public abstract int IndicesPerElement { get; }

		public int[] RawIndicies => indicies;

		public int IndexCount => Count * IndicesPerElement;

		/// <summary>
		/// The submesh's position in its mesh, or -1 once removed.
		/// </summary>
		public int Index
		{
			get
			{
				if (Mesh == null)
				{
					return -1;
				}
				for (int i = 0; i < Mesh.SubmeshCount; i++)
				{
					if (Mesh.Submeshes[i] == this)
					{
						return i;
					}
				}
				return -1;
			}
		}

		protected Submesh(MeshX mesh)
		{
			Mesh = mesh;
		}

		internal static Submesh Create(SubmeshTopology topology, MeshX mesh)
		{
			return topology switch
			{
				SubmeshTopology.Triangles => new TriangleSubmesh(mesh),
				SubmeshTopology.Points => new PointSubmesh(mesh),
				_ => throw new ArgumentOutOfRangeException(nameof(topology))
			};
		}

		/// <summary>
		/// Sets the element count; new elements index vertex 0.
		/// </summary>
		public void SetCount(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(count));
			}
			int needed = count * IndicesPerElement;
			if (needed > indicies.Length)
			{
				Array.Resize(ref indicies, Math.Max(needed, indicies.Length * 2));
			}
			if (count > Count)
			{
				Array.Clear(indicies, Count * IndicesPerElement, needed - Count * IndicesPerElement);
			}
			Count = count;
		}

		/// <summary>
		/// Sets the element count and makes the indices count up from the first vertex: element i
		/// uses vertices first + i * IndicesPerElement and on.
		/// </summary>
		public void SetCountAndSequence(int count, int firstVertex = 0)
		{
			SetCount(count);
			for (int i = 0; i < count * IndicesPerElement; i++)
			{
				indicies[i] = firstVertex + i;
			}
		}

		/// <summary>
		/// Adds count elements at the end and returns the first one's index.
		/// </summary>
		protected int AddElements(int count)
		{
			int start = Count;
			SetCount(Count + count);
			return start;
		}

		public void Clear()
		{
			Count = 0;
		}

		/// <summary>
		/// Removes elements; the ones after them move down.
		/// </summary>
		public void RemoveElements(int start, int count)
		{
			if (count <= 0)
			{
				return;
			}
			int per = IndicesPerElement;
			Array.Copy(indicies, (start + count) * per, indicies, start * per, (Count - start - count) * per);
			Count -= count;
			Mesh?.OnElementsRemoved(this, start, count);
		}

		internal void RemoveVertexRange(int start, int count)
		{
			int per = IndicesPerElement;
			for (int element = Count - 1; element >= 0; element--)
			{
				bool uses = false;
				for (int j = 0; j < per; j++)
				{
					int index = indicies[element * per + j];
					if (index >= start && index < start + count)
					{
						uses = true;
						break;
					}
				}
				if (uses)
				{
					RemoveElements(element, 1);
				}
			}
			for (int i = 0; i < Count * per; i++)
			{
				if (indicies[i] >= start + count)
				{
					indicies[i] -= count;
				}
			}
		}

		internal void CopyFrom(Submesh source)
		{
			SetCount(source.Count);
			Array.Copy(source.indicies, indicies, source.Count * IndicesPerElement);
		}

		/// <summary>
		/// Adds an offset to every index, as when this submesh's vertices were appended after others.
		/// </summary>
		internal void OffsetIndicies(int offset)
		{
			for (int i = 0; i < Count * IndicesPerElement; i++)
			{
				indicies[i] += offset;
			}
		}
	}
}
