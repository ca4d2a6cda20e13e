// Stand-in for Elements.Assets' interface to the V-HACD convex decomposition program: only the
// program's path, which the engine makes absolute at its start. Nothing here runs the program.
namespace Elements.Assets
{
	/// <summary>
	/// The external convex decomposition program.
	/// </summary>
	public static class VHACDInterface
	{
		/// <summary>The program's path; relative paths are taken from the app's folder.</summary>
		public static string Executable { get; set; } = "VHACD";
	}
}
