/*
 * Maps a flag key string to its 128-pixel colored flag icon URI and to a display name. Both
 * methods take the same keys. Matching is exact and case-sensitive, so "TransGender" matches but
 * "Transgender" does not. An unknown or null key gives a null icon, while GetName returns the key
 * itself.
 */
using System;
using FenrefenEngine;
using Elements.Assets;
using static OfficialAssets.Graphics.Badges.Pride.PNGs;

namespace FenrefenEngine;

/// <summary>
/// Stateless lookups, so they can be called from anywhere without setup.
/// </summary>
public static class PrideBadgeHelper
{
	/// <summary>
	/// Returns the icon for the key, or null when no case matches, including for null input.
	/// Callers must handle a missing icon. Some keys differ from their asset names:
	/// "BearBrotherhood" uses the Bear flag, and "IntersexProgress" uses the Intersex inclusive
	/// progress flag.
	/// </summary>
	public static Uri GetIcon(string prideBadge)
	{
		return prideBadge switch
		{
			"Abrosexual" => Color_128.Color_128_PrideFlag_Abrosexual, 
			"Aegosexual" => Color_128.Color_128_PrideFlag_Aegosexual, 
			"Aroace" => Color_128.Color_128_PrideFlag_Aroace, 
			"Agender" => Color_128.Color_128_PrideFlag_Agender, 
			"Asexual" => Color_128.Color_128_PrideFlag_Asexual, 
			"Aromantic" => Color_128.Color_128_PrideFlag_Aromantic, 
			"Altersex" => Color_128.Color_128_PrideFlag_Altersex, 
			"Bigender" => Color_128.Color_128_PrideFlag_Bigender, 
			"Bisexual" => Color_128.Color_128_PrideFlag_Bisexual, 
			"BearBrotherhood" => Color_128.Color_128_PrideFlag_Bear, 
			"Demigender" => Color_128.Color_128_PrideFlag_Demigender, 
			"Demisexual" => Color_128.Color_128_PrideFlag_Demisexual, 
			"Demiboy" => Color_128.Color_128_PrideFlag_Demiboy, 
			"Demigirl" => Color_128.Color_128_PrideFlag_Demigirl, 
			"Disability" => Color_128.Color_128_PrideFlag_Disability, 
			"Femboy" => Color_128.Color_128_PrideFlag_Femboy, 
			"Genderfluid" => Color_128.Color_128_PrideFlag_Genderfluid, 
			"Genderqueer" => Color_128.Color_128_PrideFlag_Genderqueer, 
			"GilbertBaker" => Color_128.Color_128_PrideFlag_GilbertBaker, 
			"Graysexual" => Color_128.Color_128_PrideFlag_Graysexual, 
			"Intersex" => Color_128.Color_128_PrideFlag_Intersex, 
			"IntersexProgress" => Color_128.Color_128_PrideFlag_Intersex_InclusiveProgress, 
			"Lesbian" => Color_128.Color_128_PrideFlag_Lesbian, 
			"Nonbinary" => Color_128.Color_128_PrideFlag_Nonbinary, 
			"Pansexual" => Color_128.Color_128_PrideFlag_Pansexual, 
			"Philadelphia" => Color_128.Color_128_PrideFlag_Philadelphia, 
			"Polyamory" => Color_128.Color_128_PrideFlag_Polyamory, 
			"Polysexual" => Color_128.Color_128_PrideFlag_Polysexual, 
			"Progress" => Color_128.Color_128_PrideFlag_Progress, 
			"Queer" => Color_128.Color_128_PrideFlag_Queer, 
			"QueerPeopleOfColor" => Color_128.Color_128_PrideFlag_QueerPeopleOfColor, 
			"Traditional" => Color_128.Color_128_PrideFlag_Traditional, 
			"TransGender" => Color_128.Color_128_PrideFlag_Transgender, 
			"Transfeminine" => Color_128.Color_128_PrideFlag_Transfeminine, 
			"Transmasculine" => Color_128.Color_128_PrideFlag_Transmasculine, 
			"TransInclusiveGayMen" => Color_128.Color_128_PrideFlag_TransInclusiveGayMens, 
			"TwoSpirit" => Color_128.Color_128_PrideFlag_TwoSpirit, 
			"Tomboy" => Color_128.Color_128_PrideFlag_Tomboy, 
			"RelationshipAnarchy" => Color_128.Color_128_PrideFlag_RelationshipAnarchy, 
			"StraightAlly" => Color_128.Color_128_PrideFlag_StraightAlly, 
			"Sapphic" => Color_128.Color_128_PrideFlag_Sapphic, 
			_ => null, 
		};
	}

	/// <summary>
	/// Returns a readable label. Only keys that need spaces, hyphens or extra words are listed
	/// here. Every other key, such as "Lesbian", is already readable and passes through unchanged,
	/// and null passes through as null.
	/// </summary>
	public static string GetName(string prideBadge)
	{
		// Keep these keys the same as the keys in GetIcon, or a badge could get an icon but no
		// proper label.
		return prideBadge switch
		{
			"BearBrotherhood" => "Bear Brotherhood", 
			"GilbertBaker" => "Gilbert Baker", 
			"IntersexProgress" => "Intersex-Inclusive Progress", 
			"Philadelphia" => "Philadelphia Pride", 
			"Progress" => "Progress Pride", 
			"QueerPeopleOfColor" => "Queer People of Color", 
			"Traditional" => "Traditional Pride Flag", 
			"TransGender" => "Transgender", 
			"TransInclusiveGayMen" => "Trans-Inclusive Gay Men", 
			"TwoSpirit" => "Two-Spirit", 
			"StraightAlly" => "Straight Ally", 
			"RelationshipAnarchy" => "Relationship Anarchy", 
			_ => prideBadge, 
		};
	}
}
