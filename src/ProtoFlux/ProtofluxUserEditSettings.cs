/*
 * Per-user ProtoFlux edit setting. When OverviewMode changes, every node visual in the world is
 * marked dirty so it rebuilds.
 */
namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtofluxUserEditSettings : UserComponent
{
	public readonly Sync<bool> OverviewMode;

	protected override void OnChanges()
	{
		base.OnChanges();
		// Reading clears the change flag, so the sweep runs once per change of OverviewMode.
		if (OverviewMode.GetWasChangedAndClear())
		{
			World.RootSlot.ForeachComponentInChildren<ProtoFluxNodeVisual>(delegate (ProtoFluxNodeVisual n)
			{
				n.MarkChangeDirty();
			});
		}
	}
}
