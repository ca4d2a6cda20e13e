/*
 * Splits bone names into lowercase word segments and infers a left or right side from those words,
 * from lone uppercase R or L letters, or from the first letter. A set of common anatomy and
 * expression words keeps letters inside those words from being read as side markers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static class NameHeuristicsHelper
{
	private static readonly HashSet<string> _commonNames = new HashSet<string>
	{
		"metacarpal", "proximal", "intermediate", "distal", "tip", "thumb", "index", "point", "middle", "ring",
		"pinky", "little", "twist", "hips", "pelvis", "root", "spine", "chest", "ribcage", "torso",
		"neck", "necklace", "head", "shoulder", "clavicle", "collar", "upper", "arm", "bicep", "forearm",
		"low", "elbow", "finger", "digit", "hand", "wrist", "palm", "thigh", "upleg", "hip",
		"hips", "calf", "knee", "shin", "leg", "foot", "ankle", "feet", "toe", "ball",
		"eye", "eyebrow", "brow", "blink", "eyelid", "lid", "right", "left", "jaw", "lip",
		"mouth", "nose", "teeth", "tongue", "expression", "blep", "angry", "growl", "cheek", "puff",
		"suck", "blow", "sneer", "front", "forward", "open", "long", "step", "roll", "pout",
		"pucker", "kiss", "grin", "smile", "happy", "close", "closed", "lips", "ape", "overturn",
		"overlay", "shrug", "inside", "under", "roll", "narrow", "up", "left", "right", "down"
	};

	/// <summary>
	/// The first pass splits only at non-letters. The second pass also splits before each uppercase
	/// letter. Both passes add their results uniquely. Segments that merely contain left or right
	/// are then dropped in favour of the bare word. For example, "LeftHand_2" gives lefthand, left
	/// and hand, and once lefthand is removed the result is left, hand.
	/// </summary>
	public static List<string> SplitName(string name)
	{
		StringBuilder str = new StringBuilder();
		List<string> segments = new List<string>();
		for (int i = 0; i < name.Length; i++)
		{
			char character = name[i];
			if (char.IsLetter(character))
			{
				str.Append(character);
			}
			else
			{
				AppendNameSegment(segments, str);
			}
		}
		AppendNameSegment(segments, str);
		for (int j = 0; j < name.Length; j++)
		{
			char character = name[j];
			if (char.IsLetter(character))
			{
				if (char.IsUpper(character))
				{
					AppendNameSegment(segments, str);
				}
				str.Append(character);
			}
			else
			{
				AppendNameSegment(segments, str);
			}
		}
		AppendNameSegment(segments, str);
		bool hasLeft = false;
		bool hasRight = false;
		foreach (string item in segments)
		{
			if (item.Contains("left") && item != "left")
			{
				hasLeft = true;
			}
			if (item.Contains("right") && item != "right")
			{
				hasRight = true;
			}
		}
		segments.RemoveAll((string n) => (n.Contains("left") && n != "left") || (n.Contains("right") && n != "right"));
		if (hasLeft)
		{
			segments.AddUnique("left");
		}
		if (hasRight)
		{
			segments.AddUnique("right");
		}
		return segments;
	}

	/// <summary>
	/// Empty buffers add nothing, so runs of separators or leading capitals create no empty
	/// segments.
	/// </summary>
	private static void AppendNameSegment(List<string> names, StringBuilder str)
	{
		if (str.Length > 0)
		{
			string tmp = str.ToString();
			names.AddUnique(tmp.ToLowerInvariant());
		}
		str.Clear();
	}

	/// <summary>
	/// Three stages run in order, and each decides only when exactly one side is found. First come
	/// the segment words left/l and right/r, then isolated uppercase R or L in the whole name, then
	/// the name's first letter in any case. If all three stages fail, the result is null.
	/// </summary>
	public static Chirality? NameToBoneChirality(string wholeName, List<string> names)
	{
		bool isLeft = false;
		bool isRight = false;
		if (names.Contains("left") || names.Contains("l"))
		{
			isLeft = true;
		}
		if (names.Contains("right") || names.Contains("r"))
		{
			isRight = true;
		}
		if (isLeft ^ isRight && (isLeft || isRight))
		{
			return isLeft ? Chirality.Left : Chirality.Right;
		}
		isLeft = false;
		isRight = false;
		if (ContainsIsolatedLetter(wholeName, 'R'))
		{
			isRight = true;
		}
		if (ContainsIsolatedLetter(wholeName, 'L'))
		{
			isLeft = true;
		}
		if (isLeft ^ isRight && (isLeft || isRight))
		{
			return isLeft ? Chirality.Left : Chirality.Right;
		}
		if (wholeName.StartsWith("r", StringComparison.InvariantCultureIgnoreCase))
		{
			return Chirality.Right;
		}
		if (wholeName.StartsWith("l", StringComparison.InvariantCultureIgnoreCase))
		{
			return Chirality.Left;
		}
		return null;
	}

	/// <summary>
	/// Case-sensitive. A match fails when the letter directly follows an uppercase letter or sits
	/// inside a common word. For example, R at index 0 of "Ring" lines up with "ring", so it is not
	/// isolated.
	/// </summary>
	public static bool ContainsIsolatedLetter(string name, char ch)
	{
		for (int i = 0; i < name.Length; i++)
		{
			if (name[i] == ch && ((i <= 0 || !char.IsLetterOrDigit(name[i - 1]) || !char.IsUpper(name[i - 1])) && !IsPartOfCommonName(ch, i, name)))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// For example, IsPartOfCommonName('R', 0, "Ring") aligns "ring" at start 0, end 4, compares
	/// equal ignoring case, and returns true.
	/// </summary>
	public static bool IsPartOfCommonName(char ch, int index, string name)
	{
		char lowerChar = char.ToLowerInvariant(ch);
		foreach (string commonName in _commonNames)
		{
			int searchStart = 0;
			while (searchStart < commonName.Length)
			{
				int letterIndex = commonName.IndexOf(lowerChar, searchStart);
				if (letterIndex < 0)
				{
					break;
				}
				// Lines up every occurrence of the letter in the common word against the given
				// index; start may be 0, so a word that begins the name is matched too.
				int start = index - letterIndex;
				int end = start + commonName.Length;
				if (start >= 0 && end <= name.Length && string.Compare(name, start, commonName, 0, commonName.Length, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					return true;
				}
				searchStart = letterIndex + 1;
			}
		}
		return false;
	}
}
