/*
 * Builds the visual for the list entry at the given index as an operation element, passing it as
 * an INodeOperation with the stored async flag.
 */
using FenrefenEngine.UIX;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.Visuals;

[Category(new string[] { "Hidden" })]
public class ProtoFluxOperationListManager : ProtoFluxDynamicElementManager
{
	public readonly Sync<bool> SupportsAsync;

	protected override Slot GenerateElement(ProtoFluxNodeVisual visual, UIBuilder ui, int index)
	{
		return visual.GenerateOperationElement(ui, (INodeOperation)List.Target.GetElement(index), null, SupportsAsync.Value, index);
	}
}
