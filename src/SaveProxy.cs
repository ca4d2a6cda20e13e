/*
 * A component whose only content is a slot reference in Target.
 */
namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class SaveProxy : Component
{
	public readonly SyncRef<Slot> Target;
}
