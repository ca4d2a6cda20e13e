/*
 * Exports a slot hierarchy to a 3D file through Assimp, picking the Assimp format from the target
 * file's extension. GenerateNode walks the enabled components and active children into a node
 * tree. Along the way it registers meshes, materials, lights and texture files in a shared
 * ExportData. Mesh filling and texture writing are queued as background tasks during the walk.
 * ExportModel waits for all of them before it hands the finished scene to Assimp, so the scene is
 * only written once every mesh has its data.
 */
using Assimp;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace FenrefenEngine;

public static class ModelExporter
{
	/// <summary>
	/// Default struct equality compares all three fields, so IndexOf finds an earlier pair with the
	/// same mesh, the same material and the same submesh.
	/// </summary>
	private readonly struct MeshMatPair(IAssetProvider<Mesh>? mesh, IAssetProvider<Material>? material, int submesh)
	{
		public readonly IAssetProvider<Mesh>? mesh = mesh;
		public readonly IAssetProvider<Material>? material = material;
		public readonly int submesh = submesh;
	}

	/// <summary>
	/// Per-export state shared by the whole graph walk: the Assimp scene being built, dedup lists
	/// that keep indices stable, texture paths already issued, and the background tasks still
	/// running.
	/// </summary>
	private class ExportData
	{
		public readonly Scene scene;
		public readonly Slot root;
		public readonly Predicate<Component>? filter;
		public readonly string exportPath;
		private Engine Engine => root.Engine;

		/// <summary>
		/// Runs the action on a pool thread while holding the asset's read lock. The fresh object
		/// serves as the owner token for both the request and the release. The finally block
		/// releases the lock even if the action throws. The task is recorded so AwaitAll also waits
		/// for it.
		/// </summary>
		private Task EnqueueAssetJob<T>(T asset, Action<T> action) where T : Asset
		{
			var task = Task.Run(async () =>
			{
				var lockObj = new object();
				await asset.RequestReadLock(lockObj);
				try
				{
					action(asset);
				}
				finally
				{
					asset.ReleaseReadLock(lockObj);
				}
			});

			processingTasks.Add(task);
			return task;
		}

		/// <summary>
		/// Kept in the same order as scene.Meshes, because both are appended together, so a
		/// position here is also the Assimp mesh index.
		/// </summary>
		private List<MeshMatPair> meshes = [];
		private List<IAssetProvider<Material>?> materials = [];
		/// <summary>
		/// Null paths are cached as well, so a texture that cannot be written is not tried again
		/// for every material that uses it.
		/// </summary>
		private Dictionary<IAssetProvider<ITexture2D>?, string?> textures = [];
		private HashSet<string> filePaths = [];
		private List<Task> processingTasks = [];

		public ExportData(Scene scene, Slot root, string exportPath, Predicate<Component>? filter)
		{
			this.scene = scene;
			this.root = root;
			this.exportPath = exportPath;
			this.filter = filter;
			// Created up front so background texture writers can write into it without checking
			// for the folder.
			Directory.CreateDirectory(Path.Combine(exportPath, "textures"));
		}

		public int GenerateMeshIndex(IAssetProvider<Mesh>? mesh, IAssetProvider<Material>? material, int materialIndex)
		{
			// Uses the pair's field-wise equality, so reusing a mesh with another material or
			// submesh gives a new Assimp mesh.
			int index = meshes.IndexOf(new(mesh, material, materialIndex));
			if (index >= 0) return index;

			meshes.Add(new(mesh, material, materialIndex));
			index = meshes.Count - 1;
			var aiMesh = new Assimp.Mesh();
			// The material index is resolved synchronously, and possibly created here, before the
			// mesh data job is queued.
			aiMesh.MaterialIndex = GenerateMaterialIndex(material);
			EnqueueAssetJob(mesh!.Asset!, (Mesh m) =>
			{
				ProcessMesh(aiMesh, mesh.Asset!, materialIndex);
			});
			// The mesh is added to the scene still empty; ProcessMesh fills it later on a
			// background task, which is why export must wait for AwaitAll.
			scene.Meshes.Add(aiMesh);
			return index;
		}

