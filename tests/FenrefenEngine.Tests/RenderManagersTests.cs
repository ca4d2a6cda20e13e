using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class RenderManagersTests
{
	[Fact]
	public async Task ReflectionProbeSH2_TaskGoesToTheRendererAndItsResultIsKept()
	{
		Engine engine = new Engine();
		await engine.Initialize(Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N")), new LaunchOptions());
		World world = engine.WorldManager.StartLocal();
		// Worlds in the background send no render updates.
		engine.WorldManager.FocusWorld(world);
		Slot slot = world.AddSlot("Probe");
		ReflectionProbe probe = slot.AttachComponent<ReflectionProbe>();
		ReflectionProbeSH2 sh2 = slot.AttachComponent<ReflectionProbeSH2>();
		sh2.Probe.Target = probe;
		sh2.ComputedSH.Value = new SphericalHarmonicsL2<colorX> { sh0 = colorX.White };
		// The headless renderer has no probe image, so it drops the task: the kept harmonics go to
		// black (opaque, in linear, as every result is kept).
		colorX black = new colorX(0f, 0f, 0f, 1f, ColorProfile.Linear);
		for (int i = 0; i < 200 && sh2.ComputedSH.Value.sh0 != black; i++)
		{
			engine.RunUpdateLoop(0.016f);
			await Task.Delay(5);
		}
		Assert.True(sh2.IsRenderableAllocated);
		Assert.Equal(black, sh2.ComputedSH.Value.sh0);
		await engine.Shutdown();
	}
}
