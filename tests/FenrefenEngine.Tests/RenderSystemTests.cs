/*
 * Checks the engine's render system after a full initialize. One test covers shared memory blocks
 * and how their bytes are counted; the other covers the link between a mesh renderer in a focused
 * world and the renderer. Each test uses its own temp data folder and shuts the engine down at the
 * end.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using FenrefenEngine;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class RenderSystemTests
{
	[Fact]
	public async Task SharedMemory_FrameBlocksFreedWithTheFrame_OthersWhenDisposed()
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, new LaunchOptions());
		RenderSystem render = engine.RenderSystem;
		// Zero elements allocate no block, and the second assert expects AccessData on such a
		// result to give an empty span.
		Assert.Null(render.AllocateBlock<int>(0, headerContent: true, this));
		Assert.True(render.AllocateBlock<int>(0, headerContent: true, this).AccessData().IsEmpty);

		SharedMemoryBlockLease<int> frame = render.AllocateBlock<int>(16, headerContent: true, this);
		SharedMemoryBlockLease<int> kept = render.AllocateBlock<int>(8, headerContent: false, this);
		Assert.Equal(16, frame.Count);
		frame.AccessData().Fill(7);
		SharedMemoryBufferDescriptor<int> descriptor = frame.Descriptor;
		// 16 ints of 4 bytes each give a descriptor length of 64 bytes.
		Assert.Equal(64, descriptor.length);
		Assert.NotEqual(frame.BlockBytesStart, kept.BlockBytesStart);
		// 96 used bytes = 64 for the frame block + 32 for kept (8 ints).
		Assert.Equal(96, render.SharedMemory.TotalUsedBytes);

		// The frame's end (the worlds' own updates would allocate blocks of their own).
		render.FinishFrame();
		// After the frame ends only kept's 32 bytes remain in use. Disposing kept twice must bring
		// usage to exactly 0, not below it.
		Assert.Equal(32, render.SharedMemory.TotalUsedBytes);
		kept.Dispose();
		kept.Dispose();
		Assert.Equal(0, render.SharedMemory.TotalUsedBytes);

		// AllocateBuffer's argument is a size in bytes, and the buffer reports it back unchanged.
		Assert.Equal(100, render.AllocateBuffer(100).SizeBytes);
		await engine.Shutdown();
	}

	[Fact]
	public async Task RendererLink_RenderableSlotGetsTransform_FreedWithItsRenderer_FrameTasksRunAfterFrame()
	{
		Engine engine = new Engine();
		string folder = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		await engine.Initialize(folder, new LaunchOptions());
		World world = engine.WorldManager.StartLocal();
		// Worlds in the background send no render updates.
		engine.WorldManager.FocusWorld(world);
		RenderSystem render = engine.RenderSystem;
		Assert.True(render.HasRenderer);

		Slot slot = world.AddSlot("Box");
		MeshRenderer renderer = slot.AttachComponent<MeshRenderer>();
		renderer.Mesh.Target = slot.AttachComponent<BoxMesh>();
		bool frameDone = false;
		// The task must run once a frame completes. The loop runs up to 200 updates until the
		// renderer's renderable is allocated.
		render.Finalizer.RegisterFrameCompleteTask(() => frameDone = true);
		for (int i = 0; i < 200 && !renderer.IsRenderableAllocated; i++)
		{
			engine.RunUpdateLoop(0.016f);
			await Task.Delay(5);
		}
		Assert.True(frameDone);
		// The renderer in use in this test is the headless one.
		Assert.Equal(HeadlessRenderer.IDENTIFIER, render.RendererName);
		Assert.True(renderer.IsRenderableAllocated);
		Assert.True(slot.RenderTransformIndex >= 0);

		// One update after the renderer is destroyed, the slot's render transform is freed as
		// well.
		renderer.Destroy();
		engine.RunUpdateLoop(0.016f);
		Assert.False(slot.IsRenderTransformAllocated);
		await engine.Shutdown();
	}
}
