// Replacement for the external link library's asset import messages: files on the engine's
// machine, and meshes sent as JSON. The raw-data imports are in RawDataImports.cs.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ResoniteLink;

public class ImportTexture2DFile : Message
{
	public string FilePath { get; set; }
}

public class ImportAudioClipFile : Message
{
	public string FilePath { get; set; }
}

/// <summary>A cubemap from six image files, one per face.</summary>
public class ImportCubemapFiles : Message
{
	public string FilePathPositiveX { get; set; }

	public string FilePathPositiveY { get; set; }

	public string FilePathPositiveZ { get; set; }

	public string FilePathNegativeX { get; set; }

	public string FilePathNegativeY { get; set; }

	public string FilePathNegativeZ { get; set; }
}

/// <summary>A cubemap cut from one image file; each region is the area of one face in it.</summary>
public class ImportCubemapFileWithRegions : Message
{
	public string FilePath { get; set; }

	public Rect PositiveXRegion { get; set; }

	public Rect PositiveYRegion { get; set; }

	public Rect PositiveZRegion { get; set; }

	public Rect NegativeXRegion { get; set; }

	public Rect NegativeYRegion { get; set; }

	public Rect NegativeZRegion { get; set; }
}

/// <summary>A mesh given vertex by vertex in the JSON itself.</summary>
public class ImportMeshJSON : Message
{
	public List<Vertex> Vertices { get; set; } = new List<Vertex>();

	public List<Submesh> Submeshes { get; set; }

	public List<BlendShape> BlendShapes { get; set; }

	public List<Bone> Bones { get; set; }
}

/// <summary>One vertex; every attribute but the position is optional.</summary>
public class Vertex
{
	public float3 Position { get; set; }

	public float3? Normal { get; set; }

	public float4? Tangent { get; set; }

	public color? Color { get; set; }

	/// <summary>One coordinate per UV channel, channel 0 first.</summary>
	[JsonPropertyName("uvs")]
	public List<UV_Coordinate> UVs { get; set; }

	/// <summary>Up to four bone weights.</summary>
	public List<BoneWeight> BoneWeights { get; set; }
}

/// <summary>A UV coordinate of 2, 3 or 4 dimensions.</summary>
[JsonPolymorphic]
[JsonDerivedType(typeof(UV2D_Coordinate), "uv2D_Coordinate")]
[JsonDerivedType(typeof(UV3D_Coordinate), "uv3D_Coordinate")]
[JsonDerivedType(typeof(UV4D_Coordinate), "uv4D_Coordinate")]
public abstract class UV_Coordinate
{
}

public class UV2D_Coordinate : UV_Coordinate
{
	public float2 uv { get; set; }
}

public class UV3D_Coordinate : UV_Coordinate
{
	public float3 uv { get; set; }
}

public class UV4D_Coordinate : UV_Coordinate
{
	public float4 uv { get; set; }
}

/// <summary>
/// The weight of one bone on a vertex. Laid out as an int and a float (8 bytes) in raw mesh data.
/// </summary>
public struct BoneWeight
{
	public int BoneIndex;

	public float Weight;
}

public class Bone
{
	public string Name { get; set; }

	public float4x4 BindPose { get; set; }
}

[JsonPolymorphic]
[JsonDerivedType(typeof(PointSubmesh), "pointSubmesh")]
[JsonDerivedType(typeof(TriangleSubmesh), "triangleSubmesh")]
[JsonDerivedType(typeof(TriangleSubmeshFlat), "triangleSubmeshFlat")]
public abstract class Submesh
{
}

public class PointSubmesh : Submesh
{
	public List<int> VertexIndices { get; set; } = new List<int>();
}

public class TriangleSubmesh : Submesh
{
	public List<Triangle> Triangles { get; set; } = new List<Triangle>();
}

/// <summary>Triangles as a flat list of vertex indices, three per triangle.</summary>
public class TriangleSubmeshFlat : Submesh
{
	public List<int> VertexIndices { get; set; } = new List<int>();
}

public struct Triangle
{
	public int Vertex0Index;

	public int Vertex1Index;

	public int Vertex2Index;
}

public class BlendShape
{
	public string Name { get; set; }

	public List<BlendshapeFrame> Frames { get; set; } = new List<BlendshapeFrame>();
}

/// <summary>
/// One frame of a blend shape: Position is the frame's weight, the deltas hold one entry per
/// vertex. Normal and tangent deltas are optional.
/// </summary>
public class BlendshapeFrame
{
	public float Position { get; set; }

	public List<float3> PositionDeltas { get; set; } = new List<float3>();

	public List<float3> NormalDeltas { get; set; }

	public List<float3> TangentDeltas { get; set; }
}
