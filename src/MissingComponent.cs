/*
 * Component holding a type name string and a synced data value.
 */
namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class MissingComponent : Component
{
	public readonly Sync<string> Type;

	public readonly SyncVar Data;
}
