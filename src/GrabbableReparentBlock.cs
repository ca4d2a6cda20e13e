using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Tells grabbables how to treat the slots at and below this one: with DontReparent, objects found
/// there (up to MaxDepth levels below) keep their parent instead of being moved elsewhere.
/// </summary>
[Category("Transform/Tagging")]
public class GrabbableReparentBlock : Component, IGrabbableReparentBlock
{
	public readonly Sync<bool> DontReparent;

	public readonly Sync<int> MaxDepth;

	bool IGrabbableReparentBlock.DontReparent => DontReparent.Value;

	int IGrabbableReparentBlock.MaxDepth => MaxDepth.Value;

	protected override void OnAwake()
	{
		base.OnAwake();
		DontReparent.Value = true;
		MaxDepth.Value = 1;
	}
}
