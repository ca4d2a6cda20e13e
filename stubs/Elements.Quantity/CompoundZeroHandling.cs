// Replacement for Elements.Quantity's CompoundZeroHandling: which zero parts a compound format leaves out.
namespace Elements.Quantity
{
	/// <summary>
	/// None keeps every part; Max drops zero parts from the largest unit down; Min drops zero parts
	/// from the smallest unit up; MinMax does both; All drops every zero part. At least one part is
	/// always kept.
	/// </summary>
	public enum CompoundZeroHandling
	{
		None,
		Max,
		Min,
		MinMax,
		All
	}
}
