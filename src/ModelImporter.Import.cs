#nullable enable
using System.Collections.Generic;
using Assimp;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static partial class ModelImporter
{
	/// <summary>
	/// Reads the model file into a scene in the engine's handedness and builds it under the target
	/// slot: a slot for each node with its meshes, materials and colliders, then the animations.
	/// Assets go to the assets slot, a child of the target named "Assets" when none is given.
	/// </summary>
	private static IEnumerator<Context> ImportModel(string file, Slot targetSlot, ModelImportSettings settings,
		Slot? assetsSlot, IProgressIndicator? progressIndicator)
	{
		yield return Context.ToBackground();
		progressIndicator?.UpdateProgress(-1f, "Importer.Model.Loading".AsLocaleKey(), System.IO.Path.GetFileName(file));
		Assimp.Scene scene;
		using (AssimpContext context = new AssimpContext())
		{
			scene = context.ImportFile(file, PostProcessSteps.Triangulate);
		}
		PreprocessScene(scene);
		if (settings.SplitSubmeshes)
		{
			SplitSubmeshes(scene.RootNode);
		}
		yield return Context.ToWorld();
		assetsSlot ??= targetSlot.AddSlot("Assets");
		ModelImportData data = new ModelImportData(file, scene, targetSlot, assetsSlot, settings, progressIndicator);
		yield return Context.ToBackground();
		yield return Context.WaitFor(ImportNode(scene.RootNode, targetSlot, data));
		if (settings.ImportAnimations)
		{
			yield return Context.WaitFor(ImportAnimations(data));
		}
		yield return Context.ToWorld();
		if (settings.Scale != 1f)
		{
			targetSlot.LocalScale *= settings.Scale;
		}
		if (settings.GenerateSnappables)
		{
			SetupSnappable(targetSlot);
		}
		progressIndicator?.ProgressDone("General.Done".AsLocaleKey());
	}

	/// <summary>
	/// Builds one engine mesh from the node's Assimp meshes, one submesh each (faces of three
	/// indices become triangles, of one a point), saves it and puts a StaticMesh for it on the
	/// assets slot. The results are left in data.lastMesh, lastMeshX and lastMeshSubmeshes (the
	/// submesh count each Assimp mesh gave). The scene was mirrored on X, so triangles are turned
	/// back unless the winding setting inverts them.
	/// </summary>
	private static IEnumerator<Context> ImportMesh(List<int> meshIndices, ModelImportData data)
	{
		MeshX meshX = new MeshX();
		List<int> submeshes = new List<int>();
		bool flip = data.settings.Winding != Winding.Invert;
		bool allNormals = true;
		string name = string.Join(", ", meshIndices);
		foreach (int index in meshIndices)
		{
			Assimp.Mesh mesh = data.Scene.Meshes[index];
			int first = meshX.VertexCount;
			meshX.AddVertices(mesh.VertexCount);
			meshX.HasNormals |= mesh.HasNormals;
			allNormals &= mesh.HasNormals;
			bool hasUV = mesh.TextureCoordinateChannels[0].Count == mesh.VertexCount && mesh.VertexCount > 0;
			meshX.HasUV0s |= hasUV;
			bool hasColors = data.settings.ImportVertexColors && mesh.VertexColorChannels[0].Count == mesh.VertexCount && mesh.VertexCount > 0;
			meshX.HasColors |= hasColors;
			for (int v = 0; v < mesh.VertexCount; v++)
			{
				meshX.RawPositions[first + v] = mesh.Vertices[v].ToEngine();
				if (mesh.HasNormals)
				{
					meshX.RawNormals[first + v] = mesh.Normals[v].ToEngine();
				}
				if (hasUV)
				{
					meshX.GetRawUVs(0)[first + v] = mesh.TextureCoordinateChannels[0][v].ToEngine().xy;
				}
				if (hasColors)
				{
					meshX.RawColors[first + v] = mesh.VertexColorChannels[0][v].ToEngine().baseColor;
				}
			}
			TriangleSubmesh? triangles = null;
			PointSubmesh? points = null;
			foreach (Face face in mesh.Faces)
			{
				if (face.Indices.Count == 3)
				{
					triangles ??= meshX.AddSubmesh<TriangleSubmesh>();
					int a = first + face.Indices[0], b = first + face.Indices[1], c = first + face.Indices[2];
					triangles.AddTriangle(a, flip ? c : b, flip ? b : c);
				}
				else if (face.Indices.Count == 1)
				{
					points ??= meshX.AddSubmesh<PointSubmesh>();
					points.AddPoint(first + face.Indices[0]);
				}
			}
			submeshes.Add((triangles != null ? 1 : 0) + (points != null ? 1 : 0));
		}
		if (data.settings.CalculateNormals || !allNormals)
		{
			meshX.RecalculateNormals();
		}
		if (data.settings.CalculateTangents && meshX.HasUV0s)
		{
			meshX.RecalculateTangents();
		}
		System.Threading.Tasks.Task<System.Uri> save = data.localDB.SaveAssetAsync(meshX);
		yield return Context.WaitFor(save);
		yield return Context.ToWorld();
		StaticMesh staticMesh = data.assetsSlot.AddSlot("Mesh: " + name).AttachComponent<StaticMesh>();
		staticMesh.URL.Value = save.Result;
		data.lastMesh = staticMesh;
		data.lastMeshX = meshX;
		data.lastMeshSubmeshes = submeshes;
		yield return Context.ToBackground();
	}

	/// <summary>
	/// Once every mesh under the import has loaded, moves the import's children so the centre of
	/// their bounds sits at the target slot (with Ground, the bottom centre). Only the first of the
	/// runs started per mesh does the work.
	/// </summary>
	private static IEnumerator<Context> Center(ModelImportData data)
	{
		if (data.CenteringRunning)
		{
			yield break;
		}
		data.CenteringRunning = true;
		// The run starts while nodes are still being imported: wait for a pass in which every
		// renderer so far has its mesh.
		do
		{
			yield return Context.WaitForNextUpdate();
		}
		while (data.targetSlot.GetComponentsInChildren<MeshRenderer>().Exists(r => !r.Mesh.IsAssetAvailable));
		BoundingBox bounds = data.targetSlot.ComputeBoundingBox(includeInactive: false, data.targetSlot);
		if (bounds.IsValid)
		{
			float3 offset = bounds.Center;
			if (data.settings.Ground)
			{
				offset = new float3(offset.x, bounds.min.y, offset.z);
			}
			foreach (Slot child in data.targetSlot.Children)
			{
				if (child != data.assetsSlot)
				{
					child.LocalPosition -= offset;
				}
			}
		}
		data.CenteringRunning = false;
	}

	/// <summary>
	/// Gives the import root a pedestal: a thin grabbable base under the bounds of its parts, which
	/// the snappable parts can be put back on.
	/// </summary>
	private static void SetupPedestal(Slot root)
	{
		BoundingBox bounds = root.ComputeBoundingBox(includeInactive: false, root);
		if (!bounds.IsValid)
		{
			return;
		}
		Slot pedestal = root.AddSlot("Pedestal");
		pedestal.LocalPosition = new float3(bounds.Center.x, bounds.min.y, bounds.Center.z);
		pedestal.LocalScale = new float3(bounds.Size.x, 0.01f, bounds.Size.z);
		pedestal.AttachMesh<BoxMesh>(pedestal.AttachComponent<PBS_Metallic>(), collider: true);
		root.MakeGrabbable();
	}
}
