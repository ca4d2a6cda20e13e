/*
 * A compute component whose prepare and change-flagging steps both do nothing.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Layout" })]
public class IgnoreLayout : UIComputeComponent
{
	public override void PrepareCompute()
	{
	}

	protected override void FlagChanges(RectTransform rect)
	{
	}
}
