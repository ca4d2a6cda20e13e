/*
 * Imports a small OBJ model with its MTL file and checks which material each imported object gets
 * under the PBS and unlit import settings. ImportAsync writes both files to a fresh temporary
 * folder, starts the import into a new slot and pumps the engine until the task completes.
 * Material then reads the first material on the named node.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Xunit;

namespace FenrefenEngine.Tests;

public class ModelImportTests
{
	/// <summary>
	/// One triangle is used by two objects, Shiny and Matte, each naming its own material in m.mtl.
	/// </summary>
	private const string OBJ = "mtllib m.mtl\nv 0 0 0\nv 1 0 0\nv 1 1 0\no Shiny\nusemtl Shiny\nf 1 2 3\no Matte\nusemtl Matte\nf 1 3 2\n";

	/// <summary>Imports an OBJ (its MTL holding the given materials) with the settings under a new slot.</summary>
	private static async Task<Slot> ImportAsync(string mtl, ModelImportSettings settings)
	{
		World world = TestEngine.NewWorld();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "m.mtl"), mtl);
		File.WriteAllText(Path.Combine(folder, "m.obj"), OBJ);
		Slot root = world.AddSlot("Model");
		Task task = ModelImporter.ImportModelAsync(Path.Combine(folder, "m.obj"), root, settings);
		for (int i = 0; i < 500 && !task.IsCompleted; i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		// Awaiting the finished task rethrows any import failure.
		await task;
		return root;
	}

	/// <summary>
	/// Returns null when the first material is not a T.
	/// </summary>
	private static T Material<T>(Slot root, string node) where T : class => root.FindChildInHierarchy(node).GetComponent<MeshRenderer>().Materials[0] as T;

	[Fact]
	public async Task PBS_ShinyMaterialTurnsSpecular_ShininessToSmoothness_OpacityIntoAlbedoAlpha()
	{
		// Shiny has a specular colour (Ks), shininess 256, a blue diffuse and dissolve 0.5; Matte
		// has only a white diffuse.
		Slot root = await ImportAsync("newmtl Shiny\nKd 0 0 1\nKs 1 1 1\nNs 256\nd 0.5\nnewmtl Matte\nKd 1 1 1\n", ModelImportSettings.PBS());
		PBS_Specular shiny = Material<PBS_Specular>(root, "Shiny");
		Assert.Equal(0.5f, shiny.Smoothness, 3);
		Assert.Equal(1f, shiny.AlbedoColor.Value.b, 3);
		Assert.Equal(0.5f, shiny.AlbedoColor.Value.a, 3);
		// Without Ks, the material stays metallic.
		Assert.NotNull(Material<PBS_Metallic>(root, "Matte"));
		await root.Engine.Shutdown();
	}

	[Fact]
	public async Task Unlit_TintsByDiffuse_BillboardsWithVertexColors()
	{
		Slot root = await ImportAsync("newmtl Shiny\nKd 0 1 0\nnewmtl Matte\n", ModelImportSettings.Unlit(billboard: true));
		UnlitMaterial unlit = Material<UnlitMaterial>(root, "Shiny");
		Assert.Equal(1f, unlit.TintColor.Value.g, 3);
		Assert.True(unlit.UseBillboardGeometry.Value && unlit.UseVertexColors.Value);
		await root.Engine.Shutdown();
	}
}