		// This function assumes index behaviour using the following 2 functions can be trusted.
		private int GenerateMaterialIndex(IAssetProvider<Material>? material)
		{
			int index = materials.IndexOf(material);
			if (index >= 0) return index;

			materials.Add(material);
			index = materials.Count - 1;

			var mat = ModelExporter.ProcessMaterial(material, this);
			scene.Materials.Add(mat);
			return index;
		}

		/// <summary>
		/// Puts a unique file path into the textures folder, that can be referenced later with a relative path.
		/// </summary>
		/// <returns>A relative path, including the exportPath</returns>
		public string? GenerateTexturePath(IAssetProvider<ITexture2D> tex2D, string name)
		{
			// The returned path is relative, like "textures/Wall_Albedo.png"; it is combined with
			// exportPath only when the file is written.
			if (!textures.TryGetValue(tex2D, out var path))
			{
				if (tex2D is StaticTexture2D staticTex)
				{
					if (staticTex.URL.Value != null)
					{
						path = GetUniqueFilePath("textures", tex2D.GetSlot().Name + "_" + name, ".png");
						processingTasks.Add(Task.Run(async () =>
						{
							// Static textures are re-encoded from their source asset file instead
							// of from loaded texture data.
							var db = Engine.AssetManager.GatherAssetFile(staticTex.URL.Value, 100f);
							TextureEncoder.ConvertToPNG(await db, Path.Combine(exportPath, path), -1);
						}));
					}
					else
					{
						path = null;
					}
				}
				else if (tex2D.Asset is Texture2D asset)
				{
					if (asset.Data is null)
						path = null;
					else
					{
						path = GetUniqueFilePath("textures", tex2D.GetSlot().Name, ".png");
						this.EnqueueAssetJob(asset, (Texture2D b) => b.Data!.Save(Path.Combine(exportPath, path), 85, true));
					}
				}

				// If the provider is neither a static texture nor has a loaded Texture2D, path is
				// still the default null from TryGetValue and that null is cached.
				textures.Add(tex2D, path);
			}

			return path;
		}

		/// <summary>Returns a complete path that doesn't collide with a path from any other time this function was used.</summary>
		public string GetUniqueFilePath(string path, string baseName, string extension)
		{
			// A single invalid character replaces the whole name with "texture" instead of
			// stripping just that character.
			foreach (char inv in Path.GetInvalidFileNameChars())
			{
				if (baseName.Contains(inv))
				{
					baseName = "texture";
					break;
				}
			}

			// Drops anything after the last dot, so "Tex.v2" becomes "Tex" before the suffix and
			// extension are added.
			string fileName = Path.GetFileNameWithoutExtension(baseName);

			int suffixIndex = 0;
			string result;
			// With path "textures", base "Wood" and ".png", the first call gives
			// textures/Wood.png, the next textures/Wood_0001.png, then textures/Wood_0002.png.
			do
			{
				var str = fileName;
				if (suffixIndex > 0) str += "_" + suffixIndex.ToString("D4");
				str += extension;

				result = Path.Combine(path, str);
				suffixIndex++;
			}
			while (filePaths.Contains(result));
			filePaths.Add(result);
			return result;
		}

		/// <summary>
		/// Express slot transforms relative to the export root instead of world space.
		/// </summary>
		public float3 GlobalPositionInScene(Slot slot) => root.GlobalPointToLocal(slot.GlobalPosition);
		public floatQ GlobalRotationInScene(Slot slot) => root.GlobalRotationToLocal(slot.GlobalRotation);

		public async Task AwaitAll() => await Task.WhenAll(processingTasks);
	}

	private static string? GetFormatId(string extension) => extension switch
	{
		"dae" => "collada",
		"obj" => "obj",
		"x" => "x",
		"stl" => "stlb",
		"ply" => "ply",
		"glb" => "glb",
		"3ds" => "3ds",
		"assbin" => "assbin",
		"assxml" => "assxml",
		"fbx" => "fbx",
		"gltf" => "gltf2",
		_ => null,
	};

