// Stand-in for Assimp's AssimpContext: imports and exports model files. Only the Wavefront OBJ
// format (with MTL materials) is read and written.
using System;
using System.Collections.Generic;
using System.IO;

namespace Assimp;

[Flags]
public enum PostProcessSteps
{
	None = 0,
	/// <summary>
	/// Converts between right- and left-handed coordinates by mirroring Z.
	/// </summary>
	MakeLeftHanded = 1 << 0,
	/// <summary>
	/// Splits polygons of more than three vertices into triangles (import).
	/// </summary>
	Triangulate = 1 << 1,
	/// <summary>
	/// Checks every index in the scene before it is used (export).
	/// </summary>
	ValidateDataStructure = 1 << 2,
	/// <summary>
	/// Reverses the vertex order of every face.
	/// </summary>
	FlipWindingOrder = 1 << 3
}

public class ExportFormatDescription
{
	public string FormatId { get; }

	public string FileExtension { get; }

	public string Description { get; }

	public ExportFormatDescription(string formatId, string fileExtension, string description)
	{
		FormatId = formatId;
		FileExtension = fileExtension;
		Description = description;
	}
}

public class AssimpContext : IDisposable
{
	private const string OBJ_FORMAT = "obj";

	/// <summary>
	/// Reads a model file into a new scene. Throws NotSupportedException for anything but a .obj
	/// file, and the usual IO exceptions when the file cannot be read.
	/// </summary>
	public Scene ImportFile(string file, PostProcessSteps postProcessFlags)
	{
		ArgumentException.ThrowIfNullOrEmpty(file);
		if (!string.Equals(Path.GetExtension(file), "." + OBJ_FORMAT, StringComparison.OrdinalIgnoreCase))
		{
			throw new NotSupportedException("Unsupported model format: " + Path.GetExtension(file) + ", only Wavefront OBJ can be imported");
		}
		return ObjReader.Read(file, postProcessFlags);
	}

	public ExportFormatDescription[] GetSupportedExportFormats()
	{
		return new[] { new ExportFormatDescription(OBJ_FORMAT, OBJ_FORMAT, "Wavefront OBJ format") };
	}

	/// <summary>
	/// Writes the scene to file (and its materials to a .mtl file beside it). Returns false when
	/// the format is not supported, the scene fails validation or the files cannot be written.
	/// </summary>
	public bool ExportFile(Scene scene, string file, string exportFormatId, PostProcessSteps preProcessing)
	{
		ArgumentNullException.ThrowIfNull(scene);
		ArgumentException.ThrowIfNullOrEmpty(file);
		if (exportFormatId != OBJ_FORMAT)
		{
			return false;
		}
		if ((preProcessing & PostProcessSteps.ValidateDataStructure) != 0 && !IsValid(scene))
		{
			return false;
		}
		try
		{
			ObjWriter.Write(scene, file, preProcessing);
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (UnauthorizedAccessException)
		{
			return false;
		}
	}

	/// <summary>
	/// Every node's mesh index, every mesh's material index and every face index must point at
	/// something that exists, and each vertex list must have one entry per vertex.
	/// </summary>
	private static bool IsValid(Scene scene)
	{
		if (scene.RootNode == null)
		{
			return false;
		}
		foreach (Mesh mesh in scene.Meshes)
		{
			if (mesh.MaterialIndex < 0 || mesh.MaterialIndex >= scene.Materials.Count)
			{
				return false;
			}
			int count = mesh.VertexCount;
			if ((mesh.HasNormals && mesh.Normals.Count != count) || (mesh.VertexColorChannels[0].Count != 0 && mesh.VertexColorChannels[0].Count != count) || (mesh.TextureCoordinateChannels[0].Count != 0 && mesh.TextureCoordinateChannels[0].Count != count))
			{
				return false;
			}
			foreach (Face face in mesh.Faces)
			{
				if (face.Indices.Count == 0)
				{
					return false;
				}
				foreach (int index in face.Indices)
				{
					if (index < 0 || index >= count)
					{
						return false;
					}
				}
			}
		}
		Stack<Node> nodes = new Stack<Node>();
		nodes.Push(scene.RootNode);
		while (nodes.Count > 0)
		{
			Node node = nodes.Pop();
			foreach (int meshIndex in node.MeshIndices)
			{
				if (meshIndex < 0 || meshIndex >= scene.Meshes.Count)
				{
					return false;
				}
			}
			foreach (Node child in node.Children)
			{
				nodes.Push(child);
			}
		}
		return true;
	}

	public void Dispose()
	{
	}
}
