// Stand-in for the renderer's shared library (Renderite.Shared): the messages that start the renderer
// and run its frames, and the renderer's notices about finished render tasks.
using System.Collections.Generic;
using Elements.Assets;

namespace Renderite.Shared
{
	/// <summary>
	/// First message to the renderer: where the engine's shared memory lives and what to output to.
	/// </summary>
	public class RendererInitData : RendererCommand
	{
		public string sharedMemoryPrefix;
		public HeadOutputDevice outputDevice;
		public string windowTitle;
	}

	/// <summary>
	/// The renderer's answer to RendererInitData: what it is and what it can do.
	/// </summary>
	public class RendererInitResult : RendererCommand
	{
		public string rendererIdentifier;
		public int maxTextureSize;
		public bool isGPUTexturePOTByteAligned;
		public List<TextureFormat> supportedTextureFormats;
	}

	/// <summary>
	/// One frame for the renderer: the update of every render space and the camera renders to do.
	/// </summary>
	public class FrameSubmitData : RendererCommand
	{
		public int frameIndex;
		public List<RenderSpaceUpdate> renderSpaces = new List<RenderSpaceUpdate>();
		public List<CameraRenderTask> renderTasks = new List<CameraRenderTask>();
		public OutputState outputState;
	}

	/// <summary>
	/// The renderer finished a frame and can take the next one; carries its timings and the input it
	/// read.
	/// </summary>
	public class FrameStartData : RendererCommand
	{
		public int lastFrameIndex;
		public PerformanceState performance;
		public VR_InputsState vr;
		public List<DisplayState> displays;
		public List<TouchState> touches;
		public List<GamepadState> gamepads;
		public MouseState mouse;
		public KeyboardState keyboard;
		public WindowState window;
	}

	/// <summary>
	/// The engine no longer uses the shared memory buffer with this id; the renderer closes its view.
	/// </summary>
	public class FreeSharedMemoryView : RendererCommand
	{
		public int bufferId;
	}

	/// <summary>
	/// Outcome of a ReflectionProbeRenderTask: on success, the cubemap is in its result data.
	/// </summary>
	public class ReflectionProbeRenderResult : RendererCommand
	{
		public int renderTaskId;
		public bool success;

		public override string ToString() => $"ReflectionProbeRenderResult (Task: {renderTaskId}, Success: {success})";
	}

	/// <summary>
	/// A probe rendered on changes (ReflectionProbeChangeRenderTask) is done.
	/// </summary>
	public class ReflectionProbeChangeRenderResult : RendererCommand
	{
		public int renderSpaceId;
		public int renderProbeUniqueId;
		public bool requireReset;
	}
}