	public static async Task<bool> ExportModel(Slot slot, string targetFile, Predicate<Component>? filter = null)
	{
		// ".FBX" becomes "fbx", so extension matching is case-insensitive.
		string ext = Path.GetExtension(targetFile).Substring(1).ToLower();
		using var context = new AssimpContext();
		string? formatId = GetFormatId(ext);
		if (formatId is null)
		{
			var sb = new StringBuilder();
			foreach (var format in context.GetSupportedExportFormats())
			{
				sb.AppendLine($"\tID: {format.FormatId}\tExt: {format.FileExtension}\tInfo: {format.Description}");
			}

			UniLog.Error($"Unsupported export format: {ext}, supported formats: \n{sb}");
			return false;
		}

		UniLog.Log("Starting export in format: " + formatId);

		var exportPath = Path.GetDirectoryName(targetFile)!;
		Directory.CreateDirectory(exportPath);

		var scene = new Scene();
		var data = new ExportData(scene, slot, exportPath, filter);
		// The walk is synchronous and only queues mesh and texture work; nothing it queued is
		// complete yet.
		scene.RootNode = GenerateNode(slot, data);
		UniLog.Log("Graph processed, waiting for mesh and texture tasks to finish");
		await data.AwaitAll();
		// Leaves the calling context so the Assimp write does not run on it.
		await default(ToBackground);
		UniLog.Log("Textures and meshes processing finished, saving scene");
		// Converts the scene's handedness and flips triangle winding during export, and has Assimp
		// validate the structure.
		var success = context.ExportFile(scene, targetFile, formatId, Assimp.PostProcessSteps.MakeLeftHanded | Assimp.PostProcessSteps.ValidateDataStructure | Assimp.PostProcessSteps.FlipWindingOrder);
		UniLog.Log("Finished export, success: " + success);
		return success;
	}

	private static Node GenerateNode(Slot slot, ExportData data)
	{
		var node = new Node(slot.Name);
		// Each node takes its slot's local transform, so nesting nodes rebuilds the hierarchy's
		// placement; the root keeps its own TRS too.
		node.Transform = slot.TRS.ToAssimp();

		foreach (var component in slot.Components)
		{
			if (!component.Enabled) continue;
			if (component is MeshRenderer mr)
				ProcessMeshRenderer(mr, node, data);
			if (component is Light l)
				ProcessLight(l, slot, node, data);
		}

		foreach (var child in slot.Children)
		{
			// An inactive child is skipped together with its whole subtree.
			if (!child.IsActive) continue;
			node.Children.Add(GenerateNode(child, data));
		}

		return node;
	}

	private static void ProcessMeshRenderer(MeshRenderer meshRenderer, Node node, ExportData data)
	{
		// The filter applies only to mesh renderers; lights are always exported.
		if (data.filter != null && !data.filter(meshRenderer))
			return;

		// Material k is paired with submesh k, so the counter doubles as the submesh index.
		int i = 0;
		foreach (var mat in meshRenderer.Materials)
		{
			var m = meshRenderer.Mesh.Target;
			if (m?.Asset?.Data is null) continue; // empty mesh also means we dont care about the material

			node.MeshIndices.Add(data.GenerateMeshIndex(m, mat, i));
			i++;
		}
	}

	private static Assimp.Material ProcessMaterial(IAssetProvider<Material>? material, ExportData data)
	{
		// Arm order matters: a material matching several interfaces takes the first arm, and a
		// null or unrecognised material gets an empty Assimp material.
		var mat = material switch
		{
			IPBS_Material pbs => ProcessPBS_Material(pbs, data),
			UnlitMaterial unlit => ProcessUnlitMaterial(unlit, data),
			ICommonMaterial common => ProcessCommonMaterial(common, data),

			_ => new Assimp.Material(),
		};

		mat.Name = material?.TryGetSlot()?.Name ?? "(null)";

		return mat;
	}

