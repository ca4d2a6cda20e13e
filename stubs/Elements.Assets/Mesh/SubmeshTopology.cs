// Replacement for Elements.Assets' SubmeshTopology: what the indices of a submesh form.
namespace Elements.Assets
{
	public enum SubmeshTopology
	{
		Triangles,
		Points
	}
}
