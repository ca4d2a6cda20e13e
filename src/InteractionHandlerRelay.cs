/*
 * Only holds a reference to an interaction handler and has no logic of its own.
 */
using Elements.Data;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.CommonToolRelay", null)]
[Category(new string[] { "Interaction/Handlers" })]
public class InteractionHandlerRelay : Component
{
	public readonly SyncRef<InteractionHandler> CommonTool;
}
