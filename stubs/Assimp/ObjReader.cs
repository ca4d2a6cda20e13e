// Part of the Assimp stand-in: reads a Wavefront OBJ file and the MTL files it names into a Scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Assimp;

/// <summary>
/// Each object or group ("o"/"g") becomes a child node of the root; each material used within it
/// becomes one mesh of that node. OBJ indexes positions, texture coordinates and normals
/// separately, so every distinct combination a mesh uses becomes one of its vertices. Node
/// transforms are identity: OBJ positions are already in the file's space.
/// </summary>
internal static class ObjReader
{
	private const string DEFAULT_MATERIAL = "DefaultMaterial";

	private sealed class MeshBuilder
	{
		public readonly Mesh Mesh = new Mesh();

		public readonly Dictionary<(int v, int vt, int vn), int> VertexIndices = new Dictionary<(int, int, int), int>();

		// The combinations in vertex order.
		public readonly List<(int v, int vt, int vn)> Vertices = new List<(int, int, int)>();

		public bool HasTexCoords;

		public bool HasNormals;
	}

	private sealed class State
	{
		public readonly List<Vector3D> Positions = new List<Vector3D>();

		public readonly List<Color4D?> Colors = new List<Color4D?>();

		public readonly List<Vector3D> TexCoords = new List<Vector3D>();

		public readonly List<Vector3D> Normals = new List<Vector3D>();

		public int TexCoordComponents = 2;

		public readonly Scene Scene = new Scene();

		public readonly Dictionary<string, int> MaterialIndices = new Dictionary<string, int>();

		// Groups in the order they first appear, with their meshes in the order their material
		// first appears.
		public readonly List<(string name, List<MeshBuilder> meshes)> Groups = new List<(string, List<MeshBuilder>)>();

		public readonly Dictionary<(string group, int material), MeshBuilder> Meshes = new Dictionary<(string, int), MeshBuilder>();

		public string Group;

		public int Material = -1;

		public bool MirrorZ;

		public bool FlipWinding;

		public bool Triangulate;
	}

	public static Scene Read(string file, PostProcessSteps steps)
	{
		State state = new State
		{
			Group = Path.GetFileNameWithoutExtension(file),
			MirrorZ = (steps & PostProcessSteps.MakeLeftHanded) != 0,
			FlipWinding = (steps & PostProcessSteps.FlipWindingOrder) != 0,
			Triangulate = (steps & PostProcessSteps.Triangulate) != 0
		};
		string folder = Path.GetDirectoryName(Path.GetFullPath(file));
		int lineNumber = 0;
		foreach (string rawLine in File.ReadLines(file))
		{
			lineNumber++;
			string[] tokens = Tokenize(rawLine);
			if (tokens.Length == 0)
			{
				continue;
			}
			try
			{
				switch (tokens[0])
				{
					case "v":
						Vector3D position = ReadVector(tokens, 1, 3, state.MirrorZ);
						state.Positions.Add(position);
						// A common extension puts an RGB color after the position.
						state.Colors.Add(tokens.Length >= 7 ? new Color4D(Float(tokens[4]), Float(tokens[5]), Float(tokens[6]), tokens.Length >= 8 ? Float(tokens[7]) : 1f) : null);
						break;
					case "vt":
						state.TexCoords.Add(ReadVector(tokens, 1, 1, false));
						if (tokens.Length >= 4)
						{
							state.TexCoordComponents = 3;
						}
						break;
					case "vn":
						state.Normals.Add(ReadVector(tokens, 1, 3, state.MirrorZ));
						break;
					case "f":
					case "l":
					case "p":
						AddFace(state, tokens);
						break;
					case "o":
					case "g":
						state.Group = tokens.Length > 1 ? string.Join(" ", tokens, 1, tokens.Length - 1) : Path.GetFileNameWithoutExtension(file);
						break;
					case "usemtl":
						state.Material = tokens.Length > 1 && state.MaterialIndices.TryGetValue(RestOfLine(rawLine, "usemtl"), out int material) ? material : -1;
						break;
					case "mtllib":
						string library = Path.Combine(folder, RestOfLine(rawLine, "mtllib"));
						if (File.Exists(library))
						{
							ReadMaterials(library, state);
						}
						break;
				}
			}
			catch (FormatException e)
			{
				throw new InvalidDataException($"{file}({lineNumber}): {e.Message}", e);
			}
		}
		return Build(state, Path.GetFileName(file));
	}

