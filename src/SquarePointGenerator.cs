using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Point Generators" })]
public partial class SquarePointGenerator : Component, IPointGenerator
{
	// Synced setting, returned at index 3 by GetSyncMember.
	public Sync<float2> Size;

	// Synced setting, returned at index 4 by GetSyncMember.
	public Sync<bool> Shell;
}
