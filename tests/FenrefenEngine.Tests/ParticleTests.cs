/*
 * Tests the particle system: emission, forces, lifetime modules, sub-emitters, the legacy loader
 * and adapters, and trail and ribbon rendering. Each test builds systems on slots with a style
 * that carries the modules. Time-driven tests sleep between world updates so world time advances,
 * then read the manager's particle count and data. Legacy tests save a slot, edit the saved tree
 * into an older layout, and load it back. The file also provides FindWith, the tree search that
 * LegacyTests uses too.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.PhotonDust;
using Xunit;

namespace FenrefenEngine.Tests;

public class ParticleTests
{
	/// <summary>An initialized engine (the renderers ask its render system) and a local world.</summary>
	private static async Task<World> StartAsync()
	{
		Engine engine = new Engine();
		await engine.Initialize(Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N")), new LaunchOptions());
		return engine.WorldManager.StartLocal();
	}

	private static ParticleSystem NewSystem(World world, out ParticleStyle style)
	{
		// The style and the system share one slot, and the system refers to the style through its
		// Style reference.
		Slot slot = world.AddSlot("Particles");
		style = slot.AttachComponent<ParticleStyle>();
		ParticleSystem system = slot.AttachComponent<ParticleSystem>();
		system.Style.Target = style;
		return system;
	}

	/// <summary>An emitter that bursts count particles at its start and emits nothing after.</summary>
	private static PointEmitter Burst(ParticleSystem system, int count)
	{
		PointEmitter emitter = system.AddEmitter<PointEmitter>();
		// A zero rate with equal burst minimum and maximum makes the particle count exact and
		// fixed.
		emitter.Rate.Value = 0f;
		emitter.BurstOnStart.Value = true;
		emitter.BurstOnActivatedMin.Value = count;
		emitter.BurstOnActivatedMax.Value = count;
		return emitter;
	}

	/// <summary>Updates the world with some real time between updates (world time follows the clock).</summary>
	private static void Run(World world, int updates, int milliseconds = 20)
	{
		for (int i = 0; i < updates; i++)
		{
			Thread.Sleep(milliseconds);
			world.Update();
		}
	}

	[Fact]
	public async Task EmissionJob_AnEmitterEmitsAtItsRateAndAForceMovesTheParticles()
	{
		World world = await StartAsync();
		ParticleSystem system = NewSystem(world, out ParticleStyle style);
		// With zero start speed, only the linear force moves the particles, so every one must end
		// below y = 0.
		style.AddModule<SpeedConstantInitializer>().Value.Value = 0f;
		style.AddModule<PositionSimulatorModule>();
		style.AddModule<LinearForce>().Force.Value = new float3(0f, -10f, 0f);
		style.Renderer.Target = style.Slot.AttachComponent<BillboardParticleRenderer>();
		Burst(system, 20);
		Run(world, 5);
		Assert.Equal(20, system.Manager.Count);
		foreach (float3 position in system.Manager.Positions)
		{
			Assert.True(position.y < 0f);
		}
		// The render components sit on a local slot of the system's space.
		Assert.NotNull(system.Slot.GetComponentInChildren<BillboardRenderBufferRenderer>(includeLocal: true)?.Buffer.Target);

		ParticleSystem rated = NewSystem(world, out _);
		// This system has no burst. At 100 per second for about 25 x 20 ms, roughly 50 particles
		// are expected. The wide range 10 to 150 allows for timing jitter.
		rated.AddEmitter<PointEmitter>().Rate.Value = 100f;
		Run(world, 25);
		Assert.InRange(rated.Manager.Count, 10, 150);
	}

	[Fact]
	public async Task LifetimeJob_ColorChangesAsParticlesAgeAndTheyDieAtTheirLifetime()
	{
		World world = await StartAsync();
		ParticleSystem system = NewSystem(world, out ParticleStyle style);
		// The lifetime is 0.3 s. The first run takes about 30 ms, well before any particle dies.
		style.AddModule<LifetimeConstantInitializer>().Value.Value = 0.3f;
		ColorOverLifetimeStartEnd fade = style.AddModule<ColorOverLifetimeStartEnd>();
		fade.StartColor.Value = colorX.White;
		fade.EndColor.Value = colorX.Black;
		style.AddModule<SizeOverLifetimeStartEnd>();
		Burst(system, 10);
		Run(world, 3, 10);
		Assert.Equal(10, system.Manager.Count);
		float early = system.Manager.Colors[0].r;
		float earlySize = system.Manager.Scales[0].x;
		Run(world, 5, 30);
		// After about 150 ms more, the particles may already be gone. If they are still alive,
		// their red must have fallen from white towards black.
		Assert.True(system.Manager.Count == 0 || system.Manager.Colors[0].r < early);
		Assert.True(system.Manager.Count == 0 || system.Manager.Scales[0].x < earlySize);
		Run(world, 5, 50);
		// About 430 ms have now passed in total, more than the 0.3 s lifetime, so every particle
		// has died.
		Assert.Equal(0, system.Manager.Count);
	}

	[Fact]
	public async Task SubEmitterJob_ABirthSubEmitterSpawnsIntoItsTargetSystem()
	{
		World world = await StartAsync();
		ParticleSystem source = NewSystem(world, out ParticleStyle style);
		ParticleSystem target = NewSystem(world, out _);
		ParticleBirthSubEmitter sub = style.AddModule<ParticleBirthSubEmitter>();
		sub.EmitMin.Value = 3;
		sub.EmitMax.Value = 3;
		sub.Parameters.Target.Target = target;
		// One update lets the sub-emitter module and its target settle before the burst.
		Run(world, 1);
		Burst(source, 4);
		Run(world, 4);
		Assert.Equal(4, source.Manager.Count);
		// Each of the 4 born particles spawns 3 in the target, giving 12.
		Assert.Equal(12, target.Manager.Count);
	}

	[Fact]
	public async Task SubEmitterJob_ADeathSubEmitterSpawnsWhenItsParticlesDie()
	{
		World world = await StartAsync();
		ParticleSystem source = NewSystem(world, out ParticleStyle style);
		ParticleSystem target = NewSystem(world, out _);
		style.AddModule<LifetimeConstantInitializer>().Value.Value = 0.1f;
		ParticleDeathSubEmitter sub = style.AddModule<ParticleDeathSubEmitter>();
		sub.EmitMin.Value = 2;
		sub.EmitMax.Value = 2;
		sub.Parameters.Target.Target = target;
		Run(world, 1);
		Burst(source, 4);
		Run(world, 2, 10);
		Assert.Equal(4, source.Manager.Count);
		// After about 20 ms the 0.1 s lifetime has not ended, so the death sub-emitter has spawned
		// nothing yet.
		Assert.Equal(0, target.Manager.Count);
		Run(world, 5, 50);
		Assert.Equal(0, source.Manager.Count);
		// All 4 particles have died and each spawned 2, giving 8.
		Assert.Equal(8, target.Manager.Count);
	}

	/// <summary>The first dictionary in the tree that has the key.</summary>
	internal static DataTreeDictionary FindWith(DataTreeNode node, string key)
	{
		// The search is depth-first. A dictionary's own keys are checked before its children, and
		// value nodes end the search with null.
		if (node is DataTreeDictionary dict)
		{
			if (dict.ContainsKey(key))
				return dict;
			foreach (var child in dict.Children)
				if (FindWith(child.Value, key) is DataTreeDictionary found)
					return found;
		}
		else if (node is DataTreeList list)
		{
			foreach (DataTreeNode child in list)
				if (FindWith(child, key) is DataTreeDictionary found)
					return found;
		}
		return null;
	}

	private static void AddLegacyField<T>(DataTreeDictionary dict, string name, T value)
	{
		// Wraps the value under a "Data" key, the field shape the legacy loader receives here.
		DataTreeDictionary field = new DataTreeDictionary();
		field.Add("Data", LoadSaveHelper.SaveValue(value));
		dict.Add(name, field);
	}

	[Fact]
	public async Task LegacyJob_AStyleSavedBeforeTheFeatureFlagConvertsThroughTheLegacyLoader()
	{
		World world = await StartAsync();
		ParticleSystem system = NewSystem(world, out _);
		system.AddEmitter<PointEmitter>().Rate.Value = 100f;
		DataTreeDictionary saved = system.Slot.SaveObject(DependencyHandling.BreakAll).Root;
		// A save of then: no feature flag, the particle types outside their namespace, the style's old fields
		Assert.True(saved.TryGetDictionary("FeatureFlags").Remove("PhotonDust"));
		List<DataTreeNode> types = saved.TryGetList("Types").Children;
		for (int i = 0; i < types.Count; i++)
			types[i] = new DataTreeValue(types[i].LoadString().Replace("FenrefenEngine.PhotonDust.", "FenrefenEngine."));
		// Only the style's dictionary has "UseSystemLocalScale", which makes it the one to edit.
		DataTreeDictionary style = FindWith(saved, "UseSystemLocalScale");
		Assert.True(style.Remove("Modules"));
		foreach (string name in new[] { "MinStartRotation", "MaxStartRotation", "MinStartAngularVelocity", "MaxStartAngularVelocity" })
			AddLegacyField(style, name, 0f);
		foreach (string name in new[] { "MinStartRotation3D", "MaxStartRotation3D", "MinStartAngularVelocity3D", "MaxStartAngularVelocity3D" })
			AddLegacyField(style, name, float3.Zero);
		// The legacy Ribbon trail mode is expected to become an enabled ribbons module and a
		// disabled trails module.
		AddLegacyField(style, "ParticleTrails", LegacyParticleTrailMode.Ribbon);

		Slot loaded = world.AddSlot("Loaded");
		loaded.LoadObject(saved);
		ParticleStyle converted = loaded.GetComponent<ParticleStyle>();
		// The loader adds the adapters on a child slot with this fixed name.
		Assert.NotNull(loaded.FindChild("INJECTED ParticleSystem LegacyAdapters").GetComponent<LegacyTrailsRibbonAdapter>());
		Run(world, 10);
		Assert.IsType<BillboardParticleRenderer>(converted.Renderer.Target);
		Assert.True(((ParticleRibbonsModule)converted.Modules.First(m => m is ParticleRibbonsModule)).Enabled);
		Assert.False(((ParticleTrailsModule)converted.Modules.First(m => m is ParticleTrailsModule)).Enabled);
		// Particles are still emitted after conversion, so the emitter survived the legacy load.
		Assert.True(loaded.GetComponent<ParticleSystem>().Manager.Count > 0);
	}

	[Fact]
	public async Task LegacyJob_ALegacyConeEmitterWithoutForceDirectionEmitsInRandomDirections()
	{
		World world = await StartAsync();
		Slot cone = world.AddSlot("Cone");
		cone.AttachComponent<ConeEmitter>();
		DataTreeDictionary saved = cone.SaveObject(DependencyHandling.BreakAll).Root;
		Assert.True(saved.TryGetDictionary("FeatureFlags").Remove("PhotonDust"));
		List<DataTreeNode> types = saved.TryGetList("Types").Children;
		for (int i = 0; i < types.Count; i++)
			types[i] = new DataTreeValue(types[i].LoadString().Replace("FenrefenEngine.PhotonDust.", "FenrefenEngine."));
		DataTreeDictionary emitter = FindWith(saved, "EmitFromShell");
		// The cone's DirectionMode is removed and the older ForceDirection flag is set to false,
		// which must load as RandomDirection.
		Assert.True(emitter.Remove("DirectionMode"));
		AddLegacyField(emitter, "ForceDirection", false);

		Slot loaded = world.AddSlot("Loaded");
		loaded.LoadObject(saved);
		world.Update();
		Assert.Equal(global::PhotonDust.ConeEmitterDirection.RandomDirection, loaded.GetComponent<ConeEmitter>().DirectionMode.Value);
	}

	[Fact]
	public async Task LegacyJob_AdaptersTurnTheLegacyTrailModeAndMeshIntoModulesAndTheRenderer()
	{
		World world = await StartAsync();
		NewSystem(world, out ParticleStyle style);
		ParticleTrailsModule trails = style.AddModule<ParticleTrailsModule>();
		ParticleRibbonsModule ribbons = style.AddModule<ParticleRibbonsModule>();
		LegacyTrailsRibbonAdapter adapter = style.Slot.AttachComponent<LegacyTrailsRibbonAdapter>();
		adapter.TrailsModule.Target = trails.EnabledField;
		// The adapter drives the modules' Enabled fields and the trails' simulation space.
		adapter.RibbonModule.Target = ribbons.EnabledField;
		adapter.TrailsSpace.Target = trails.SimulationSpace;
		adapter.TrailsMode.Value = LegacyParticleTrailMode.Ribbon;
		adapter.TrailWorldSpace.Value = true;
		world.Update();
		Assert.False(trails.Enabled);
		Assert.True(ribbons.Enabled);
		// TrailWorldSpace maps the trails' simulation space to the world root.
		Assert.Same(world.RootSlot, trails.SimulationSpace.Space);

		adapter.TrailsMode.Value = LegacyParticleTrailMode.PerParticle;
		world.Update();
		Assert.True(trails.Enabled);
		Assert.False(ribbons.Enabled);

		BillboardParticleRenderer billboards = style.Slot.AttachComponent<BillboardParticleRenderer>();
		MeshParticleRenderer meshes = style.Slot.AttachComponent<MeshParticleRenderer>();
		LegacyRendererSwitcher switcher = style.Slot.AttachComponent<LegacyRendererSwitcher>();
		switcher.BillboardRenderer.Target = billboards;
		switcher.MeshRenderer.Target = meshes;
		switcher.RendererDrive.Target = style.Renderer;
		switcher.ParticleMesh.Target = meshes.Mesh;
		// With no particle mesh set, the switcher drives the billboard renderer into the style.
		world.Update();
		Assert.Same(billboards, style.Renderer.Target);
		meshes.Mesh.Target = style.Slot.AttachComponent<BoxMesh>();
		world.Update();
		// Setting a mesh makes the switcher switch the style to the mesh renderer.
		Assert.Same(meshes, style.Renderer.Target);
	}

	[Fact]
	public async Task TrailsJob_AStyleClearedAndSetAgainMapsItsTrailsRendererOnce()
	{
		World world = await StartAsync();
		ParticleSystem system = NewSystem(world, out ParticleStyle style);
		style.AddModule<ParticleTrailsModule>();
		Run(world, 2);
		Assert.Equal(1, system.Manager.RendererModuleCount);
		system.Style.Target = null;
		Run(world, 2);
		// Clearing the style removes its trails renderer, and setting it again adds one, not a
		// second.
		Assert.Equal(0, system.Manager.RendererModuleCount);
		system.Style.Target = style;
		Run(world, 2);
		Assert.Equal(1, system.Manager.RendererModuleCount);
	}

	[Fact]
	public async Task TrailsJob_TrailsAndRibbonsBuildPointsAndTheirBuffersGoToTheRenderer()
	{
		Engine engine = new Engine();
		await engine.Initialize(Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N")), new LaunchOptions());
		World world = engine.WorldManager.StartLocal();
		// Worlds in the background send no render updates.
		engine.WorldManager.FocusWorld(world);
		ParticleSystem system = NewSystem(world, out ParticleStyle style);
		style.AddModule<SpeedConstantInitializer>().Value.Value = 2f;
		style.AddModule<PositionSimulatorModule>();
		style.Renderer.Target = style.Slot.AttachComponent<BillboardParticleRenderer>();
		style.AddModule<ParticleTrailsModule>();
		style.AddModule<ParticleRibbonsModule>();
		Burst(system, 5);
		// Each frame counts the particle buffers it sent and the particles (and trails) in them
		int uploads = 0, largest = 0;
		for (int i = 0; i < 30; i++)
		{
			// Thirty fixed 1/60 s engine frames, each followed by reading the per-frame upload
			// counters.
			engine.RunUpdateLoop(1f / 60f);
			uploads += engine.ParticleUploads;
			largest = Math.Max(largest, engine.ParticleUploadCount);
			await Task.Delay(10);
		}
		Assert.Equal(5, system.Manager.Count);
		Assert.True(uploads > 3);
		// The largest upload holds the 5 particles and at most 11 entries in all.
		Assert.InRange(largest, 5, 11);
		global::PhotonDust.ParticleTrailsModule trails = system.Manager.TryGetModule<global::PhotonDust.ParticleTrailsModule>().NativeModule;
		global::PhotonDust.ParticleRibbonsModule ribbons = system.Manager.TryGetModule<global::PhotonDust.ParticleRibbonsModule>().NativeModule;
		// A trail per particle, one ribbon through them all, each of several points
		Assert.Equal(5, trails.TrailCount);
		Assert.True(trails.TrailPointCount > 10);
		Assert.Equal(1, ribbons.TrailCount);
		// The ribbon has one point per particle, 5 in total.
		Assert.Equal(5, ribbons.TrailPointCount);

		// The render components of the system and of both modules are allocated in the renderer
		BillboardRenderBufferRenderer billboards = system.Slot.GetComponentInChildren<BillboardRenderBufferRenderer>(includeLocal: true);
		Assert.True(billboards.IsRenderableAllocated);
		// A non-negative asset id shows the render buffer was given an id.
		Assert.True(billboards.Buffer.Asset.AssetId >= 0);
		// Both the trails and ribbons modules have an allocated trails render buffer, giving two.
		Assert.Equal(2, world.RootSlot.GetComponentsInChildren<TrailsRenderBufferRenderer>(includeLocal: true).Count(r => r.IsRenderableAllocated && r.Buffer.Asset.AssetId >= 0));
		await engine.Shutdown();
	}
}