	private static Assimp.Material ProcessPBS_Material(IPBS_Material pbs, ExportData data)
	{
		var mat = new Assimp.Material();

		mat.ColorDiffuse = pbs.AlbedoColor.ToAssimp();
		mat.ColorEmissive = pbs.EmissiveColor.ToAssimp();

		ProcessTexture(pbs.AlbedoTexture, mat, TextureType.Diffuse, data, "Albedo");
		ProcessTexture(pbs.EmissiveMap, mat, TextureType.Emissive, data, "Emissive");
		ProcessTexture(pbs.NormalMap, mat, TextureType.Normals, data, "Normal");
		ProcessTexture(pbs.OcclusionMap, mat, TextureType.Ambient, data, "AO");
		if (pbs is PBS_Material pbsMat)
			ProcessTexture(pbsMat.HeightMap.Target, mat, TextureType.Height, data, "Height");

		if (pbs is IPBS_Specular specMat)
		{
			mat.ColorSpecular = specMat.SpecularColor.ToAssimp();
			ProcessTexture(specMat.SpecularMap, mat, TextureType.Specular, data, "SpecularSmoothness");
		}

		if (pbs is IPBS_Metallic metalMat)
		{
			// Metallic has no dedicated Assimp field here, so the value and its map go into the
			// shininess slots.
			mat.Shininess = metalMat.Metallic;
			ProcessTexture(metalMat.MetallicMap, mat, TextureType.Shininess, data, "MetallicSmoothness");
		}

		return mat;
	}

	private static Assimp.Material ProcessUnlitMaterial(UnlitMaterial unlit, ExportData data)
	{
		var mat = new Assimp.Material();

		// Unlit color is carried as emission over a black diffuse, so it does not depend on scene
		// lighting.
		mat.ColorDiffuse = colorX.Black.ToAssimp();
		mat.ColorEmissive = unlit.TintColor.Value.ToAssimp();
		ProcessTexture(unlit.Texture.Target, mat, TextureType.Emissive, data, "Color");
		if (unlit.BlendMode.Value == FenrefenEngine.BlendMode.Additive)
			mat.BlendMode = Assimp.BlendMode.Additive;

		return mat;
	}

	private static Assimp.Material ProcessCommonMaterial(ICommonMaterial common, ExportData data)
	{
		var mat = new Assimp.Material();

		mat.ColorDiffuse = common.Color.ToAssimp();
		ProcessTexture(common.MainTexture, mat, TextureType.Diffuse, data, "Color");
		ProcessTexture(common.NormalMap, mat, TextureType.Normals, data, "Normal");
		if (common is IBlendModeMaterial blend && blend.BlendMode == FenrefenEngine.BlendMode.Additive)
			mat.BlendMode = Assimp.BlendMode.Additive;

		return mat;
	}

	private static void ProcessTexture(IAssetProvider<ITexture2D>? textureProvider, Assimp.Material material, TextureType type, ExportData data, string name)
	{
		if (textureProvider == null) return;

		TextureSlot slot = new();
		slot.FilePath = data.GenerateTexturePath(textureProvider, name);
		// No slot is added when no file could be produced for the texture.
		if (slot.FilePath == null) return;

		slot.TextureType = type;
		slot.Mapping = Assimp.TextureMapping.FromUV;
		slot.WrapModeU = slot.WrapModeV = Assimp.TextureWrapMode.Wrap;
		material.AddMaterialTexture(ref slot);
	}
	
