/*
 * Tests that components in a local world build their assets and that other components then use
 * them. The assets are procedural meshes, textures and audio, files loaded from disk, text and
 * materials. Most tests start an engine in a new temporary folder and attach components to slots.
 * They then pump world updates until an asset is available or its version goes up, check the
 * generated data, and shut the engine down. The lock and variant tests use asset objects directly,
 * with no engine. Many components only build their asset once something uses it, so each test
 * first attaches a renderer, material or player that refers to it.
 */
using FenrefenEngine.Undo;
using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.Undo;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class AssetsTests
{
	/// <summary>
	/// Gives each run its own engine data folder under the system temp path. The GUID in "N" format
	/// is 32 hex digits, so parallel tests never share local storage. Initialize is awaited before
	/// StartLocal, which needs the engine's world manager to be ready.
	/// </summary>
	private static async Task<(Engine engine, World world)> StartAsync()
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, new LaunchOptions());
		return (engine, engine.WorldManager.StartLocal());
	}

	/// <summary>
	/// Pumps the world until the condition holds, with at most 500 updates and a 10 ms pause
	/// between them (about five seconds plus update time). Asset jobs finish off the update loop,
	/// so the delay gives them time to complete. The final assert makes a timeout fail the test
	/// instead of hanging it.
	/// </summary>
	private static async Task UpdateUntil(World world, Func<bool> condition)
	{
		for (int i = 0; i < 500 && !condition(); i++)
		{
			world.Update();
			await Task.Delay(10);
		}
		Assert.True(condition());
	}

	[Fact]
	public async Task ProceduralMeshJob_GeneratesGeometryAndRegeneratesOnChange_RendererBindsMeshAndMaterial()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Box");
		BoxMesh box = slot.AttachComponent<BoxMesh>();
		MeshRenderer renderer = slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = box;
		PBS_Metallic material = slot.AttachComponent<PBS_Metallic>();
		renderer.Material.Target = material;
		// The renderer's reference is what makes the box generate, so waiting before it is
		// attached would time out.
		await UpdateUntil(world, () => box.IsAssetAvailable);

		// Six faces with four vertices each give 24 vertices, since faces do not share corners.
		// Two triangles per face give 12.
		Assert.Equal(24, box.Asset.Data.VertexCount);
		Assert.Equal(12, box.Asset.Data.TotalTriangleCount);
		// The default box is one unit and centred on the slot, so its maximum corner is half the
		// size on each axis.
		Assert.Equal(new float3(0.5f, 0.5f, 0.5f), box.Asset.Bounds.max);
		Assert.Same(material, renderer.Materials[0]);
		Assert.Equal(1, renderer.Materials.Count);

		// The asset's version rises on each regeneration, which is how the test tells a rebuilt
		// mesh from the old one.
		int version = box.Asset.Version;
		box.Size.Value = new float3(2f, 4f, 6f);
		await UpdateUntil(world, () => box.Asset.Version > version);
		// Size (2, 4, 6) halves to the corner (1, 2, 3).
		Assert.Equal(new float3(1f, 2f, 3f), box.Asset.Bounds.max);
		// The first build plus the one caused by the size change make two updates, so unchanged
		// fields caused no extra regeneration.
		Assert.Equal(2, box.UpdateCount);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ProceduralTextureJob_ComputesPixels()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Texture");
		UVTexture texture = slot.AttachComponent<UVTexture>();
		texture.Size.Value = new int2(4, 2);
		// A float format keeps the fractional pixel values exact enough to check to three
		// decimals.
		texture.Format.Value = TextureFormat.RGBAFloat;
		UnlitMaterial material = slot.AttachComponent<UnlitMaterial>();
		material.Texture.Target = texture;
		await UpdateUntil(world, () => texture.IsAssetAvailable);

		Bitmap2D data = texture.Asset.Data;
		Assert.Equal(new int2(4, 2), texture.Asset.Size);
		// In a 4 x 2 texture, red follows x over the width (1 / 4 = 0.25) and green follows y over
		// the height (1 / 2 = 0.5).
		Assert.Equal(0.25f, data.GetPixel(1, 0).r, 3);
		Assert.Equal(0.5f, data.GetPixel(0, 1).g, 3);
		await engine.Shutdown();
	}

	[Fact]
	public async Task StaticTextureJob_LoadsLocalFile_MissingFileFails()
	{
		(Engine engine, World world) = await StartAsync();
		// The PNG is written into the engine's temporary folder, and the folder is created first
		// because it may not exist yet.
		string file = Path.Combine(engine.LocalDB.TemporaryPath, "pixels.png");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		Bitmap2D bitmap = new Bitmap2D(8, 4, TextureFormat.RGBA32, mipMaps: false);
		// One red pixel makes the saved image non-empty. Only the size is checked after loading.
		bitmap.SetPixel(2, 1, new color(1f, 0f, 0f, 1f));
		bitmap.Save(file);

		Slot slot = world.AddSlot("Static");
		StaticTexture2D texture = slot.AttachComponent<StaticTexture2D>();
		// Readable keeps the pixel data on the asset side, beyond what the renderer receives.
		texture.Readable.Value = true;
		texture.URL.Value = new Uri(file);
		UnlitMaterial material = slot.AttachComponent<UnlitMaterial>();
		material.Texture.Target = texture;
		await UpdateUntil(world, () => texture.IsAssetAvailable);
		Assert.Equal(new int2(8, 4), texture.Asset.Size);
		// An update that keeps the URL and the variant counts the texture it keeps as loaded.
		int loaded = world.AssetManager.GetAssetsLoaded(EngineAssetClass.Texture2D);
		texture.PowerOfTwoAlignThreshold.Value = 0.1f;
		// Changing the threshold starts another load pass, which raises the loaded count even
		// though the URL is unchanged.
		await UpdateUntil(world, () => world.AssetManager.GetAssetsLoaded(EngineAssetClass.Texture2D) > loaded);
		// Once the pass finishes, the loaded and to-load counts for 2D textures match, so no load
		// is left pending.
		Assert.Equal(world.AssetManager.GetAssetsToLoad(EngineAssetClass.Texture2D), world.AssetManager.GetAssetsLoaded(EngineAssetClass.Texture2D));

		StaticTexture2D missing = slot.AttachComponent<StaticTexture2D>();
		missing.URL.Value = new Uri(Path.Combine(engine.LocalDB.TemporaryPath, "missing.png"));
		slot.AttachComponent<UnlitMaterial>().Texture.Target = missing;
		// RawAsset may still be null before the load starts, so the null-conditional keeps the
		// check from throwing. A missing file must end in Failed, not hang or throw.
		await UpdateUntil(world, () => missing.RawAsset?.LoadState == AssetLoadState.Failed);
		Assert.False(missing.IsAssetAvailable);
		await engine.Shutdown();
	}

	[Fact]
	public async Task TextureMetadataJob_ReadsTheLoadedTexturesAndVideosSize()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Metadata");
		UVTexture texture = slot.AttachComponent<UVTexture>();
		texture.Size.Value = new int2(4, 2);
		ITexture2DAssetMetadata metadata = slot.AttachComponent<ITexture2DAssetMetadata>();
		metadata.Texture.Target = texture;
		VideoTextureProvider video = slot.AttachComponent<VideoTextureProvider>();
		video.URL.Value = new Uri("file:///clip.mp4");
		VideoTextureAssetMetadata videoMetadata = slot.AttachComponent<VideoTextureAssetMetadata>();
		videoMetadata.Texture.Target = video;
		// The video's playback engine is only awaited, not checked for a value. The 4 x 2
		// texture's width is set once its data is read.
		await UpdateUntil(world, () => metadata.Width.Value == 4 && videoMetadata.PlaybackEngine.Value != null);
		// Size combines the width and height that the metadata component read from the asset.
		Assert.Equal(new int2(4, 2), metadata.Size.Value);
		await engine.Shutdown();
	}

	[Fact]
	public async Task AssetLocks_ReadersShare_WriterWaitsForThemAndExcludesThem()
	{
		// These locks need no world, so the mesh is created directly.
		Mesh mesh = new Mesh();
		object reader1 = new object(), reader2 = new object(), writer = new object(), reader3 = new object();
		await mesh.RequestReadLock(reader1);
		await mesh.RequestReadLock(reader2);
		// The writer asks while two readers hold the lock, so its task stays incomplete until both
		// release.
		Task write = mesh.RequestWriteLock(writer);
		Task read = mesh.RequestReadLock(reader3);
		Assert.False(write.IsCompleted);
		mesh.ReleaseReadLock(reader1);
		// Releasing one of two readers is not enough; the writer waits for every reader.
		Assert.False(write.IsCompleted);
		mesh.ReleaseReadLock(reader2);
		await write;
		// A reader asking after the writer waits until it is done.
		Assert.False(read.IsCompleted);
		mesh.ReleaseWriteLock(writer);
		await read;
		// Releasing a write lock that is no longer held throws InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => mesh.ReleaseWriteLock(writer));
	}

	[Fact]
	public void TextureVariants_CombineToLargerSizeAndReadable_RefuseOtherWrapModes()
	{
		Texture2DVariantDescriptor small = new Texture2DVariantDescriptor(TextureFilterMode.Bilinear, 8, TextureWrapMode.Repeat, TextureWrapMode.Repeat, 0f, TextureCompression.BC7, 100, 256, 128, true, ColorProfile.sRGB, ColorPreprocess.None, AlphaPreprocess.None);
		Texture2DVariantDescriptor large = new Texture2DVariantDescriptor(TextureFilterMode.Trilinear, 8, TextureWrapMode.Repeat, TextureWrapMode.Repeat, 0f, TextureCompression.BC7, 100, 512, 256, true, ColorProfile.sRGB, ColorPreprocess.None, AlphaPreprocess.None, readable: true);
		// Combining keeps the larger resolution (512 x 256) and the Trilinear filter of the larger
		// descriptor, and makes the result readable because either side was readable.
		Texture2DVariantDescriptor combined = small.CombineWith(large);
		Assert.Equal(new int2(512, 256), combined.Resolution);
		Assert.Equal(TextureFilterMode.Trilinear, combined.FilterMode);
		Assert.True(combined.Readable);
		// The smaller variant cannot be converted into the larger one, even though the two can be
		// combined.
		Assert.False(small.CanConvertTo(large));

		Texture2DVariantDescriptor clamped = new Texture2DVariantDescriptor(TextureFilterMode.Bilinear, 8, TextureWrapMode.Clamp, TextureWrapMode.Repeat, 0f, TextureCompression.BC7, 100, 256, 128, true, ColorProfile.sRGB, ColorPreprocess.None, AlphaPreprocess.None);
		// The two descriptors differ only in their U wrap mode, and combining them returns null.
		Assert.Null(small.CombineWith(clamped));
		// A zero resolution wins the combination, giving zero instead of 64 x 64.
		Assert.Equal(int2.Zero, TextureVariantDescriptorHelper.CombineResolutions(int2.Zero, new int2(64, 64)));
	}

	[Fact]
	public async Task ArrowBevelAndRampMeshes_BuildFromTheirFields()
	{
		(Engine engine, World world) = await StartAsync();
		// A mesh is generated while a renderer uses it.
		T Rendered<T>() where T : ProceduralMesh, new()
		{
			// Each mesh gets its own slot, named after its type, so the three meshes do not share
			// renderers.
			Slot slot = world.AddSlot(typeof(T).Name);
			T mesh = slot.AttachComponent<T>();
			slot.AttachComponent<MeshRenderer>().Mesh.Target = mesh;
			return mesh;
		}
		ArrowMesh arrow = Rendered<ArrowMesh>();
		arrow.Vector.Value = new float3(0f, 0f, 1f);
		BevelStripeMesh stripe = Rendered<BevelStripeMesh>();
		RampMesh ramp = Rendered<RampMesh>();
		await UpdateUntil(world, () => arrow.IsAssetAvailable && stripe.IsAssetAvailable && ramp.IsAssetAvailable);

		// Eight sides: body tube, two discs and the head cone; the tip ends the vector.
		Assert.Equal(56, arrow.Asset.Data.VertexCount);
		// The arrow starts at the slot and points along +Z, so with vector (0, 0, 1) the tip
		// reaches z = 1.
		Assert.Equal(1f, arrow.Asset.Bounds.max.z, 3);
		// These are the stripe's bounds with its default fields. The slant offset is a derived
		// property, also checked with defaults.
		Assert.Equal(new float3(0.5f, 0.1f, 0.025f), stripe.Asset.Bounds.max);
		Assert.Equal(0.2f, stripe.LeftSlantOffset, 4);
		Assert.Equal(8, ramp.Asset.Data.TotalTriangleCount);
		// The ramp's default bounds reach 0.25 on x and 1 on y and z, built from eight triangles.
		Assert.Equal(new float3(0.25f, 1f, 1f), ramp.Asset.Bounds.max);

		// A zero vector shows the head-sized sphere instead.
		int version = arrow.Asset.Version;
		arrow.Vector.Value = float3.Zero;
		await UpdateUntil(world, () => arrow.Asset.Version > version);
		// A sphere replaces the arrow geometry, so the triangle count changes entirely and the
		// bounds shrink to the head radius.
		Assert.Equal(80, arrow.Asset.Data.TotalTriangleCount);
		Assert.Equal(ArrowMesh.DEFAULT_HEADRADIUS, arrow.Asset.Bounds.max.y, 4);
		await engine.Shutdown();
	}

	[Fact]
	public async Task TriangleMesh_DualSidedAddsABackFaceOfReversedWinding()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Triangle");
		TriangleMesh triangle = slot.AttachComponent<TriangleMesh>();
		triangle.DualSided.Value = true;
		slot.AttachComponent<MeshRenderer>().Mesh.Target = triangle;
		await UpdateUntil(world, () => triangle.IsAssetAvailable);
		// For a triangle mesh the asset data is the submesh itself, not a full mesh.
		TriangleSubmesh submesh = triangle.Asset.Data;
		Assert.Equal(2, submesh.Count);
		// The back face uses its own vertices 3 to 5, in reverse order (5, 4, 3), so it faces the
		// opposite way.
		Assert.Equal(new[] { 0, 1, 2, 5, 4, 3 }, submesh.RawIndicies[..6]);
		await engine.Shutdown();
	}

	[Fact]
	public async Task RoundRect_DrawsTheSpritesTexture_FilledOrOutlined()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Sprite");
		SpriteProvider sprite = slot.AttachComponent<SpriteProvider>();
		RoundRect rect = slot.AttachComponent<RoundRect>();
		// Attaching the RoundRect after the SpriteProvider makes it the sprite's texture.
		Assert.Same(rect, sprite.Texture.Target);
		await UpdateUntil(world, () => rect.IsAssetAvailable);
		Assert.Equal(new int2(64, 64), rect.Asset.Size);
		// The default 64 x 64 rectangle is filled: its centre pixel is opaque, while the corner
		// pixel at (0, 0) lies outside the rounding and stays mostly transparent.
		Assert.Equal(1f, rect.Asset.Data.GetPixel(32, 32).a, 2);
		Assert.True(rect.Asset.Data.GetPixel(0, 0).a < 0.5f);

		int version = rect.Asset.Version;
		rect.OutlineThickness.Value = 2f;
		await UpdateUntil(world, () => rect.Asset.Version > version);
		// With an outline thickness, only a border is drawn. The centre becomes transparent and
		// the edge midpoint (32, 0) becomes opaque.
		Assert.Equal(0f, rect.Asset.Data.GetPixel(32, 32).a, 2);
		Assert.Equal(1f, rect.Asset.Data.GetPixel(32, 0).a, 2);
		await engine.Shutdown();
	}

	[Fact]
	public async Task CirclePointGenerator_SpreadsSeededPointsInsideOrOnTheCircle()
	{
		(Engine engine, World world) = await StartAsync();
		CirclePointGenerator circle = world.AddSlot("Circle").AttachComponent<CirclePointGenerator>();
		circle.Radius.Value = 2f;
		float3[] points = new float3[64], again = new float3[64];
		// The last argument is the seed. Two calls with seed 7 must fill identical arrays.
		circle.GeneratePoints(points, 0, 64, null, 7);
		circle.GeneratePoints(again, 0, 64, null, 7);
		Assert.Equal(points, again);
		// Points lie in the XZ plane. The 0.0001 margin above radius 2 allows for float rounding.
		Assert.All(points, p => Assert.True(p.y == 0f && p.xz.Magnitude <= 2.0001f));
		// At least one point well inside the radius shows the points fill the disc and are not all
		// on its edge.
		Assert.Contains(points, p => p.xz.Magnitude < 1.5f);

		circle.Shell.Value = true;
		circle.GeneratePoints(points, 0, 64, null, 7);
		// With Shell on, every point sits on the circle at radius 2.
		Assert.All(points, p => Assert.Equal(2f, p.xz.Magnitude, 3));
		await engine.Shutdown();
	}

	[Fact]
	public async Task MaterialReplaceAll_LeavesSubtreesWithAnUndoManagerAlone()
	{
		(Engine engine, World world) = await StartAsync();
		Slot root = world.AddSlot("Root");
		UnlitMaterial oldMaterial = root.AttachComponent<UnlitMaterial>(), newMaterial = root.AttachComponent<UnlitMaterial>();
		MeshRenderer outside = root.AddSlot("Outside").AttachComponent<MeshRenderer>();
		Slot pruned = root.AddSlot("Pruned");
		// The UndoManager marks the Pruned subtree, so ReplaceAll does not touch renderers under
		// it.
		pruned.AttachComponent<UndoManager>();
		MeshRenderer inside = pruned.AddSlot("Inside").AttachComponent<MeshRenderer>();
		outside.Material.Target = oldMaterial;
		inside.Material.Target = oldMaterial;

		// Policy and undo are both turned off, so the only thing that decides whether a renderer
		// is skipped is the UndoManager.
		MaterialHelper.ReplaceAll(root, oldMaterial, newMaterial, respectPolicy: false, undoable: false);
		Assert.Same(newMaterial, outside.Material.Target);
		Assert.Same(oldMaterial, inside.Material.Target);
		await engine.Shutdown();
	}

	[Fact]
	public async Task SkyboxAmbientLight_TakesTheSkysHarmonics()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Sky");
		Skybox skybox = slot.AttachComponent<Skybox>();
		skybox.Material.Target = slot.AttachComponent<ProceduralSkyMaterial>();
		// SetupAmbientLight adds the probe, harmonics and ambient light components to the skybox's
		// own slot, which is why GetComponent finds them there.
		skybox.SetupAmbientLight();

		ReflectionProbe probe = slot.GetComponent<ReflectionProbe>();
		Assert.True(probe.SkyboxOnly.Value);
		Assert.Same(skybox.Material.Target, probe.ChangesSources[0].Target);
		Assert.Same(probe, slot.GetComponent<ReflectionProbeSH2>().Probe.Target);
		SphericalHarmonicsL2<colorX> sky = new SphericalHarmonicsL2<colorX> { sh0 = colorX.Red };
		// No world update runs between setting ComputedSH and reading AmbientLight, so the value
		// must reach the ambient light in the same call.
		slot.GetComponent<ReflectionProbeSH2>().ComputedSH.Value = sky;
		Assert.Equal(colorX.Red, slot.GetComponent<AmbientLightSH2>().AmbientLight.Value.sh0);
		await engine.Shutdown();
	}

	[Fact]
	public async Task ProceduralAudioJob_SineClipComputesWholePeriodsOfItsWave()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Sine");
		SineWaveClip clip = slot.AttachComponent<SineWaveClip>();
		clip.Frequency.Value = 100f;
		clip.Amplitude.Value = 0.5f;
		slot.AttachComponent<AudioClipPlayer>().Clip.Target = clip;
		await UpdateUntil(world, () => clip.IsAssetAvailable);

		AudioX data = clip.Asset.Data;
		// The sample count equals the sample rate, so the clip lasts exactly one second.
		Assert.Equal(data.SampleRate, data.SampleCount);
		// A quarter period in, the wave is at its top.
		Assert.Equal(0.5f, data.RawSamples[data.SampleRate / 400], 3);
		await engine.Shutdown();
	}

	/// <summary>
	/// File.Copy without overwrite throws if font.ttf already exists at the target, so each engine
	/// copies the font once. The source is a system font path, so the test needs that font
	/// installed.
	/// </summary>
	private static string CopyFont(Engine engine)
	{
		string file = Path.Combine(engine.LocalDB.TemporaryPath, "font.ttf");
		Directory.CreateDirectory(engine.LocalDB.TemporaryPath);
		File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", file);
		return file;
	}

	[Fact]
	public async Task StaticProvidersJob_LoadMeshAudioAndFontFromLocalFiles_MissingMeshFails()
	{
		(Engine engine, World world) = await StartAsync();
		Directory.CreateDirectory(engine.LocalDB.TemporaryPath);
		string meshFile = Path.Combine(engine.LocalDB.TemporaryPath, "tri.meshx");
		MeshX meshx = new MeshX();
		// The triangle uses vertices at the origin, right and up, so the loaded mesh has exactly
		// one triangle.
		meshx.AddSubmesh<TriangleSubmesh>().AddTriangle(meshx.AddVertex(float3.Zero), meshx.AddVertex(float3.Right), meshx.AddVertex(float3.Up));
		meshx.SaveToFile(meshFile);
		string wavFile = Path.Combine(engine.LocalDB.TemporaryPath, "beep.wav");
		using (FileStream stream = File.Create(wavFile))
		{
			// 2400 silent samples at 48000 Hz in one channel give the 0.05 s duration checked
			// below.
			AudioDecoder.WriteWav(stream, new float[2400], 2400, 1, 48000);
		}

		Slot slot = world.AddSlot("Static");
		StaticMesh mesh = slot.AttachComponent<StaticMesh>();
		mesh.URL.Value = new Uri(meshFile);
		slot.AttachComponent<MeshRenderer>().Mesh.Target = mesh;
		StaticAudioClip clip = slot.AttachComponent<StaticAudioClip>();
		clip.URL.Value = new Uri(wavFile);
		slot.AttachComponent<AudioClipPlayer>().Clip.Target = clip;
		StaticFont font = slot.AttachComponent<StaticFont>();
		font.URL.Value = new Uri(CopyFont(engine));
		await UpdateUntil(world, () => mesh.IsAssetAvailable && clip.IsAssetAvailable && font.IsAssetAvailable);
		Assert.Equal(1, mesh.Asset.Data.TotalTriangleCount);
		// Duration is compared as a double to three decimals, so 2400 / 48000 = 0.05 must match.
		Assert.Equal(0.05, clip.Asset.Data.Duration, 3);
		Assert.Equal("DejaVu Sans", font.Asset.Data.Name);
		// The files loaded from stay where they are.
		Assert.True(File.Exists(meshFile) && File.Exists(wavFile));

		StaticMesh missing = slot.AddSlot("Missing").AttachComponent<StaticMesh>();
		missing.URL.Value = new Uri(Path.Combine(engine.LocalDB.TemporaryPath, "missing.meshx"));
		// Like the first mesh, the missing one needs a renderer that uses it before its load
		// starts and fails.
		missing.Slot.AttachComponent<MeshRenderer>().Mesh.Target = missing;
		await UpdateUntil(world, () => missing.RawAsset?.LoadState == AssetLoadState.Failed);
		await engine.Shutdown();
	}

	[Fact]
	public async Task TextJob_LaysOutGlyphQuadsIntoItsMesh_DrawnWithTheFontsAtlasMaterial()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Text");
		StaticFont font = slot.AttachComponent<StaticFont>();
		font.URL.Value = new Uri(CopyFont(engine));
		FontChain chain = slot.AttachComponent<FontChain>();
		chain.MainFont.Target = font;
		TextRenderer text = slot.AttachComponent<TextRenderer>();
		text.Font.Target = chain;
		text.Text.Value = "Hi A";
		// The TextRenderer supplies the MeshRenderer found here on its slot, which is why it is
		// fetched with GetComponent.
		MeshRenderer renderer = slot.GetComponent<MeshRenderer>();
		// The mesh is laid out again once the font is in and its glyphs are drawn.
		await UpdateUntil(world, () => text.IsAssetAvailable && text.Asset.Bounds.Size.x > 0f && renderer.Materials.Count > 0);

		// Two triangles for each of the three visible glyphs, in one line centered on the slot.
		Assert.Equal(6, text.Asset.Data.TotalTriangleCount);
		// Centring puts the text's bounds on both sides of x = 0.
		Assert.True(text.Asset.Bounds.max.x > 0f && text.Asset.Bounds.min.x < 0f);
		Assert.Equal(1, renderer.Materials.Count);
		Assert.IsType<TextUnlitMaterial>(renderer.Materials[0]);
		// The renderer uses the font atlas's TextUnlitMaterial, not the text's own material
		// target.
		Assert.NotSame(text.Material.Target, renderer.Materials[0]);
		await engine.Shutdown();
	}

	[Fact]
	public async Task MaterialJob_QueuedUpdatesAreProcessed_MaterialsOfAKindShareTheirShader()
	{
		(Engine engine, World world) = await StartAsync();
		Slot slot = world.AddSlot("Boxes");
		UnlitMaterial first = slot.AttachComponent<UnlitMaterial>(), second = slot.AttachComponent<UnlitMaterial>();
		slot.AttachComponent<MeshRenderer>().Material.Target = first;
		slot.AttachComponent<MeshRenderer>().Material.Target = second;
		// Writing an update begins with the material's shader.
		await UpdateUntil(world, () => first._shader.Target != null && second._shader.Target != null);
		// Both unlit materials point to the same shader component, so the engine creates one
		// shader per material kind.
		Assert.Same(first._shader.Target, second._shader.Target);
		StaticShader shader = (StaticShader)first._shader.Target;
		Assert.Equal(OfficialAssets.Shaders.Unlit, shader.URL.Value);
		// The shared shader lives on a slot named "Shaders".
		Assert.Equal("Shaders", shader.Slot.Name);
		// The official shader loads offline, and the material gets its variant and is applied.
		await UpdateUntil(world, () => shader.IsAssetAvailable && first.RequestedVariant != null && !first.WaitingForApply);
		Assert.Equal(AssetLoadState.FullyLoaded, shader.Asset.LoadState);
		await engine.Shutdown();
	}
}
