using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// The editor of a node reference: shows the node it points at, takes a wire dragged from a node's
/// output (the tool then connects that node) and clears the reference with its "∅" button.
/// </summary>
[Category("Hidden")]
public class ProtoFluxReferenceProxy : ProtoFluxRefProxy, IProtoFluxOutputReceiver
{
	public readonly RelayRef<ISyncRef> NodeReference;

	internal void BuildUI(Text label, UIBuilder ui, ISyncRef reference)
	{
		NodeReference.Target = reference;
		ValueType.Value = reference.TargetType;
		BuildBaseUI(label, ui);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		IWorldElement target = NodeReference.Target?.Target;
		UpdateLabel(target?.Name);
		UpdateColor(ElementColor);
		if (_refProxySource.Target != null)
		{
			UpdateProxySource(target);
		}
	}

	protected override void Clear()
	{
		NodeReference.Target?.Clear();
	}
}
