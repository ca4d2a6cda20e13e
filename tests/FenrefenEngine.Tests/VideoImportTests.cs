/*
 * Checks that importing a video file through the video import dialog builds the expected playback
 * setup on a newly spawned slot. Each test starts a fresh engine in its own temp folder and writes
 * a small placeholder file there. It then presses the given dialog buttons in order and steps the
 * update loop until the spawned slot holds a renderer. Finally it inspects how the components are
 * wired, waits for assets where needed, and shuts the engine down.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using Xunit;

namespace FenrefenEngine.Tests;

public class VideoImportTests
{
	/// <summary>
	/// Opens the video import dialog on a file, as the importing user, presses its buttons (the
	/// dialog's sync methods) and gives the slot the import spawned once it holds a renderer.
	/// </summary>
	private static Task<(Engine engine, Slot slot)> ImportAsync(params string[] buttons) => ImportFileAsync("clip.mp4", buttons);

	private static async Task<(Engine engine, Slot slot)> ImportFileAsync(string name, params string[] buttons)
	{
		Engine engine = new Engine();
		// A new GUID gives each test a separate engine folder and import file.
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, new LaunchOptions());
		World world = engine.WorldManager.StartLocal();
		string file = Path.Combine(folder, name);
		// Only the file's name and extension vary between tests; its 64 bytes are all zero.
		File.WriteAllBytes(file, new byte[64]);
		Slot root = world.LocalUserSpace.AddSlot("VideoImporter");
		VideoImportDialog dialog = root.AttachComponent<VideoImportDialog>();
		dialog.Paths.Add(new ImportItem(file));
		dialog.SetLocalUserAsImporting();
		foreach (string button in buttons)
		{
			// The methods are looked up as non-public instance methods and passed a two-slot array
			// of nulls, so each one must take exactly two parameters. If a name is wrong,
			// GetMethod returns null and Invoke throws.
			typeof(VideoImportDialog).GetMethod(button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[2]);
		}
		// The spawned slot is found by the imported file's name. It is looked up again on every
		// poll because it appears only after some updates.
		Slot Spawned() => world.LocalUserSpace.Children.FirstOrDefault(c => c.Name == name);
		await UpdateUntil(engine, () => Spawned()?.GetComponent<MeshRenderer>() != null);
		// After the import, the dialog's own slot is expected to be gone.
		Assert.True(root.IsDestroyed);
		return (engine, Spawned());
	}

	private static async Task UpdateUntil(Engine engine, Func<bool> condition)
	{
		// The loop runs at most 500 frames of 1/60 s, with a 10 ms real delay each. The assert
		// after it fails the test if the condition never held.
		for (int i = 0; i < 500 && !condition(); i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(10);
		}
		Assert.True(condition());
	}

	[Fact]
	public async Task RegularVideo_PlaysTheImportedFileOnACutoutQuadWithItsAudio()
	{
		(Engine engine, Slot slot) = await ImportAsync("Preset_Video");
		VideoPlayerInterface player = slot.GetComponent<VideoPlayerInterface>();
		// The player is itself a VideoTextureProvider, so Single picks the one other provider.
		VideoTextureProvider texture = slot.GetComponents<VideoTextureProvider>().Single(p => p != player);
		UnlitMaterial material = slot.GetComponent<UnlitMaterial>();
		MeshRenderer renderer = slot.GetComponent<MeshRenderer>();
		Assert.Equal("local", player.URL.Value.Scheme);
		Assert.True(player.IsPlaying);
		Assert.Same(player, slot.GetComponent<AudioOutput>().Source.Target);
		Assert.Same(player, texture.VideoTexture.Target);
		Assert.Same(texture, material.Texture.Target);
		Assert.Equal(BlendMode.Cutout, material.BlendMode.Value);
		Assert.Same(material, renderer.Material.Target);
		Assert.IsType<QuadMesh>(renderer.Mesh.Target);
		// The shown texture is the player's video, available once the player's is.
		await UpdateUntil(engine, () => texture.IsAssetAvailable);
		Assert.Same(player.Asset, texture.Asset);
		Assert.Null(slot.GetComponent<MaterialAtlasPlanarMeshJob>());
		await engine.Shutdown();
	}

	[Fact]
	public async Task TiffVideo_TheTiffPlayerPlaysTheImportedFile()
	{
		(Engine engine, Slot slot) = await ImportFileAsync("clip.tif", "Preset_Video");
		TIFFPlayerInterface player = slot.GetComponent<TIFFPlayerInterface>();
		Assert.Equal("local", player.URL.Value?.Scheme);
		Assert.True(player.IsPlaying);
		await engine.Shutdown();
	}

	[Fact]
	public async Task DepthVideo_HorizontalPFCapture_SwapsTheFieldOfViewAndMeshesIt()
	{
		(Engine engine, Slot slot) = await ImportAsync("Preset_Depth", "Preset_DepthPFCaptureHorizontal");
		DepthProjectionMaterial material = slot.GetComponent<DepthProjectionMaterial>();
		MaterialAssetMesh mesh = slot.GetComponent<MaterialAssetMesh>();
		MeshRenderer renderer = slot.GetComponent<MeshRenderer>();
		// The horizontal capture preset sets a 45 by 60 field of view. It shifts the colour lookup
		// by half the frame and reads colour and depth from one texture.
		Assert.Equal(new float2(45f, 60f), material.FieldOfView.Value);
		Assert.Equal(new float2(0.5f, 0f), material.ColorTextureOffset.Value);
		Assert.Same(material.ColorTexture.Target, material.DepthTexture.Target);
		Assert.IsType<NullMaterial>(renderer.Material.Target);
		Assert.Same(mesh, renderer.Mesh.Target);
		await UpdateUntil(engine, () => mesh.IsAssetAvailable);
		// A grid over the 45 by 60 degree view, one unit ahead.
		BoundingBox bounds = mesh.Asset.Bounds;
		// The bounds' half-extents are tan(22.5°) ≈ 0.414 and tan(30°) ≈ 0.577, checked to 3
		// decimal places.
		Assert.Equal(MathF.Tan(22.5f * MathF.PI / 180f), bounds.max.x, 3);
		Assert.Equal(MathF.Tan(30f * MathF.PI / 180f), bounds.max.y, 3);
		Assert.Equal(1f, bounds.max.z, 3);
		// The grid is square, so it has GRID_POINTS squared vertices.
		Assert.Equal(MaterialAssetMesh.GRID_POINTS * MaterialAssetMesh.GRID_POINTS, mesh.Asset.Data.VertexCount);
		await engine.Shutdown();
	}
}
