// Part of the Assimp stand-in: writes a Scene as a Wavefront OBJ file with an MTL file beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Assimp;

/// <summary>
/// OBJ has no hierarchy, so every mesh is written in the root's space (each node's transform
/// applied to its meshes), under an "o" with its node's name. Lights and animations have no place
/// in OBJ and are left out. Only the first color and texture coordinate channels are written.
/// </summary>
internal static class ObjWriter
{
	public static void Write(Scene scene, string file, PostProcessSteps steps)
	{
		bool mirrorZ = (steps & PostProcessSteps.MakeLeftHanded) != 0;
		bool flipWinding = (steps & PostProcessSteps.FlipWindingOrder) != 0;
		string materialFile = Path.ChangeExtension(file, ".mtl");
		string[] materialNames = MaterialNames(scene);
		StringBuilder obj = new StringBuilder();
		obj.Append("mtllib ").Append(Path.GetFileName(materialFile)).Append('\n');
		int[] bases = { 1, 1, 1 };
		if (scene.RootNode != null)
		{
			WriteNode(obj, scene, scene.RootNode, Matrix4x4.Identity, materialNames, bases, mirrorZ, flipWinding);
		}
		File.WriteAllText(file, obj.ToString());
		File.WriteAllText(materialFile, WriteMaterials(scene, materialNames));
	}

	// Adding 0 turns -0 (from mirroring) into 0.
	private static string Number(float value) => (value + 0f).ToString(CultureInfo.InvariantCulture);

