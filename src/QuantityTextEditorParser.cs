using System;
using System.Numerics;
using Elements.Core;
using Elements.Quantity;

namespace FenrefenEngine;

/// <summary>
/// Edits a number T that holds a quantity U in its base unit (seconds, meters...) as text with
/// units: "1h 30min" or "90" (read in DefaultUnit, else the quantity's first unit). The text shows
/// the value in the CompoundFormatUnits (largest first) when any are given, else in FormatUnit
/// (DefaultUnit when none), numbers formatted by FormatNumber. Input outside MinValue..MaxValue is
/// clamped, or refused with IgnoreOutOfRange. With NullIfZero a zero value shows no text (the
/// field's placeholder) and empty text reads as zero.
/// </summary>
[Category(new string[] { "Common UI/Editors" })]
public class QuantityTextEditorParser<U, T> : TextEditorParser<T> where U : unmanaged, IQuantity<U> where T : unmanaged, INumber<T>
{
	public readonly Sync<T> MinValue;

	public readonly Sync<T> MaxValue;

	public readonly Sync<bool> IgnoreOutOfRange;

	public readonly Sync<string> DefaultUnit;

	public readonly Sync<string> FormatUnit;

	public readonly Sync<string> FormatNumber;

	public readonly SyncFieldList<string> CompoundFormatUnits;

	public readonly Sync<bool> CompoundUseLongNames;

	/// <summary>
	/// Carried with the unit configuration this editor is set up from; the compound text names its
	/// parts by CompoundUseLongNames alone.
	/// </summary>
	public readonly Sync<bool> CompoundOverrideNames;

	public readonly Sync<bool> CompoundDiscardLastFraction;

	public readonly Sync<string> CompoundSeparator;

	public readonly Sync<CompoundZeroHandling> CompoundZeroHandling;

	/// <summary>
	/// Set by the builder that makes the field; not saved.
	/// </summary>
	public bool NullIfZero { get; set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		MinValue.Value = T.CreateSaturating(double.NegativeInfinity);
		MaxValue.Value = T.CreateSaturating(double.PositiveInfinity);
		FormatNumber.Value = "0.##";
		CompoundSeparator.Value = " ";
	}

	protected override bool TryParse(string str, out T val)
	{
		val = T.Zero;
		if (string.IsNullOrWhiteSpace(str) && NullIfZero)
		{
			return true;
		}
		if (!QuantityHelper.TryParse(str, out U quantity, DefaultUnit.Value))
		{
			return false;
		}
		val = T.CreateSaturating(quantity.BaseValue);
		if (val < MinValue.Value || val > MaxValue.Value)
		{
			if (IgnoreOutOfRange.Value)
			{
				return false;
			}
			val = T.Clamp(val, MinValue.Value, MaxValue.Value);
		}
		return true;
	}

	protected override string ValueToString(T val)
	{
		if (NullIfZero && T.IsZero(val))
		{
			return "";
		}
		U quantity = U.FromBase(double.CreateSaturating(val));
		if (CompoundFormatUnits.Count > 0)
		{
			return quantity.FormatCompound(new CompoundFormat(CompoundFormatUnits, FormatNumber.Value, CompoundSeparator.Value, CompoundUseLongNames.Value, CompoundDiscardLastFraction.Value, CompoundZeroHandling.Value));
		}
		string unit = FormatUnit.Value ?? DefaultUnit.Value ?? U.Units[0].Name;
		return quantity.Format(unit, FormatNumber.Value);
	}
}

/// <summary>
/// Fixes the numeric value type to double for quantity U.
/// </summary>
[Category(new string[] { "Common UI/Editors" })]
public class QuantityTextEditorParser<U> : QuantityTextEditorParser<U, double> where U : unmanaged, IQuantity<U>
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	// Keep this numbering contiguous and in this order; any index outside 0 to 17 throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ParseContinuously, 
			4 => UpdateStringFromValue, 
			5 => ParsedValue, 
			6 => MinValue, 
			7 => MaxValue, 
			8 => IgnoreOutOfRange, 
			9 => DefaultUnit, 
			10 => FormatUnit, 
			11 => FormatNumber, 
			12 => CompoundFormatUnits, 
			13 => CompoundUseLongNames, 
			14 => CompoundOverrideNames, 
			15 => CompoundDiscardLastFraction, 
			16 => CompoundSeparator, 
			17 => CompoundZeroHandling, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
