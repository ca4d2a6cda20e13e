// Replacement for Elements.Assets' Buffer: the engine names it only in a using alias (src/ResoniteLinkTranslator.WriteComponents.cs:6) and calls none of its members, so it has none here.
namespace Elements.Assets
{
	/// <summary>Named by the engine in an alias only.</summary>
	public static class Buffer
	{
	}
}
