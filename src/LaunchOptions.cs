/*
 * Holds the engine's startup settings and fills them from a command-line argument array. Parse
 * walks the array once, lowercases each switch and strips one leading dash, then hands it to
 * ProcessArgument. ProcessArgument sets a flag, or pulls the following element as the switch's
 * value through ReadArgument or ReadInteger, which move the shared loop index past that value.
 * GetLaunchOptions is a shortcut that builds a default instance and parses into it.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public class LaunchOptions
{
	/// <summary>
	/// Starts empty; the loadassembly switch appends to it, so repeating that switch collects
	/// several paths in the given order.
	/// </summary>
	public List<string> AdditionalAssemblies { get; set; } = new List<string>();

	public bool VerboseInit { get; set; }

	public string DataDirectory { get; set; }

	public string CacheDirectory { get; set; }

	public string LogsDirectory { get; set; }

	public string LocaleDirectory { get; set; }

	public string EngineConfigFile { get; set; }

	public string RestoreCloudSettingsFile { get; set; }

	public IconDescriptor OverrideRendererIcon { get; set; }

	public SplashScreenDescriptor OverrideSplashScreen { get; set; }

	public string OverrideWindowTitle { get; set; }

	public bool AttachToDebugRenderer { get; set; }

	public string OverrideRendererPath { get; set; }

	public HeadOutputDevice OutputDevice { get; set; }


	public CloudProfile CloudProfile { get; set; }

	public bool ForceSignalRLongPolling { get; set; }

	public SkyFrostConfig OverrideCloudProfile { get; set; }

	public bool DoNotAutoLoadHome { get; set; }

	public bool StartInvisible { get; set; }

	public bool GeneratePrecache { get; set; }

	/// <summary>
	/// Null when the switch is absent, has no value, or its value fails ReadInteger's range check.
	/// </summary>
	public int? BackgroundWorkerCount { get; set; }

	public int? PriorityWorkerCount { get; set; }

	public LocalDatabaseExportOptions LocalDatabaseExport { get; set; }

	public bool NeverSaveSettings { get; set; }

	public bool NeverSaveDash { get; set; }

	public bool ValidateTypes { get; set; }

	public bool FastCompatibility { get; set; }

	public bool DebugDumpTypes { get; set; }

	public string UniverseId { get; set; }

	public bool DisablePlatformInterfaces { get; set; }

	public bool ForceSRAnipal { get; set; }

	public bool ForceBabble { get; set; }

	public bool ForceAprilFools { get; set; }

	public string SharedMemoryPrefix { get; set; }

	public int? BootstrapperPID { get; set; }

	public bool ForceAlternateAudio { get; set; }

	/// <summary>
	/// Only the switch is lowercased; values read by ReadArgument come from args unchanged, so
	/// paths keep their case. Removing one dash makes "-verbose" and "verbose" equivalent. The
	/// return value of ProcessArgument is ignored, so unknown switches are skipped silently.
	/// </summary>
	public void Parse(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			string arg = args[i].ToLower();
			if (arg.StartsWith("-"))
			{
				arg = arg.Substring(1);
			}
			// The index is passed by ref so a switch that consumes a value moves the loop past it;
			// for ["-data", "x", "-verbose"], "x" is never treated as a switch.
			ProcessArgument(arg, args, ref i);
		}
	}

	/// <summary>
	/// Returns the element after index and advances index onto it. At the end of the array it
	/// returns null and leaves index unchanged; for ["-data"] at index 0, 0+1 &gt;= 1 gives null.
	/// </summary>
	public static string? ReadArgument(string[] args, ref int index)
	{
		if (index + 1 >= args.Length)
		{
			return null;
		}
		index++;
		return args[index];
	}

	/// <summary>
	/// min is inclusive and max is exclusive. The value is consumed even when parsing or the range
	/// check fails; with min 1, "0" or "abc" yields null.
	/// </summary>
	public static int? ReadInteger(string[] args, ref int index, int min = int.MinValue, int max = int.MaxValue)
	{
		if (int.TryParse(ReadArgument(args, ref index), out var value) && value >= min && value < max)
		{
			return value;
		}
		return null;
	}

	/// <summary>
	/// Returns true when the switch was recognised, false otherwise; it is virtual so a subclass
	/// can handle further switches and defer to this one.
	/// </summary>
	protected virtual bool ProcessArgument(string normalizedArg, string[] args, ref int index)
	{
		switch (normalizedArg)
		{
		case "verbose":
			VerboseInit = true;
			return true;
		case "data":
		case "datapath":
			DataDirectory = ReadArgument(args, ref index);
			return true;
		case "cache":
		case "cachepath":
			CacheDirectory = ReadArgument(args, ref index);
			return true;
		case "logs":
		case "logspath":
			LogsDirectory = ReadArgument(args, ref index);
			return true;
		case "engineconfig":
		case "engienconfigfile":
			EngineConfigFile = ReadArgument(args, ref index);
			return true;
		case "loadassembly":
		{
			string path = ReadArgument(args, ref index);
			// The file must exist when parsing runs; a missing path is dropped, but its value has
			// still been consumed.
			if (path != null && System.IO.File.Exists(path))
			{
				AdditionalAssemblies.Add(path);
			}
			return true;
		}
		case "renderer":
		case "rendererpath":
			OverrideRendererPath = ReadArgument(args, ref index);
			return true;
		case "screen":
			OutputDevice = HeadOutputDevice.Screen;
			return true;
		case "device":
			// A value that does not name a HeadOutputDevice falls through to return false, yet
			// that value has already been consumed.
			if (Enum.TryParse<HeadOutputDevice>(ReadArgument(args, ref index), ignoreCase: true, out var device))
			{
				OutputDevice = device;
				return true;
			}
			break;
		case "cloudprofile":
			if (Enum.TryParse<CloudProfile>(ReadArgument(args, ref index), ignoreCase: true, out var profile))
			{
				CloudProfile = profile;
				return true;
			}
			break;
		case "forcesignalrlongpolling":
			ForceSignalRLongPolling = true;
			return true;
		case "donotautoloadhome":
			DoNotAutoLoadHome = true;
			return true;
		case "invisible":
			StartInvisible = true;
			return true;
		case "generateprecache":
			GeneratePrecache = true;
			return true;
		case "backgroundworkers":
			BackgroundWorkerCount = ReadInteger(args, ref index, 1);
			return true;
		case "priorityworkers":
			PriorityWorkerCount = ReadInteger(args, ref index, 1);
			return true;
		case "exportdatabaseall":
			// Each export switch replaces any earlier export options, so the last one given
			// decides the path and the MachineOnly flag.
			LocalDatabaseExport = new LocalDatabaseExportOptions();
			LocalDatabaseExport.ExportPath = ReadArgument(args, ref index);
			LocalDatabaseExport.MachineOnly = false;
			return true;
		case "exportdatabasemachine":
			LocalDatabaseExport = new LocalDatabaseExportOptions();
			LocalDatabaseExport.ExportPath = ReadArgument(args, ref index);
			LocalDatabaseExport.MachineOnly = true;
			return true;
		case "validatetypes":
			ValidateTypes = true;
			return true;
		case "fastcompatibility":
			FastCompatibility = true;
			return true;
		case "debugdumptypes":
			DebugDumpTypes = true;
			return true;
		case "neversavesettings":
			NeverSaveSettings = true;
			return true;
		case "neversavedash":
			NeverSaveDash = true;
			return true;
		case "disableplatforminterfaces":
			DisablePlatformInterfaces = true;
			return true;
		case "restorecloudsettingsfile":
			RestoreCloudSettingsFile = ReadArgument(args, ref index);
			return true;
		case "forcesranipal":
			ForceSRAnipal = true;
			return true;
		case "forcebabble":
			ForceBabble = true;
			return true;
		case "forceaprilfools":
			ForceAprilFools = true;
			return true;
		case "shmprefix":
			SharedMemoryPrefix = ReadArgument(args, ref index);
			return true;
		case "bootstrapperpid":
			BootstrapperPID = ReadInteger(args, ref index);
			return true;
		case "forcealtaudio":
			ForceAlternateAudio = true;
			return true;
		case "attachrenderer":
			AttachToDebugRenderer = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always creates the base class, so ProcessArgument overrides in subclasses do not take part
	/// here.
	/// </summary>
	public static LaunchOptions GetLaunchOptions(string[] args)
	{
		LaunchOptions launchOptions = new LaunchOptions();
		launchOptions.Parse(args);
		return launchOptions;
	}
}
