using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What the engine knows of the machine it runs on when it runs standalone (headless): there is no
/// GPU and no XR device, and profiler samples go nowhere. Its frame rate is the rate of the
/// engine's updates.
/// </summary>
public class StandaloneSystemInfo : ISystemInfo
{
	private readonly Engine engine;

	public StandaloneSystemInfo(Engine engine)
	{
		this.engine = engine;
	}

	/// <summary>
	/// Updates per second, smoothed over recent updates.
	/// </summary>
	public float FPS { get; private set; }

	/// <summary>
	/// Updates per second by the last update's time step.
	/// </summary>
	public float ImmediateFPS { get; private set; }

	/// <summary>
	/// How long the last engine update took, in seconds.
	/// </summary>
	public float ExternalUpdateTime { get; private set; }

	/// <summary>
	/// No frames are rendered standalone.
	/// </summary>
	public float RenderTime => 0f;

	internal void UpdateFinished(float delta, float updateTime)
	{
		ExternalUpdateTime = updateTime;
		if (delta > 0f)
		{
			ImmediateFPS = 1f / delta;
			FPS = FPS <= 0f ? ImmediateFPS : MathX.Lerp(FPS, ImmediateFPS, 0.1f);
		}
	}

	public Platform Platform => engine.Platform;

	public Architecture Architecture => RuntimeInformation.ProcessArchitecture;

	public string UniqueDeviceIdentifier => engine.LocalDB?.MachineID;

	public bool IsAOT => !RuntimeFeature.IsDynamicCodeSupported;

	public string OperatingSystem => RuntimeInformation.OSDescription;

	public string CPU => Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? RuntimeInformation.ProcessArchitecture.ToString();

	public string GPU => "None";

	public int? PhysicalCores => engine.PhysicalProcessorCount;

	public long MemoryBytes => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;

	public long VRAMBytes => 0L;

	public string XRDeviceName => null;

	public string XRDeviceModel => null;

	public void RegisterThread(string name)
	{
	}

	public void BeginSample(string name)
	{
	}

	public void EndSample()
	{
	}
}
