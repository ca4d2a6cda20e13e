// Replacement for Elements.Assets' FreeType font loader: this replacement reads fonts with its own
// TrueTypeFontSource, so the version it reports is that of this assembly.
namespace Elements.Assets
{
	/// <summary>
	/// The font loader's version, logged at the engine's start.
	/// </summary>
	public static class FreeTypeFont
	{
		public static string FreeTypeVersion => "TrueTypeFontSource " + typeof(FreeTypeFont).Assembly.GetName().Version;
	}
}
