/*
 * Holds reverb presets as static methods. Each one writes the same eleven parameters onto an
 * IZitaFilter in the same order, so applying a preset fully replaces whatever was set before. When
 * the type initializes, reflection wraps every public method whose name starts with "Preset" in an
 * Action<IZitaFilter> and collects them into the list exposed by Presets. A new preset needs only
 * a public static method with that prefix and a single IZitaFilter parameter. Any other signature
 * makes CreateDelegate throw during that initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elements.Core;
using SharpPipe;

namespace FenrefenEngine;

public static class ZitaReverbHelper
{
	/// <summary>
	/// Prefix that names a preset; the scan below matches the same text ordinally.
	/// </summary>
	public const string PRESET_IDENTIFIER = "Preset";

	/// <summary>
	/// The list follows the order in which reflection returns the methods, which is not guaranteed
	/// to be declaration order.
	/// </summary>
	private static readonly List<Action<IZitaFilter>> presets = (from m in typeof(ZitaReverbHelper).GetMethods()
		where m.Name.StartsWith("Preset", StringComparison.Ordinal)
		select (Action<IZitaFilter>)Delegate.CreateDelegate(typeof(Action<IZitaFilter>), m)).ToList();

	public static IEnumerable<Action<IZitaFilter>> Presets => presets;

	/// <summary>
	/// Off.
	/// </summary>
	public static void PresetOff(IZitaFilter reverb)
	{
		reverb.InDelay = 0f;
		// Crossover is 200 in every preset, so presets differ only in the other ten values.
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.2f;
		reverb.HighFrequencyDamping = 6000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		// Same values as PresetGeneric except for Mix and Level, which are both zero here.
		reverb.Mix = 0f;
		reverb.Level = 0f;
	}

	/// <summary>
	/// Generic.
	/// </summary>
	public static void PresetGeneric(IZitaFilter reverb)
	{
		reverb.InDelay = 0f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.2f;
		reverb.HighFrequencyDamping = 6000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.7f;
		reverb.Level = 8f;
	}

	/// <summary>
	/// Padded cell.
	/// </summary>
	public static void PresetPaddedCell(IZitaFilter reverb)
	{
		reverb.InDelay = 0f;
		reverb.Crossover = 200f;
		// Padded cell and carpeted hallway share the shortest RT60Mid of the set, 0.05.
		reverb.RT60Low = 0.17f;
		reverb.RT60Mid = 0.05f;
		reverb.HighFrequencyDamping = 6000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.25f;
		reverb.Level = 2.4f;
	}

	/// <summary>
	/// Room.
	/// </summary>
	public static void PresetRoom(IZitaFilter reverb)
	{
		reverb.InDelay = 0f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 0.4f;
		reverb.RT60Mid = 0.2f;
		reverb.HighFrequencyDamping = 6000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.5f;
		reverb.Level = 6f;
	}

	/// <summary>
	/// Bathroom.
	/// </summary>
	public static void PresetBathroom(IZitaFilter reverb)
	{
		reverb.InDelay = 5f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.3f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 120f;
		// Bathroom lifts both EQ bands, by 8 and 6.5545, with EQ2 moved down from the usual 5000
		// to 1200.
		reverb.EQ1Level = 8f;
		reverb.EQ2Frequency = 1200f;
		reverb.EQ2Level = 6.5545f;
		reverb.Mix = 0.7f;
		reverb.Level = 7f;
	}

	/// <summary>
	/// Living room.
	/// </summary>
	public static void PresetLivingroom(IZitaFilter reverb)
	{
		reverb.InDelay = 5f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 0.5f;
		reverb.RT60Mid = 0.1f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 120f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		// Living room cuts EQ2 by 12.8682 while leaving EQ1 flat.
		reverb.EQ2Level = -12.8682f;
		reverb.Mix = 0.2f;
		reverb.Level = 2f;
	}

	/// <summary>
	/// Stone room.
	/// </summary>
	public static void PresetStoneroom(IZitaFilter reverb)
	{
		reverb.InDelay = 5f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 2.31f;
		reverb.RT60Mid = 1.7f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.63f;
		reverb.Level = 8f;
	}

	/// <summary>
	/// Auditorium.
	/// </summary>
	public static void PresetAuditorium(IZitaFilter reverb)
	{
		reverb.InDelay = 2f;
		reverb.Crossover = 200f;
		// Auditorium and concert hall differ only in their RT60Low and RT60Mid values.
		reverb.RT60Low = 4.32f;
		reverb.RT60Mid = 2.5f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.5f;
		reverb.Level = 6f;
	}

	/// <summary>
	/// Concert hall.
	/// </summary>
	public static void PresetConcerthall(IZitaFilter reverb)
	{
		reverb.InDelay = 2f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 3.92f;
		reverb.RT60Mid = 2.9f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.5f;
		reverb.Level = 6f;
	}

	/// <summary>
	/// Cave.
	/// </summary>
	public static void PresetCave(IZitaFilter reverb)
	{
		reverb.InDelay = 2f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1f;
		// Cave, parking lot and drugged are the only presets with RT60Mid above RT60Low, and they
		// are also the only ones with HighFrequencyDamping above 10000.
		reverb.RT60Mid = 2.91f;
		reverb.HighFrequencyDamping = 12000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 18000f;
		reverb.EQ2Level = 4f;
		reverb.Mix = 0.5f;
		reverb.Level = 5f;
	}

	/// <summary>
	/// Stadium / Arena.
	/// </summary>
	public static void PresetArena(IZitaFilter reverb)
	{
		reverb.InDelay = 3f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 7.24f;
		reverb.RT60Mid = 4.5f;
		reverb.HighFrequencyDamping = 3000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.5f;
		reverb.Level = 5f;
	}

	/// <summary>
	/// Hangar.
	/// </summary>
	public static void PresetHangar(IZitaFilter reverb)
	{
		reverb.InDelay = 3f;
		reverb.Crossover = 200f;
		// Hangar's RT60Low of 10.05 is second only to dizzy's 17.23.
		reverb.RT60Low = 10.05f;
		reverb.RT60Mid = 4f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.5f;
		reverb.Level = 5f;
	}

	/// <summary>
	/// Carpeted hallway.
	/// </summary>
	public static void PresetCarpetedHallway(IZitaFilter reverb)
	{
		reverb.InDelay = 0f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 0.3f;
		reverb.RT60Mid = 0.05f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -20f;
		reverb.Mix = 0.2f;
		reverb.Level = 2f;
	}

	/// <summary>
	/// Hallway.
	/// </summary>
	public static void PresetHallway(IZitaFilter reverb)
	{
		reverb.InDelay = 10f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.35f;
		reverb.HighFrequencyDamping = 3500f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 2f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -8f;
		reverb.Mix = 0.7f;
		// Hallway's Level of 10 is the highest in the set, and its Mix of 0.7 is the largest,
		// shared with generic, bathroom and sewer pipe.
		reverb.Level = 10f;
	}

	/// <summary>
	/// Stone corridor.
	/// </summary>
	public static void PresetStoneCorridor(IZitaFilter reverb)
	{
		// Stone corridor's InDelay of 20 is exceeded only by quarry, drugged, forest, mountains
		// and plain.
		reverb.InDelay = 20f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 2.7f;
		reverb.RT60Mid = 2.3f;
		reverb.HighFrequencyDamping = 4000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -6f;
		reverb.Mix = 0.65f;
		reverb.Level = 9f;
	}

	/// <summary>
	/// Alley.
	/// </summary>
	public static void PresetAlley(IZitaFilter reverb)
	{
		reverb.InDelay = 10f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.3f;
		reverb.HighFrequencyDamping = 4000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -6f;
		reverb.Mix = 0.55f;
		reverb.Level = 7.2f;
	}

	/// <summary>
	/// Forest.
	/// </summary>
	public static void PresetForest(IZitaFilter reverb)
	{
		// Forest, mountains and plain have the largest InDelay, 160 to 170, against at most 30
		// elsewhere.
		reverb.InDelay = 160f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1f;
		// HighFrequencyDamping of 1000, used by forest, city and mountains, is the lowest in the
		// set.
		reverb.HighFrequencyDamping = 1000f;
		reverb.EQ1Frequency = 100f;
		reverb.EQ1Level = 4f;
		reverb.EQ2Frequency = 5000f;
		// EQ2 cuts of 30 or more appear only in forest, city, mountains, plain and underwater.
		reverb.EQ2Level = -30f;
		reverb.Mix = 0.5f;
		reverb.Level = 6.5f;
	}

	/// <summary>
	/// City.
	/// </summary>
	public static void PresetCity(IZitaFilter reverb)
	{
		reverb.InDelay = 10f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1f;
		reverb.HighFrequencyDamping = 1000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		// City matches forest in RT60, damping and EQ2, and differs in InDelay, EQ1, Mix and
		// Level.
		reverb.EQ2Level = -30f;
		reverb.Mix = 0.3f;
		reverb.Level = 3f;
	}

	/// <summary>
	/// Mountains.
	/// </summary>
	public static void PresetMountains(IZitaFilter reverb)
	{
		reverb.InDelay = 170f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		// Mountains and psychotic are the only presets whose RT60Low and RT60Mid are equal.
		reverb.RT60Mid = 1.49f;
		reverb.HighFrequencyDamping = 1000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -30f;
		reverb.Mix = 0.5f;
		reverb.Level = 5f;
	}

	/// <summary>
	/// Quarry.
	/// </summary>
	public static void PresetQuarry(IZitaFilter reverb)
	{
		reverb.InDelay = 30f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.3f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -6f;
		reverb.Mix = 0.6f;
		reverb.Level = 8f;
	}

	/// <summary>
	/// Plain.
	/// </summary>
	public static void PresetPlain(IZitaFilter reverb)
	{
		reverb.InDelay = 170f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.2f;
		reverb.HighFrequencyDamping = 3500f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 5000f;
		// Plain's EQ2Level of -40 is the deepest cut of any band.
		reverb.EQ2Level = -40f;
		reverb.Mix = 0.4f;
		reverb.Level = 4f;
	}

	/// <summary>
	/// Parking lot.
	/// </summary>
	public static void PresetParkingLot(IZitaFilter reverb)
	{
		reverb.InDelay = 10f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1f;
		reverb.RT60Mid = 1.65f;
		reverb.HighFrequencyDamping = 12000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 12000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.4f;
		reverb.Level = 4f;
	}

	/// <summary>
	/// Sewer pipe.
	/// </summary>
	public static void PresetSewerPipe(IZitaFilter reverb)
	{
		reverb.InDelay = 7f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 2.81f;
		reverb.RT60Mid = 1.9f;
		reverb.HighFrequencyDamping = 1500f;
		// Sewer pipe's EQ1Frequency of 60 is the lowest in the set, below underwater's 80 and
		// forest's 100.
		reverb.EQ1Frequency = 60f;
		reverb.EQ1Level = 8f;
		reverb.EQ2Frequency = 500f;
		reverb.EQ2Level = 8f;
		reverb.Mix = 0.7f;
		reverb.Level = 7.5f;
	}

	/// <summary>
	/// Underwater.
	/// </summary>
	public static void PresetUnderwater(IZitaFilter reverb)
	{
		reverb.InDelay = 7f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 1.49f;
		reverb.RT60Mid = 1.15f;
		reverb.HighFrequencyDamping = 1500f;
		reverb.EQ1Frequency = 80f;
		// Underwater's EQ1Level of 12 is the largest boost of either EQ band.
		reverb.EQ1Level = 12f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = -35f;
		reverb.Mix = 0.6f;
		reverb.Level = 7.5f;
	}

	/// <summary>
	/// Drugged.
	/// </summary>
	public static void PresetDrugged(IZitaFilter reverb)
	{
		reverb.InDelay = 30f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 6f;
		reverb.RT60Mid = 8.39f;
		reverb.HighFrequencyDamping = 11000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		reverb.EQ2Frequency = 11000f;
		reverb.EQ2Level = 4f;
		reverb.Mix = 0.6f;
		reverb.Level = 6f;
	}

	/// <summary>
	/// Dizzy.
	/// </summary>
	public static void PresetDizzy(IZitaFilter reverb)
	{
		reverb.InDelay = 15f;
		reverb.Crossover = 200f;
		// Dizzy has the longest RT60Low and RT60Mid of all presets, and its EQ1Level of -8 is the
		// only EQ1 cut.
		reverb.RT60Low = 17.23f;
		reverb.RT60Mid = 12f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = -8f;
		reverb.EQ2Frequency = 5000f;
		reverb.EQ2Level = 0f;
		reverb.Mix = 0.35f;
		reverb.Level = 4f;
	}

	/// <summary>
	/// Psychotic.
	/// </summary>
	public static void PresetPsychotic(IZitaFilter reverb)
	{
		reverb.InDelay = 15f;
		reverb.Crossover = 200f;
		reverb.RT60Low = 7.56f;
		reverb.RT60Mid = 7.56f;
		reverb.HighFrequencyDamping = 5000f;
		reverb.EQ1Frequency = 250f;
		reverb.EQ1Level = 0f;
		// Psychotic keeps the same 15 InDelay as dizzy but moves EQ2 up to 10000 with a boost of
		// 6.
		reverb.EQ2Frequency = 10000f;
		reverb.EQ2Level = 6f;
		reverb.Mix = 0.5f;
		reverb.Level = 6f;
	}
}
