/*
 * Delegate building a submesh name string from a material name and a submesh index.
 */
namespace FenrefenEngine
{
	public delegate string SubmeshNameGenerator(string materialName, int submeshIndex);
}
