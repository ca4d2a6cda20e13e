/*
 * Imports files, text and links into a local world and checks the components each import spawns.
 * It also exports textures, audio, models and text to disk, and for audio and models reads them
 * back. Each test starts its own engine with a fresh temporary folder and a files subfolder for
 * its inputs, and shuts the engine down at the end. Imports finish over engine updates, so
 * UpdateUntil runs the update loop with short delays until a condition holds. ImportAsync waits
 * that way for the import task and returns the one new slot it spawned.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.Undo;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class ImportExportTests
{
	/// <summary>
	/// The data folder is named by a new GUID, so each test's engine gets its own folder.
	/// </summary>
	private static async Task<(Engine engine, World world, string folder)> StartAsync()
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, new LaunchOptions());
		string files = Path.Combine(folder, "files");
		Directory.CreateDirectory(files);
		return (engine, engine.WorldManager.StartLocal(), files);
	}

	/// <summary>
	/// Runs up to 500 updates of a sixtieth of a second, each followed by 10 ms of real delay,
	/// stopping once the condition holds. The last assertion fails the test if the condition never
	/// became true.
	/// </summary>
	private static async Task UpdateUntil(World world, Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			world.Engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		Assert.True(condition());
	}

	/// <summary>Imports the path through the engine's own import call and gives the slot it spawned.</summary>
	private static async Task<Slot> ImportAsync(World world, string path, bool rawFile = false)
	{
		// An import leaves an undo point, and the first one in a world adds its undo manager.
		// The world's local slot may appear beside it at any time.
		world.GetUndoManager();
		// So does the Assets slot, where a spawned material's shader goes.
		_ = world.AssetsSlot;
		// Only non-local children count, so local slots that appear during the import leave the
		// count unchanged.
		Slot[] Spawned() => world.LocalUserSpace.Children.Where(c => !c.IsLocalElement).ToArray();
		int count = Spawned().Length;
		Task task = UniversalImporter.Import(path, world, float3.Zero, floatQ.Identity, rawFile: rawFile);
		await UpdateUntil(world, () => task.IsCompleted);
		await task;
		// Exactly one new slot must appear. It is taken from index count, after the earlier ones.
		Assert.Equal(count + 1, Spawned().Length);
		return Spawned()[count];
	}

	private static string WritePng(string folder, string name)
	{
		string file = Path.Combine(folder, name);
		// An 8 by 4 image with one red pixel at (2, 1). The export test checks this pixel later.
		Bitmap2D bitmap = new Bitmap2D(8, 4, TextureFormat.RGBA32, mipMaps: false);
		bitmap.SetPixel(2, 1, new color(1f, 0f, 0f, 1f));
		bitmap.Save(file);
		return file;
	}

	[Fact]
	public async Task ImportImage_SpawnsTexturedQuadWithImageAspect_EvenWithoutImageExtension()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string png = WritePng(folder, "pixels.png");
		Slot slot = await ImportAsync(world, png);
		// The store takes a copy: the user's file stays where it was.
		Assert.True(File.Exists(png));
		QuadMesh quad = slot.GetComponent<QuadMesh>();
		Assert.Equal(new int2(8, 4), slot.GetComponent<StaticTexture2D>().Asset.Size);
		Assert.Same(slot.GetComponent<StaticTexture2D>(), slot.GetComponent<UnlitMaterial>().Texture.Target);
		// The quad takes the image's 2:1 aspect with its longer side at 1, so 8 by 4 becomes 1 by
		// 0.5.
		await UpdateUntil(world, () => quad.Size.Value == new float2(1f, 0.5f));
		// The collider follows the quad, with no depth (the swizzle's missing part, index -1).
		await UpdateUntil(world, () => slot.GetComponent<BoxCollider>().Size.Value == new float3(1f, 0.5f, 0f));

		// The class comes from the bytes when the extension tells nothing.
		string file = Path.Combine(folder, "pixels.dat");
		File.Move(WritePng(folder, "other.png"), file);
		Assert.NotNull((await ImportAsync(world, file)).GetComponent<QuadMesh>());
		await engine.Shutdown();
	}

	[Fact]
	public async Task ImportText_SpawnsTextDisplay()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string file = Path.Combine(folder, "notes.txt");
		File.WriteAllText(file, "Buy <b>milk</b>");
		Slot slot = await ImportAsync(world, file);
		await UpdateUntil(world, () => slot.GetComponentInChildren<TextDisplayInterface>() != null);
		TextDisplayInterface display = slot.GetComponentInChildren<TextDisplayInterface>();
		Assert.Equal("notes.txt", display.Heading.Target.Value);
		Assert.Equal("Buy <b>milk</b>", display.Text.Target.Value);
		// Imported files show their text as written, not as rich text.
		Assert.False(display.RTF.Target.Value);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ImportAudio_SpawnsPlayerOfTheClip()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string file = Path.Combine(folder, "beep.wav");
		// 4800 mono samples at 48000 Hz make 0.1 s of audio.
		float[] samples = new float[4800];
		for (int i = 0; i < samples.Length; i++)
		{
			samples[i] = MathF.Sin(i * 0.1f);
		}
		using (FileStream stream = File.Create(file))
		{
			AudioDecoder.WriteWav(stream, samples, samples.Length, 1, 48000);
		}
		Slot slot = await ImportAsync(world, file);
		AudioPlayerInterface player = slot.GetComponentInChildren<AudioPlayerInterface>();
		StaticAudioClip clip = slot.GetComponentInChildren<StaticAudioClip>();
		Assert.NotNull(clip.URL.Value);
		Assert.Equal(clip.URL.Value, player.URL.Target.Value);
		// A clip under 10 seconds plays as a sound effect.
		Assert.Equal(AudioTypeGroup.SoundEffect, slot.GetComponentInChildren<AudioOutput>().AudioTypeGroup.Value);

		AudioExportable exportable = slot.AttachComponent<AudioExportable>();
		exportable.Audio.Target = clip;
		// Export type 0 writes exported.wav, and decoding that file gives back the same sample
		// count and rate.
		Assert.True(await exportable.Export(folder, "exported", 0));
		using FileStream exported = File.OpenRead(Path.Combine(folder, "exported.wav"));
		Assert.Equal(samples.Length, AudioDecoder.Decode(exported, "wav", out int channels, out int rate).Length);
		Assert.Equal(48000, rate);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ImportUrl_SpawnsHyperlink()
	{
		(Engine engine, World world, _) = await StartAsync();
		Uri url = new Uri("https://example.com/page");
		// A URL string goes through the same import call as a file path.
		Slot slot = await ImportAsync(world, url.ToString());
		await UpdateUntil(world, () => slot.GetComponentInChildren<HyperlinkDisplayInterface>()?.Url.Target?.Value == url);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ImportUnknownOrRawFile_SpawnsFileObject()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string file = Path.Combine(folder, "data.xyz");
		File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });
		// An unknown extension gives a file object. It holds metadata with the file name, the
		// bytes stored as a binary asset with a URL, and a visual.
		Slot slot = await ImportAsync(world, file);
		Assert.Equal("data.xyz", slot.GetComponent<FileMetadata>().Filename.Value);
		Assert.NotNull(slot.GetComponent<StaticBinary>().URL.Value);
		Assert.NotNull(slot.GetComponent<FileVisual>());

		// Asked for a raw file, even a text file becomes a file object.
		string text = Path.Combine(folder, "notes.txt");
		File.WriteAllText(text, "hello");
		Slot raw = await ImportAsync(world, text, rawFile: true);
		Assert.Equal("notes.txt", raw.GetComponent<FileMetadata>().Filename.Value);
		Assert.Null(raw.GetComponentInChildren<TextDisplayInterface>());
		await engine.Shutdown();
	}

	[Fact]
	public async Task ExportTexture_WritesPngJpgAndExr()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		Slot slot = await ImportAsync(world, WritePng(folder, "pixels.png"));
		TextureExportable exportable = slot.AttachComponent<TextureExportable>();
		exportable.Texture.Target = slot.GetComponent<StaticTexture2D>();
		string output = Path.Combine(folder, "out");
		Directory.CreateDirectory(output);

		// The type index picks the format: 0 is PNG, 1 is JPG and 2 is EXR, while 3 makes Export
		// return false. The PNG keeps its size and its red pixel.
		Assert.True(await exportable.Export(output, "image", 0));
		Bitmap2D png = TextureDecoder.Decode(Path.Combine(output, "image.png"));
		Assert.Equal(new int2(8, 4), png.Size);
		Assert.True(png.GetPixel(2, 1).r > 0.9f);
		Assert.True(await exportable.Export(output, "image", 1));
		Assert.True(File.Exists(Path.Combine(output, "image.jpg")));
		Assert.True(await exportable.Export(output, "image", 2));
		Bitmap2D exr = TextureDecoder.Decode(Path.Combine(output, "image.exr"));
		// The EXR decodes as linear, with the red pixel still red and its neighbour at (3, 1)
		// still dark.
		Assert.Equal((new int2(8, 4), ColorProfile.Linear), (exr.Size, exr.Profile));
		Assert.True(exr.GetPixel(2, 1).r > 0.9f && exr.GetPixel(3, 1).r < 0.1f);
		// EXR keeps values above one, as the link's HDR texture import saves them.
		Bitmap2D hdr = new Bitmap2D(3, 2, TextureFormat.RGBAHalf, false, ColorProfile.Linear);
		hdr.SetPixel(1, 0, new color(4f, 0.5f, 0f, 1f));
		hdr.Save(Path.Combine(output, "hdr.exr"));
		Assert.Equal(new color(4f, 0.5f, 0f, 1f), TextureDecoder.Decode(Path.Combine(output, "hdr.exr")).GetPixel(1, 0));
		// An HDR texture loads through its BC6H variant.
		Assert.Equal(new int2(3, 2), (await ImportAsync(world, Path.Combine(output, "hdr.exr"))).GetComponent<StaticTexture2D>().Asset.Size);
		Assert.False(await exportable.Export(output, "image", 3));
		await engine.Shutdown();
	}

	/// <summary>
	/// Sums the triangle counts of the meshes of all renderers under the root. Callers wait until
	/// every mesh asset is available first.
	/// </summary>
	private static int Triangles(Slot root)
	{
		int count = 0;
		foreach (MeshRenderer renderer in root.GetComponentsInChildren<MeshRenderer>())
		{
			count += renderer.Mesh.Asset.Data.TotalTriangleCount;
		}
		return count;
	}

	[Fact]
	public async Task ImportObj_SpawnsNodesMeshesAndMaterials_ExportedObjImportsBack()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		File.WriteAllText(Path.Combine(folder, "model.mtl"), "newmtl Red\nKd 1 0 0\n");
		string file = Path.Combine(folder, "model.obj");
		// Quad is a four-vertex face with the red material and becomes two triangles. Tri is one
		// triangle, making 3 in all.
		File.WriteAllText(file, "mtllib model.mtl\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nv 2 0 0\n" +
			"o Quad\nusemtl Red\nf 1 2 3 4\no Tri\nf 2 5 3\n");
		Slot model = await ImportAsync(world, file);
		await UpdateUntil(world, () => model.GetComponentsInChildren<MeshRenderer>().TrueForAll(r => r.Mesh.IsAssetAvailable));
		Assert.NotNull(model.FindChildInHierarchy("Quad"));
		Assert.NotNull(model.FindChildInHierarchy("Tri"));
		Assert.Equal(3, Triangles(model));
		MeshRenderer quad = model.FindChildInHierarchy("Quad").GetComponent<MeshRenderer>();
		Assert.Equal(new colorX(1f, 0f, 0f, 1f), ((IPBS_Material)quad.Materials[0]).AlbedoColor);
		// The collider reads the mesh's collision variant, made from the imported mesh.
		bool Hit(float z)
		{
			// Casts a ray from z in front of or behind the quad, shifted from its centre toward a
			// point inside it, back toward its plane. It checks that the quad's own mesh collider
			// is hit. Either side may be the one that hits.
			float3 origin = quad.Slot.LocalPointToGlobal(quad.Mesh.Asset.Bounds.Center + new float3(0.2f, 0.1f, z));
			float3 direction = quad.Slot.LocalDirectionToGlobal(new float3(0f, 0f, -z));
			return world.Physics.RaycastOne(in origin, in direction)?.Collider == quad.Slot.GetComponent<MeshCollider>();
		}
		await UpdateUntil(world, () => Hit(-2f) || Hit(2f));

		ModelExportable exportable = model.AttachComponent<ModelExportable>();
		// Export type 1 writes the model as OBJ, which imports back with the same 3 triangles.
		Assert.True(await exportable.Export(folder, "exported", 1));
		Slot back = await ImportAsync(world, Path.Combine(folder, "exported.obj"));
		await UpdateUntil(world, () => back.GetComponentsInChildren<MeshRenderer>().TrueForAll(r => r.Mesh.IsAssetAvailable));
		Assert.Equal(3, Triangles(back));
		await engine.Shutdown();
	}

	[Fact]
	public async Task BatchImport_FolderFilesTextAndLink_EachSpawnedAndRootRemoved()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string dropped = Path.Combine(folder, "dropped");
		Directory.CreateDirectory(Path.Combine(dropped, "sub"));
		File.WriteAllBytes(Path.Combine(dropped, "a.xyz"), new byte[] { 1 });
		File.WriteAllBytes(Path.Combine(dropped, "sub", "b.xyz"), new byte[] { 2 });
		Slot root = world.AddSlot("Batch import");
		// The Assets slot is made before counting, so it is not taken for an import.
		_ = world.AssetsSlot;
		int count = world.LocalUserSpace.ChildrenCount;
		// The folder is walked into its subfolder, and the text and the link are imported as items
		// of their own. The root slot is destroyed once the batch ends.
		BatchFolderImporter.BatchImport(root, new[] { dropped, "note: buy milk", "https://example.com/" }, rawFiles: false);
		await UpdateUntil(world, () => root.IsDestroyed);
		// Two files from the folder and its subfolder, the link and the text.
		Assert.Equal(count + 4, world.LocalUserSpace.ChildrenCount);
		await UpdateUntil(world, () => world.LocalUserSpace.GetComponentsInChildren<TextDisplayInterface>().Exists(t => t.Text.Target?.Value == "note: buy milk"));
		// Only the two .xyz files become file objects.
		Assert.Equal(2, world.LocalUserSpace.GetComponentsInChildren<FileMetadata>().Count);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ImportJpeg_SpawnsQuadOfTheImagesSize()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		string file = Path.Combine(folder, "photo.jpg");
		// A 6 by 12 image gives a quad with its taller side at 1, so 0.5 by 1.
		TextureEncoder.Encode(new Bitmap2D(6, 12, TextureFormat.RGBA32, mipMaps: false), file, 95, convertToSupported: true);
		Slot slot = await ImportAsync(world, file);
		Assert.Equal(new int2(6, 12), slot.GetComponent<StaticTexture2D>().Asset.Size);
		QuadMesh quad = slot.GetComponent<QuadMesh>();
		await UpdateUntil(world, () => quad.Size.Value == new float2(0.5f, 1f));
		await engine.Shutdown();
	}

	[Fact]
	public async Task ExportText_WritesTheSourcesTextUnderTheName()
	{
		(Engine engine, World world, string folder) = await StartAsync();
		Slot slot = world.AddSlot("Notes");
		ValueField<string> field = slot.AttachComponent<ValueField<string>>();
		TextExportable exportable = slot.AttachComponent<TextExportable>();
		exportable.TextSource.Target = field.Value;
		// While the field is still empty, no export type is offered.
		Assert.Equal(0, exportable.ExportTypeCount);
		field.Value.Value = "Buy milk\nand bread";
		// The export name comes from the slot's name. The file itself is written under the name
		// given to Export, with .txt added.
		Assert.Equal("Notes", exportable.ExportName);
		Assert.True(await exportable.Export(folder, "notes", 0));
		Assert.Equal("Buy milk\nand bread", File.ReadAllText(Path.Combine(folder, "notes.txt")));
		await engine.Shutdown();
	}
}
