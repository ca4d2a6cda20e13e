/*
 * Hidden component for an orb with a 0.05 radius constant, holding references to a preview slot
 * and a template slot.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class ObjectOrb : Component
{
	public const float RADIUS = 0.05f;

	public readonly SyncRef<Slot> PreviewRoot;

	public readonly SyncRef<Slot> TemplateRoot;
}
