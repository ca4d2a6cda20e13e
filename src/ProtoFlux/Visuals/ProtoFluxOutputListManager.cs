/*
 * Builds the visual for the list entry at the given index as an output element, passing it as an
 * INodeOutput along with the stored OutputType.
 */
using FenrefenEngine.UIX;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.Visuals;

[Category(new string[] { "Hidden" })]
public class ProtoFluxOutputListManager : ProtoFluxDynamicElementManager
{
	public readonly SyncType OutputType;

	protected override Slot GenerateElement(ProtoFluxNodeVisual visual, UIBuilder ui, int index)
	{
		return visual.GenerateOutputElement(ui, (INodeOutput)List.Target.GetElement(index), null, OutputType.Value, index);
	}
}
