namespace FenrefenEngine;

/// <summary>
/// The engine's side of the renderer, and the frames the engine runs. Each engine update ends one
/// frame.
/// </summary>
public partial class RenderSystem
{
	public Engine Engine { get; private set; }

	/// <summary>
	/// The number of frames finished so far.
	/// </summary>
	public int FrameIndex { get; private set; }

	public RenderSystem(Engine engine)
	{
		Engine = engine;
		InitializeSharedMemory();
		InitializeRenderer();
	}

	partial void InitializeSharedMemory();

	partial void InitializeRenderer();

	partial void SubmitFrame();

	partial void FinishFrameSharedMemory();

	internal void FinishFrame()
	{
		SubmitFrame();
		FinishFrameSharedMemory();
		Engine.FinishFrameCounts();
		FrameIndex++;
	}
}
