using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What the engine knows of the machine it runs on. It runs headless: there is no GPU and no XR
/// device, and profiler samples go nowhere.
/// </summary>
public class HeadlessSystemInfo : ISystemInfo
{
	private readonly Engine engine;

	public HeadlessSystemInfo(Engine engine)
	{
		this.engine = engine;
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