	/// <summary>
	/// Material names as written: whitespace becomes '_', a missing name becomes "Material_N", and
	/// a repeated name gets "_2", "_3", ... so every usemtl finds its own material.
	/// </summary>
	private static string[] MaterialNames(Scene scene)
	{
		string[] names = new string[scene.Materials.Count];
		HashSet<string> used = new HashSet<string>();
		for (int i = 0; i < names.Length; i++)
		{
			string name = scene.Materials[i].Name;
			name = string.IsNullOrWhiteSpace(name) ? "Material_" + i : string.Join("_", name.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
			string unique = name;
			for (int n = 2; !used.Add(unique); n++)
			{
				unique = name + "_" + n;
			}
			names[i] = unique;
		}
		return names;
	}

	/// <summary>
	/// bases holds the next 1-based index of positions, texture coordinates and normals.
	/// </summary>
	private static void WriteNode(StringBuilder obj, Scene scene, Node node, Matrix4x4 parentGlobal, string[] materialNames, int[] bases, bool mirrorZ, bool flipWinding)
	{
		Matrix4x4 global = parentGlobal * node.Transform;
		if (node.MeshCount > 0)
		{
			Matrix4x4 inverse = global;
			inverse.Inverse();
			obj.Append("o ").Append(string.IsNullOrWhiteSpace(node.Name) ? "node" : node.Name.Trim()).Append('\n');
			foreach (int meshIndex in node.MeshIndices)
			{
				WriteMesh(obj, scene.Meshes[meshIndex], global, inverse, materialNames, bases, mirrorZ, flipWinding);
			}
		}
		foreach (Node child in node.Children)
		{
			WriteNode(obj, scene, child, global, materialNames, bases, mirrorZ, flipWinding);
		}
	}

	private static void WriteMesh(StringBuilder obj, Mesh mesh, Matrix4x4 global, Matrix4x4 inverse, string[] materialNames, int[] bases, bool mirrorZ, bool flipWinding)
	{
		int count = mesh.VertexCount;
		List<Color4D> colors = mesh.VertexColorChannels[0].Count == count ? mesh.VertexColorChannels[0] : null;
		List<Vector3D> uvs = count > 0 && mesh.TextureCoordinateChannels[0].Count == count ? mesh.TextureCoordinateChannels[0] : null;
		List<Vector3D> normals = count > 0 && mesh.Normals.Count == count ? mesh.Normals : null;
		float zSign = mirrorZ ? -1f : 1f;
		for (int i = 0; i < count; i++)
		{
			Vector3D p = global.TransformPoint(mesh.Vertices[i]);
			obj.Append("v ").Append(Number(p.X)).Append(' ').Append(Number(p.Y)).Append(' ').Append(Number(p.Z * zSign));
			if (colors != null)
			{
				obj.Append(' ').Append(Number(colors[i].R)).Append(' ').Append(Number(colors[i].G)).Append(' ').Append(Number(colors[i].B));
			}
			obj.Append('\n');
		}
		if (uvs != null)
		{
			bool w = mesh.UVComponentCount[0] == 3;
			foreach (Vector3D uv in uvs)
			{
				obj.Append("vt ").Append(Number(uv.X)).Append(' ').Append(Number(uv.Y));
				if (w)
				{
					obj.Append(' ').Append(Number(uv.Z));
				}
				obj.Append('\n');
			}
		}
		if (normals != null)
		{
			foreach (Vector3D n in normals)
			{
				// Normals go through the inverse transpose, so they stay perpendicular under
				// non-uniform scaling.
				float x = inverse.A1 * n.X + inverse.B1 * n.Y + inverse.C1 * n.Z;
				float y = inverse.A2 * n.X + inverse.B2 * n.Y + inverse.C2 * n.Z;
				float z = inverse.A3 * n.X + inverse.B3 * n.Y + inverse.C3 * n.Z;
				float length = MathF.Sqrt(x * x + y * y + z * z);
				if (length > 0f)
				{
					x /= length;
					y /= length;
					z /= length;
				}
				obj.Append("vn ").Append(Number(x)).Append(' ').Append(Number(y)).Append(' ').Append(Number(z * zSign)).Append('\n');
			}
		}
		if (mesh.MaterialIndex >= 0 && mesh.MaterialIndex < materialNames.Length)
		{
			obj.Append("usemtl ").Append(materialNames[mesh.MaterialIndex]).Append('\n');
		}
		foreach (Face face in mesh.Faces)
		{
			obj.Append(face.Indices.Count switch
			{
				1 => "p",
				2 => "l",
				_ => "f",
			});
			for (int k = 0; k < face.Indices.Count; k++)
			{
				int index = face.Indices[flipWinding ? face.Indices.Count - 1 - k : k];
				obj.Append(' ').Append(bases[0] + index);
				if (uvs != null || normals != null)
				{
					obj.Append('/');
					if (uvs != null)
					{
						obj.Append(bases[1] + index);
					}
					if (normals != null)
					{
						obj.Append('/').Append(bases[2] + index);
					}
				}
			}
			obj.Append('\n');
		}
		bases[0] += count;
		bases[1] += uvs != null ? count : 0;
		bases[2] += normals != null ? count : 0;
	}

	private static string TextureKeyword(TextureType type) => type switch
	{
		TextureType.Diffuse => "map_Kd",
		TextureType.Specular => "map_Ks",
		TextureType.Ambient => "map_Ka",
		TextureType.Emissive => "map_Ke",
		TextureType.Shininess => "map_Ns",
		TextureType.Opacity => "map_d",
		TextureType.Height => "bump",
		TextureType.Normals => "norm",
		TextureType.Displacement => "disp",
		TextureType.Roughness => "map_Pr",
		TextureType.Metalness => "map_Pm",
		_ => null,
	};

	/// <summary>
	/// Opacity ("d") is the material's opacity, or else the diffuse color's alpha when below 1.
	/// Texture types MTL has no statement for are left out.
	/// </summary>
	private static string WriteMaterials(Scene scene, string[] materialNames)
	{
		StringBuilder mtl = new StringBuilder();
		for (int i = 0; i < scene.Materials.Count; i++)
		{
			Material material = scene.Materials[i];
			mtl.Append("newmtl ").Append(materialNames[i]).Append('\n');
			if (material.HasColorDiffuse)
			{
				AppendColor(mtl, "Kd", material.ColorDiffuse);
			}
			if (material.HasColorSpecular)
			{
				AppendColor(mtl, "Ks", material.ColorSpecular);
			}
			if (material.HasColorEmissive)
			{
				AppendColor(mtl, "Ke", material.ColorEmissive);
			}
			if (material.HasShininess)
			{
				mtl.Append("Ns ").Append(Number(material.Shininess)).Append('\n');
			}
			if (material.TryGetProperty(Material.OPACITY, PropertyType.Float, out float opacity))
			{
				mtl.Append("d ").Append(Number(opacity)).Append('\n');
			}
			else if (material.HasColorDiffuse && material.ColorDiffuse.A < 1f)
			{
				mtl.Append("d ").Append(Number(material.ColorDiffuse.A)).Append('\n');
			}
			foreach (TextureSlot slot in material.GetAllMaterialTextures())
			{
				string keyword = TextureKeyword(slot.TextureType);
				if (keyword == null)
				{
					continue;
				}
				mtl.Append(keyword);
				if (slot.WrapModeU == TextureWrapMode.Clamp)
				{
					mtl.Append(" -clamp on");
				}
				mtl.Append(' ').Append(slot.FilePath.Replace('\\', '/')).Append('\n');
			}
			mtl.Append('\n');
		}
		return mtl.ToString();
	}

	private static void AppendColor(StringBuilder mtl, string keyword, Color4D color)
	{
		mtl.Append(keyword).Append(' ').Append(Number(color.R)).Append(' ').Append(Number(color.G)).Append(' ').Append(Number(color.B)).Append('\n');
	}
}