	private static string[] Tokenize(string line)
	{
		int comment = line.IndexOf('#');
		if (comment >= 0)
		{
			line = line.Substring(0, comment);
		}
		return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
	}

	private static string RestOfLine(string line, string keyword)
	{
		int comment = line.IndexOf('#');
		if (comment >= 0)
		{
			line = line.Substring(0, comment);
		}
		line = line.Trim();
		return line.Substring(keyword.Length).Trim();
	}

	private static float Float(string token) => float.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture);

	/// <summary>
	/// Reads up to 3 numbers from tokens[start]; at least `required` must be there, the rest are 0.
	/// </summary>
	private static Vector3D ReadVector(string[] tokens, int start, int required, bool mirrorZ)
	{
		if (tokens.Length - start < required)
		{
			throw new FormatException($"'{tokens[0]}' needs {required} numbers");
		}
		float x = Float(tokens[start]);
		float y = tokens.Length > start + 1 ? Float(tokens[start + 1]) : 0f;
		float z = tokens.Length > start + 2 ? Float(tokens[start + 2]) : 0f;
		return new Vector3D(x, y, mirrorZ ? 0f - z : z);
	}

	/// <summary>
	/// Resolves an OBJ index (1-based, or negative counting back from the last one read) to a
	/// 0-based one; an empty reference gives -1.
	/// </summary>
	private static int ResolveIndex(string token, int count)
	{
		if (token.Length == 0)
		{
			return -1;
		}
		int index = int.Parse(token, NumberStyles.Integer, CultureInfo.InvariantCulture);
		index = index < 0 ? count + index : index - 1;
		if (index < 0 || index >= count)
		{
			throw new FormatException($"index {token} is out of range (1 to {count})");
		}
		return index;
	}

	private static void AddFace(State state, string[] tokens)
	{
		if (tokens.Length < 2)
		{
			throw new FormatException($"'{tokens[0]}' has no vertices");
		}
		if (state.Material < 0)
		{
			state.Material = DefaultMaterial(state);
		}
		if (!state.Meshes.TryGetValue((state.Group, state.Material), out MeshBuilder builder))
		{
			builder = new MeshBuilder();
			builder.Mesh.MaterialIndex = state.Material;
			state.Meshes.Add((state.Group, state.Material), builder);
			int group = state.Groups.FindIndex(g => g.name == state.Group);
			if (group < 0)
			{
				state.Groups.Add((state.Group, new List<MeshBuilder>()));
				group = state.Groups.Count - 1;
			}
			state.Groups[group].meshes.Add(builder);
		}
		List<int> indices = new List<int>(tokens.Length - 1);
		for (int i = 1; i < tokens.Length; i++)
		{
			string[] parts = tokens[i].Split('/');
			int v = ResolveIndex(parts[0], state.Positions.Count);
			if (v < 0)
			{
				throw new FormatException("a vertex has no position");
			}
			int vt = parts.Length > 1 ? ResolveIndex(parts[1], state.TexCoords.Count) : -1;
			int vn = parts.Length > 2 ? ResolveIndex(parts[2], state.Normals.Count) : -1;
			if (!builder.VertexIndices.TryGetValue((v, vt, vn), out int vertex))
			{
				vertex = builder.Vertices.Count;
				builder.VertexIndices.Add((v, vt, vn), vertex);
				builder.Vertices.Add((v, vt, vn));
				builder.HasTexCoords |= vt >= 0;
				builder.HasNormals |= vn >= 0;
			}
			indices.Add(vertex);
		}
		if (state.FlipWinding)
		{
			indices.Reverse();
		}
		switch (tokens[0])
		{
			case "p":
				foreach (int index in indices)
				{
					AddFace(builder.Mesh, index);
				}
				break;
			case "l":
				// A line through several vertices is stored as one face per segment.
				for (int i = 0; i + 1 < indices.Count; i++)
				{
					AddFace(builder.Mesh, indices[i], indices[i + 1]);
				}
				break;
			default:
				if (state.Triangulate && indices.Count > 3)
				{
					// A fan around the first vertex, e.g. 1 2 3 4 gives 1 2 3 and 1 3 4.
					for (int i = 1; i + 1 < indices.Count; i++)
					{
						AddFace(builder.Mesh, indices[0], indices[i], indices[i + 1]);
					}
				}
				else
				{
					AddFace(builder.Mesh, indices.ToArray());
				}
				break;
		}
	}

	private static void AddFace(Mesh mesh, params int[] indices)
	{
		Face face = new Face();
		face.Indices.AddRange(indices);
		mesh.Faces.Add(face);
	}

	private static int DefaultMaterial(State state)
	{
		if (!state.MaterialIndices.TryGetValue(DEFAULT_MATERIAL, out int index))
		{
			Material material = new Material { Name = DEFAULT_MATERIAL };
			material.ColorDiffuse = new Color4D(0.6f, 0.6f, 0.6f, 1f);
			material.SetFloat(Material.OPACITY, 1f);
			index = AddMaterial(state, material);
		}
		return index;
	}

	private static int AddMaterial(State state, Material material)
	{
		state.Scene.Materials.Add(material);
		int index = state.Scene.Materials.Count - 1;
		state.MaterialIndices[material.Name] = index;
		return index;
	}

	/// <summary>
	/// Fills every mesh's vertex lists from the (position, texcoord, normal) combinations it uses,
	/// and builds the node hierarchy.
	/// </summary>
	private static Scene Build(State state, string rootName)
	{
		Scene scene = state.Scene;
		scene.RootNode = new Node(rootName);
		bool anyColors = state.Colors.Exists(c => c.HasValue);
		foreach ((string name, List<MeshBuilder> meshes) in state.Groups)
		{
			Node node = new Node(name);
			scene.RootNode.Children.Add(node);
			foreach (MeshBuilder builder in meshes)
			{
				Mesh mesh = builder.Mesh;
				if (builder.HasTexCoords)
				{
					mesh.UVComponentCount[0] = state.TexCoordComponents;
				}
				foreach ((int v, int vt, int vn) in builder.Vertices)
				{
					mesh.Vertices.Add(state.Positions[v]);
					if (anyColors)
					{
						mesh.VertexColorChannels[0].Add(state.Colors[v] ?? new Color4D(1f, 1f, 1f, 1f));
					}
					if (builder.HasTexCoords)
					{
						mesh.TextureCoordinateChannels[0].Add(vt >= 0 ? state.TexCoords[vt] : default);
					}
					if (builder.HasNormals)
					{
						mesh.Normals.Add(vn >= 0 ? state.Normals[vn] : default);
					}
				}
				scene.Meshes.Add(mesh);
				node.MeshIndices.Add(scene.Meshes.Count - 1);
			}
		}
		return scene;
	}

	/// <summary>
	/// Reads the materials of an MTL file. Colors (Kd, Ks, Ke), shininess (Ns), opacity (d, or
	/// 1 - Tr) and texture maps are kept; other statements are skipped.
	/// </summary>
	private static void ReadMaterials(string file, State state)
	{
		Material material = null;
		foreach (string rawLine in File.ReadLines(file))
		{
			string[] tokens = Tokenize(rawLine);
			if (tokens.Length == 0)
			{
				continue;
			}
			string keyword = tokens[0];
			if (keyword == "newmtl")
			{
				material = new Material { Name = RestOfLine(rawLine, "newmtl") };
				// As in Assimp, every material read has an opacity, fully opaque until "d" or "Tr"
				// says otherwise.
				material.SetFloat(Material.OPACITY, 1f);
				AddMaterial(state, material);
				continue;
			}
			if (material == null || tokens.Length < 2)
			{
				continue;
			}
			try
			{
				ReadMaterialStatement(material, keyword, tokens);
			}
			catch (FormatException)
			{
				// A statement this reader cannot parse (e.g. "Kd spectral ...") is skipped.
			}
		}
	}

	private static void ReadMaterialStatement(Material material, string keyword, string[] tokens)
	{
		switch (keyword)
		{
			case "Kd":
				material.ColorDiffuse = ReadColor(tokens);
				break;
			case "Ks":
				material.ColorSpecular = ReadColor(tokens);
				break;
			case "Ke":
				material.ColorEmissive = ReadColor(tokens);
				break;
			case "Ns":
				material.Shininess = Float(tokens[1]);
				break;
			case "d":
				material.SetFloat(Material.OPACITY, Float(tokens[1]));
				break;
			case "Tr":
				material.SetFloat(Material.OPACITY, 1f - Float(tokens[1]));
				break;
			default:
				TextureType type = MapType(keyword);
				if (type != TextureType.None)
				{
					TextureSlot slot = ReadTextureSlot(tokens, type);
					material.AddMaterialTexture(ref slot);
				}
				break;
		}
	}

	private static Color4D ReadColor(string[] tokens)
	{
		Vector3D rgb = ReadVector(tokens, 1, 1, false);
		// "Kd 0.5" sets all three channels.
		return tokens.Length < 4 ? new Color4D(rgb.X, rgb.X, rgb.X, 1f) : new Color4D(rgb.X, rgb.Y, rgb.Z, 1f);
	}

	private static TextureType MapType(string keyword) => keyword switch
	{
		"map_Kd" => TextureType.Diffuse,
		"map_Ks" => TextureType.Specular,
		"map_Ka" => TextureType.Ambient,
		"map_Ke" => TextureType.Emissive,
		"map_Ns" => TextureType.Shininess,
		"map_d" => TextureType.Opacity,
		"bump" or "map_bump" or "map_Bump" => TextureType.Height,
		"norm" or "map_Kn" => TextureType.Normals,
		"disp" => TextureType.Displacement,
		"map_Pr" => TextureType.Roughness,
		"map_Pm" => TextureType.Metalness,
		_ => TextureType.None,
	};

	/// <summary>
	/// "map_Kd [-option args...] file name": options are skipped except "-clamp on", which clamps
	/// the texture; the remaining words are the file name (it may contain spaces).
	/// </summary>
	private static TextureSlot ReadTextureSlot(string[] tokens, TextureType type)
	{
		TextureWrapMode wrap = TextureWrapMode.Wrap;
		int i = 1;
		while (i < tokens.Length - 1 && tokens[i].StartsWith('-'))
		{
			string option = tokens[i++];
			int maxArgs = option switch
			{
				"-mm" => 2,
				"-o" or "-s" or "-t" => 3,
				_ => 1,
			};
			if (option == "-clamp" && tokens[i] == "on")
			{
				wrap = TextureWrapMode.Clamp;
			}
			// -o, -s and -t take one to three numbers.
			for (int n = 0; n < maxArgs && i < tokens.Length - 1 && (n == 0 || float.TryParse(tokens[i], NumberStyles.Float, CultureInfo.InvariantCulture, out _)); n++)
			{
				i++;
			}
		}
		return new TextureSlot
		{
			FilePath = string.Join(" ", tokens, i, tokens.Length - i),
			TextureType = type,
			Mapping = TextureMapping.FromUV,
			WrapModeU = wrap,
			WrapModeV = wrap
		};
	}
}
