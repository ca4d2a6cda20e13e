// Replacement for Elements.Quantity's IQuantity / IQuantity<Q>: a physical quantity with units to format and parse.
using System.Collections.Generic;

namespace Elements.Quantity
{
	/// <summary>
	/// A quantity holding its value in its base unit (the unit the engine stores it in).
	/// </summary>
	public interface IQuantity
	{
		double BaseValue { get; }
	}

	/// <summary>
	/// A quantity type with its units; Q is the implementing struct itself.
	/// </summary>
	public interface IQuantity<Q> : IQuantity where Q : unmanaged, IQuantity<Q>
	{
		/// <summary>
		/// The units of this quantity, the base unit first.
		/// </summary>
		static abstract IReadOnlyList<QuantityUnit> Units { get; }

		static abstract Q FromBase(double baseValue);
	}
}
