// Stands in for the Elements.Serialization library's namespace: the engine's files import it
// (src/ProtoFlux/CoreNodes/MethodProxies_00E8_00E9.cs) but call none of its members,
// so the namespace only needs to exist.
namespace Elements.Serialization
{
	internal static class SerializationNamespace
	{
	}
}
