/*
 * Turns saved legacy reverb settings into a Zita reverb preset. UpgradeReverb reads thirteen saved
 * values into a LegacyReverb and scores it against every public static field of LegacyReverbHelper
 * whose name starts with LegacyPreset, keeping the lowest score. The score comes from
 * LegacyReverb's subtraction operator, a mean squared distance over values that Normalize first
 * rescales by fixed ranges. The winning field's name, with Legacy removed, names the public static
 * ZitaReverbHelper method that is then invoked on the filter.
 */
using System;
using System.Linq;
using System.Reflection;
using Elements.Core;
using Elements.Data;
using SharpPipe;

namespace FenrefenEngine;

public static class LegacyReverbHelper
{
	/// <summary>
	/// Presets are found by reflection through the LegacyPreset name prefix, so renaming or adding
	/// one changes the candidates. Each one needs a ZitaReverbHelper method named without Legacy,
	/// such as PresetRoom for LegacyPresetRoom, or choosing it throws.
	/// </summary>
	public static readonly LegacyReverb LegacyPresetOff = new LegacyReverb(-10000, -10000, 0, 1f, 1f, -2602, 0.007f, 200, 0.011f, 5000f, 250f, 0f, 0f);

	public static readonly LegacyReverb LegacyPresetGeneric = new LegacyReverb(-1000, -100, 0, 1.49f, 0.83f, -2602, 0.007f, 200, 0.011f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetPaddedCell = new LegacyReverb(-1000, -6000, 0, 0.17f, 0.1f, -1204, 0.001f, 207, 0.002f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetRoom = new LegacyReverb(-1000, -454, 0, 0.4f, 0.83f, -1646, 0.002f, 53, 0.003f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetBathroom = new LegacyReverb(-1000, -1200, 0, 1.49f, 0.54f, -370, 0.007f, 1030, 0.011f, 5000f, 250f, 100f, 60f);

	public static readonly LegacyReverb LegacyPresetLivingroom = new LegacyReverb(-1000, -6000, 0, 0.5f, 0.1f, -1376, 0.003f, -1104, 0.004f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetStoneroom = new LegacyReverb(-1000, -300, 0, 2.31f, 0.64f, -711, 0.012f, 83, 0.017f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetAuditorium = new LegacyReverb(-1000, -476, 0, 4.32f, 0.59f, -789, 0.02f, -289, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetConcerthall = new LegacyReverb(-1000, -500, 0, 3.92f, 0.7f, -1230, 0.02f, -2, 0.029f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetCave = new LegacyReverb(-1000, 0, 0, 2.91f, 1.3f, -602, 0.015f, -302, 0.022f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetArena = new LegacyReverb(-1000, -698, 0, 7.24f, 0.33f, -1166, 0.02f, 16, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetHangar = new LegacyReverb(-1000, -1000, 0, 10.05f, 0.23f, -602, 0.02f, 198, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetCarpetedHallway = new LegacyReverb(-1000, -4000, 0, 0.3f, 0.1f, -1831, 0.002f, -1630, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetHallway = new LegacyReverb(-1000, -300, 0, 1.49f, 0.59f, -1219, 0.007f, 441, 0.011f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetStoneCorridor = new LegacyReverb(-1000, -237, 0, 2.7f, 0.79f, -1214, 0.013f, 395, 0.02f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetAlley = new LegacyReverb(-1000, -270, 0, 1.49f, 0.86f, -1204, 0.007f, -4, 0.011f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetForest = new LegacyReverb(-1000, -3300, 0, 1.49f, 0.54f, -2560, 0.162f, -229, 0.088f, 5000f, 250f, 79f, 100f);

	public static readonly LegacyReverb LegacyPresetCity = new LegacyReverb(-1000, -800, 0, 1.49f, 0.67f, -2273, 0.007f, -1691, 0.011f, 5000f, 250f, 50f, 100f);

	public static readonly LegacyReverb LegacyPresetMountains = new LegacyReverb(-1000, -2500, 0, 1.49f, 0.21f, -2780, 0.3f, -1434, 0.1f, 5000f, 250f, 27f, 100f);

	public static readonly LegacyReverb LegacyPresetQuarry = new LegacyReverb(-1000, -1000, 0, 1.49f, 0.83f, -10000, 0.061f, 500, 0.025f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetPlain = new LegacyReverb(-1000, -2000, 0, 1.49f, 0.5f, -2466, 0.179f, -1926, 0.1f, 5000f, 250f, 21f, 100f);

	public static readonly LegacyReverb LegacyPresetParkingLot = new LegacyReverb(-1000, 0, 0, 1.65f, 1.5f, -1363, 0.008f, -1153, 0.012f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetSewerPipe = new LegacyReverb(-1000, -1000, 0, 2.81f, 0.14f, 429, 0.014f, 1023, 0.021f, 5000f, 250f, 80f, 60f);

	public static readonly LegacyReverb LegacyPresetUnderwater = new LegacyReverb(-1000, -4000, 0, 1.49f, 0.1f, -449, 0.007f, 1700, 0.011f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetDrugged = new LegacyReverb(-1000, 0, 0, 8.39f, 1.39f, -115, 0.002f, 985, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetDizzy = new LegacyReverb(-1000, -400, 0, 17.23f, 0.56f, -1713, 0.02f, -613, 0.03f, 5000f, 250f, 100f, 100f);

	public static readonly LegacyReverb LegacyPresetPsychotic = new LegacyReverb(-1000, -151, 0, 7.56f, 0.91f, -626, 0.02f, 774, 0.03f, 5000f, 250f, 100f, 100f);

	/// <summary>
	/// Expects node to be a dictionary whose children Room through Density are each dictionaries
	/// that hold a Data value; a node of another type makes the casts throw InvalidCastException.
	/// </summary>
	public static void UpgradeReverb(IZitaFilter reverbZone, DataTreeNode node, LoadControl control)
	{
		DataTreeDictionary dataTreeDictionary = (DataTreeDictionary)node;
		// Arguments follow the constructor's order; the integer properties are loaded with LoadInt
		// and the rest with LoadFloat.
		LegacyReverb reverb = new LegacyReverb(
			LoadSaveHelper.LoadInt((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("Room"))["Data"]),
			LoadSaveHelper.LoadInt((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("RoomHF"))["Data"]),
			LoadSaveHelper.LoadInt((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("RoomLF"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("DecayTime"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("DecayHFRatio"))["Data"]),
			LoadSaveHelper.LoadInt((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("Reflections"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("ReflectionsDelay"))["Data"]),
			LoadSaveHelper.LoadInt((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("Reverb"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("ReverbDelay"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("HFReference"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("LFReference"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("Diffusion"))["Data"]),
			LoadSaveHelper.LoadFloat((DataTreeValue)((DataTreeDictionary)dataTreeDictionary.TryGetNode("Density"))["Data"]));
		System.Collections.Generic.IEnumerable<FieldInfo> presetFields = from f in typeof(LegacyReverbHelper).GetFields(BindingFlags.Static | BindingFlags.Public)
			where f.Name.StartsWith("LegacyPreset")
			select f;
		// Starting at infinity lets the first finite score win. A NaN score never passes the
		// less-than test, and on a tie the field enumerated first is kept.
		float nearestDiff = float.PositiveInfinity;
		string nearestPreset = "";
		using System.Collections.Generic.IEnumerator<FieldInfo> enumerator = presetFields.GetEnumerator();
		while (((System.Collections.IEnumerator)enumerator).MoveNext())
		{
			FieldInfo current = enumerator.Current;
			float presetDiff = (LegacyReverb)current.GetValue(null) - reverb;
			// Every candidate's score is logged, followed by the winner, so the log shows how a
			// preset was chosen.
			UniLog.Log($"Preset: {current.Name}, Diff: {presetDiff}");
			if (presetDiff < nearestDiff)
			{
				nearestDiff = presetDiff;
				nearestPreset = current.Name;
			}
		}
		UniLog.Log($"Nearest preset: {nearestPreset}, Diff: {nearestDiff}");
		// Replace drops the Legacy prefix, so LegacyPresetHangar becomes PresetHangar for the
		// lookup on ZitaReverbHelper.
		MethodInfo method = typeof(ZitaReverbHelper).GetMethod(nearestPreset.Replace("Legacy", ""), BindingFlags.Static | BindingFlags.Public);
		if (method == null)
		{
			// Reached when the chosen preset has no counterpart method; the exception goes up to
			// the caller.
			throw new Exception("Could not find new preset for legacy preset: " + nearestPreset);
		}
		// The filter is passed as the only argument, so the target method must take exactly one
		// parameter that accepts it.
		method.Invoke(null, new object[1] { reverbZone });
	}
}
/// <summary>
/// Immutable set of thirteen legacy reverb values. The subtraction operator reads them through
/// GetArray, in a fixed index order that Normalize shares.
/// </summary>
public readonly struct LegacyReverb
{
	public int Room { get; }

	public int RoomHF { get; }

	public int RoomLF { get; }

	public float DecayTime { get; }

	public float DecayHFRatio { get; }

	public int Reflections { get; }

	public float ReflectionsDelay { get; }

	public int Reverb { get; }

	public float ReverbDelay { get; }

	public float HFReference { get; }

	public float LFReference { get; }

	public float Diffusion { get; }

	public float Density { get; }

	/// <summary>
	/// Internal, so these values are built inside this assembly; each argument maps one to one onto
	/// a property.
	/// </summary>
	internal LegacyReverb(int room, int roomHF, int roomLF, float decayTime, float decayHFRatio, int reflections, float reflectionsDelay, int reverb, float reverbDelay, float hfReference, float lfReference, float diffusion, float density)
	{
		Room = room;
		RoomHF = roomHF;
		RoomLF = roomLF;
		DecayTime = decayTime;
		DecayHFRatio = decayHFRatio;
		Reflections = reflections;
		ReflectionsDelay = reflectionsDelay;
		Reverb = reverb;
		ReverbDelay = reverbDelay;
		HFReference = hfReference;
		LFReference = lfReference;
		Diffusion = diffusion;
		Density = density;
	}

	/// <summary>
	/// Returns a distance, not a struct. Both sides are flattened, normalized and compared slot by
	/// slot, and the squared differences are averaged over the 13 slots. Example: if only Room
	/// differs, -1000 against -10000 normalizes to 0.9 against 0, giving 0.81 / 13 ≈ 0.062. The
	/// result is symmetric and 0 for equal inputs.
	/// </summary>
	public static float operator -(LegacyReverb left, LegacyReverb right)
	{
		// GetArray returns new arrays, so normalizing them in place leaves both operands
		// unchanged.
		float[] leftValues = GetArray(left);
		float[] rightValues = GetArray(right);
		Normalize(leftValues);
		Normalize(rightValues);
		float squaredSum = 0f;
		for (int i = 0; i < leftValues.Length; i++)
		{
			squaredSum += MathX.Pow(leftValues[i] - rightValues[i], 2f);
		}
		return squaredSum / (float)leftValues.Length;
	}

	/// <summary>
	/// The index order here must match the ranges in Normalize; the integer properties are widened
	/// to float.
	/// </summary>
	public static float[] GetArray(LegacyReverb target)
	{
		return new float[13]
		{
			target.Room,
			target.RoomHF,
			target.RoomLF,
			target.DecayTime,
			target.DecayHFRatio,
			target.Reflections,
			target.ReflectionsDelay,
			target.Reverb,
			target.ReverbDelay,
			target.HFReference,
			target.LFReference,
			target.Diffusion,
			target.Density
		};
	}

	/// <summary>
	/// Rescales each slot through InverseLerp over its own fixed range, so values in the thousands
	/// don't outweigh values below 1. For instance, an HFReference of 5000 becomes (5000 - 1000) /
	/// 19000 ≈ 0.21, and a DecayTime of 1.49 becomes (1.49 - 0.1) / 19.9 ≈ 0.07.
	/// </summary>
	private static void Normalize(float[] array)
	{
		array[0] = MathX.InverseLerp(-10000f, 0f, array[0]);
		array[1] = MathX.InverseLerp(-10000f, 0f, array[1]);
		array[2] = MathX.InverseLerp(-10000f, 0f, array[2]);
		array[3] = MathX.InverseLerp(0.1f, 20f, array[3]);
		array[4] = MathX.InverseLerp(0.1f, 2f, array[4]);
		array[5] = MathX.InverseLerp(-10000f, 1000f, array[5]);
		array[6] = MathX.InverseLerp(0f, 0.3f, array[6]);
		array[7] = MathX.InverseLerp(-10000f, 2000f, array[7]);
		array[8] = MathX.InverseLerp(0f, 0.1f, array[8]);
		array[9] = MathX.InverseLerp(1000f, 20000f, array[9]);
		array[10] = MathX.InverseLerp(20f, 1000f, array[10]);
		array[11] = MathX.InverseLerp(0f, 100f, array[11]);
		array[12] = MathX.InverseLerp(0f, 100f, array[12]);
	}
}
