/*
 * Base component for a UI proxy that shows a reference held by a ProtoFlux node element. It
 * reports the node, element name and value type through IProtoFluxElementProxy. It builds a button
 * whose label text is driven through _label and whose slot carries a ReferenceProxySource. A
 * narrow second button calls the subclass's Clear.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine.ProtoFlux;

public abstract class ProtoFluxRefProxy : Component, IProtoFluxElementProxy
{
	public readonly SyncRef<ProtoFluxNode> Node;

	public readonly Sync<string> ElementName;

	public readonly SyncType ValueType;

	protected readonly FieldDrive<string> _label;

	protected readonly SyncRef<Button> _proxyVisual;

	protected readonly RelayRef<ReferenceProxySource> _refProxySource;

	ProtoFluxNode IProtoFluxElementProxy.Node => Node.Target;

	string IProtoFluxElementProxy.ElementName => ElementName.Value;

	public Type ElementContentType => ValueType.Value;

	public colorX ElementColor => DatatypeColorHelper.GetTypeColor(ValueType.Value);

	protected abstract void Clear();

	protected void UpdateLabel(string label)
	{
		if (_label.IsLinkValid)
		{
			_label.Target.Value = label;
		}
	}

	protected void UpdateProxySource(IWorldElement element)
	{
		// Must run after BuildBaseUI, because it dereferences the ReferenceProxySource attached
		// there.
		_refProxySource.Target.Reference.Target = element;
	}

	protected Button BuildBaseUI(Text label, UIBuilder ui)
	{
		// The given label gets its own button, whose color driver writes label.Color using the
		// standard label driver colors.
		InteractionElement.ColorDriver colorDriver = label.Slot.AttachComponent<Button>().ColorDrivers.Add();
		colorDriver.ColorDrive.Target = label.Color;
		RadiantUI_Constants.SetupLabelDriverColors(colorDriver);
		ui.PushStyle();
		ui.HorizontalLayout(2f);
		ui.Style.FlexibleWidth = 1f;
		Button target = ui.Button();
		_proxyVisual.Target = target;
		_label.Target = target.LabelTextField;
		target.Label.NullContent.Value = "<i>null</i>";
		_refProxySource.Target = target.Slot.AttachComponent<ReferenceProxySource>();
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 32f;
		LocaleString text = "∅";
		ui.Button(in text, OnClear);
		ui.NestOut();
		ui.PopStyle();
		return target;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnClear(IButton button, ButtonEventData eventData)
	{
		Clear();
	}

	protected void UpdateColor(colorX color)
	{
		// Does nothing until BuildBaseUI has assigned a visual.
		_proxyVisual.Target?.SetColors(in color);
	}
}