	private static void ProcessMesh(Assimp.Mesh assimpMesh, Mesh engineMesh, int materialIndex)
	{
		MeshX data = engineMesh.Data;

		// Only as many channel dimensions as the Assimp mesh has slots for are copied.
		for (int i = 0; i < MathX.Min(data.UV_ChannelCount, assimpMesh.UVComponentCount.Length); i++)
			assimpMesh.UVComponentCount[i] = data.GetUV_Dimension(i);

		for (int v = 0; v < data.VertexCount; v++)
		{
			var vertex = data.GetVertex(v);
			// Every vertex of the mesh is copied, even though only one submesh's faces follow; NaN
			// or infinite components become 0.
			assimpMesh.Vertices.Add(Filter(vertex.Position).ToAssimp());

			if (data.HasNormals)
				assimpMesh.Normals.Add(Filter(vertex.Normal).ToAssimp());
			if (data.HasTangents)
				assimpMesh.Tangents.Add(Filter(vertex.Tangent).ToAssimp());
			if (data.HasColors)
				assimpMesh.VertexColorChannels[0].Add(vertex.Color.ToAssimp());

			for (int i = 0; i < data.UV_ChannelCount; i++)
			{
				// Channels with dimension 0 are skipped, and only the first three UV components
				// are kept.
				if (data.GetUV_Dimension(i) == 0) continue;

				assimpMesh.TextureCoordinateChannels[i].Add(Filter(vertex.GetUV_Auto(i)).xyz.ToAssimp());
			}
		}

		// If the material index has no matching submesh, for example a third material on a
		// two-submesh mesh, the mesh keeps its vertices but gets no faces.
		if (data.SubmeshCount > 0 && materialIndex < data.SubmeshCount)
		{
			var submesh = data.GetSubmesh(materialIndex);
			if (submesh is TriangleSubmesh sub)
				for (int i = 0; i < sub.Count; i++)
				{
					var tri = sub.GetTriangle(i);
					var face = new Face();
					face.Indices.Add((int)tri.Vertex0Index);
					face.Indices.Add((int)tri.Vertex1Index);
					face.Indices.Add((int)tri.Vertex2Index);
					assimpMesh.Faces.Add(face);
				}
			else if (submesh is PointSubmesh pointMesh)
				for (int i = 0; i < pointMesh.Count; i++)
				{
					var point = pointMesh.GetPoint(i);
					var face = new Face();
					face.Indices.Add((int)point.VertexIndex);
					assimpMesh.Faces.Add(face);
				}
		}
	}

	private static void ProcessLight(Light light, Slot slot, Node node, ExportData data)
	{
		// The reference ID keeps light node names distinct, and the Assimp light is bound to its
		// node by this shared name.
		string name = "Light-" + light.ReferenceID;

		var child = new Node(name);
		node.Children.Add(child);

		var aiLight = new Assimp.Light();
		aiLight.Name = name;

		// The light node already carries the slot transform, so the position is local.
		aiLight.Position = new float3(0f, 0f, 0f).ToAssimp();
		aiLight.Direction = float3.Forward.ToAssimp();
		aiLight.ColorDiffuse = light.Color.Value.ToAssimpRGB();
		aiLight.ColorSpecular = light.Color.Value.ToAssimpRGB();
		// Intensity 2 gives a constant attenuation of 0.5; an intensity of 0 gives infinity, which
		// Filter turns into 0.
		aiLight.AttenuationConstant = Filter(1f / light.Intensity.Value);
		aiLight.AttenuationLinear = 0f;
		aiLight.AttenuationQuadratic = Filter(1f / light.Range.Value);
		switch (light.LightType.Value)
		{
			case LightType.Point:
				aiLight.LightType = LightSourceType.Point;
				// A full 2π cone makes the point light emit in all directions.
				aiLight.AngleInnerCone = MathX.PI * 2f;
				aiLight.AngleOuterCone = MathX.PI * 2f;
				break;
			case LightType.Spot:
				aiLight.LightType = LightSourceType.Spot;
				aiLight.AngleInnerCone = 0f;
				// The spot angle is converted from degrees, so 60 becomes about 1.047 radians.
				aiLight.AngleOuterCone = light.SpotAngle.Value * MathX.Deg2Rad;
				break;
			case LightType.Directional:
				aiLight.LightType = LightSourceType.Directional;
				break;
		}

		data.scene.Lights.Add(aiLight);
	}

	private static float Filter(float val)
	{
		// Guards exported values against NaN and infinity by replacing them with 0; the vector
		// overloads apply this per component.
		if (float.IsNaN(val) || float.IsInfinity(val))
		{
			return 0;
		}
		return val;
	}

	private static float2 Filter(float2 val)
	{
		return new float2(Filter(val.x), Filter(val.y));
	}

	private static float3 Filter(float3 val)
	{
		return new float3(Filter(val.x), Filter(val.y), Filter(val.z));
	}

	private static float4 Filter(float4 val)
	{
		return new float4(Filter(val.x), Filter(val.y), Filter(val.z), Filter(val.w));
	}
}
