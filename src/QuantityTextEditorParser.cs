using System;
using Elements.Core;
using Elements.Quantity;

namespace FenrefenEngine;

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
