/*
 * Builds the visual for the list entry at the given index as an input element, passing it as an
 * ISyncRef along with the stored InputType.
 */
using FenrefenEngine.UIX;

namespace FenrefenEngine.ProtoFlux.Visuals;

[Category(new string[] { "Hidden" })]
public class ProtoFluxInputListManager : ProtoFluxDynamicElementManager
{
	public readonly SyncType InputType;

	protected override Slot GenerateElement(ProtoFluxNodeVisual visual, UIBuilder ui, int index)
	{
		ISyncRef sync = (ISyncRef)List.Target.GetElement(index);
		return visual.GenerateInputElement(ui, sync, null, InputType.Value, index);
	}
}
