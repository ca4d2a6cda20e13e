// Stand-in for Assimp's scene graph: Scene, Node, Mesh, Face, Bone and mesh animation
// attachments, with the members the engine's importer and exporter use.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Assimp;

/// <summary>
/// Everything read from or written to a model file. Meshes, materials, lights, animations and
/// textures are referred to by their index in these lists.
/// </summary>
public class Scene
{
	public Node RootNode { get; set; }

	public List<Mesh> Meshes { get; } = new List<Mesh>();

	public List<Material> Materials { get; } = new List<Material>();

	public List<Light> Lights { get; } = new List<Light>();

	public List<Animation> Animations { get; } = new List<Animation>();

	public List<EmbeddedTexture> Textures { get; } = new List<EmbeddedTexture>();

	public int AnimationCount => Animations.Count;

	public bool HasAnimations => Animations.Count > 0;
}

/// <summary>
/// A named transform in the hierarchy, placing the meshes it lists relative to its parent.
/// </summary>
public class Node
{
	/// <summary>
	/// Adding a node makes this node its parent.
	/// </summary>
	public sealed class NodeCollection : Collection<Node>
	{
		private readonly Node _owner;

		internal NodeCollection(Node owner)
		{
			_owner = owner;
		}

		protected override void InsertItem(int index, Node item)
		{
			item.Parent = _owner;
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, Node item)
		{
			item.Parent = _owner;
			base.SetItem(index, item);
		}
	}

	public string Name { get; set; }

	public Node Parent { get; private set; }

	public NodeCollection Children { get; }

	public List<int> MeshIndices { get; } = new List<int>();

	/// <summary>
	/// Local transform, relative to the parent.
	/// </summary>
	public Matrix4x4 Transform { get; set; } = Matrix4x4.Identity;

	public int ChildCount => Children.Count;

	public bool HasChildren => Children.Count > 0;

	public int MeshCount => MeshIndices.Count;

	public Node(string name)
	{
		Name = name;
		Children = new NodeCollection(this);
	}

	/// <summary>
	/// Sets the parent without adding the node to the parent's children.
	/// </summary>
	public Node(string name, Node parent)
		: this(name)
	{
		Parent = parent;
	}
}

/// <summary>
/// Geometry with one material. The per-vertex lists are parallel: entry i of each belongs to
/// vertex i. There are 8 color and 8 texture coordinate channels; an unused one is empty.
/// </summary>
public class Mesh
{
	public const int MAX_CHANNELS = 8;

	public List<Vector3D> Vertices { get; } = new List<Vector3D>();

	public List<Vector3D> Normals { get; } = new List<Vector3D>();

	public List<Vector3D> Tangents { get; } = new List<Vector3D>();

	public List<Vector3D> BiTangents { get; } = new List<Vector3D>();

	public List<Color4D>[] VertexColorChannels { get; } = NewChannels<Color4D>();

	public List<Vector3D>[] TextureCoordinateChannels { get; } = NewChannels<Vector3D>();

	/// <summary>
	/// How many of X, Y, Z each texture coordinate channel uses (2 for ordinary UVs).
	/// </summary>
	public int[] UVComponentCount { get; } = new int[MAX_CHANNELS];

	public List<Face> Faces { get; } = new List<Face>();

	public List<Bone> Bones { get; } = new List<Bone>();

	public List<MeshAnimationAttachment> MeshAnimationAttachments { get; } = new List<MeshAnimationAttachment>();

	public int MaterialIndex { get; set; }

	public int VertexCount => Vertices.Count;

	public bool HasNormals => Normals.Count > 0;

	public bool HasTangentBasis => Tangents.Count > 0 && BiTangents.Count > 0;

	private static List<T>[] NewChannels<T>()
	{
		List<T>[] channels = new List<T>[MAX_CHANNELS];
		for (int i = 0; i < channels.Length; i++)
		{
			channels[i] = new List<T>();
		}
		return channels;
	}
}

/// <summary>
/// One primitive of a mesh by vertex indices: 1 index is a point, 2 a line, 3 or more a polygon.
/// </summary>
public class Face
{
	public List<int> Indices { get; } = new List<int>();
}

public class Bone
{
	/// <summary>
	/// Maps mesh space to the bone's space (the inverse of the bone's bind pose).
	/// </summary>
	public Matrix4x4 OffsetMatrix { get; set; } = Matrix4x4.Identity;
}

/// <summary>
/// A morph target: replacement positions (and normals, tangents) for every vertex of its mesh.
/// </summary>
public class MeshAnimationAttachment
{
	public List<Vector3D> Vertices { get; } = new List<Vector3D>();

	public List<Vector3D> Normals { get; } = new List<Vector3D>();

	public List<Vector3D> Tangents { get; } = new List<Vector3D>();

	public int VertexCount => Vertices.Count;

	public bool HasNormals => Normals.Count > 0;

	public bool HasTangentBasis => Tangents.Count > 0;
}
