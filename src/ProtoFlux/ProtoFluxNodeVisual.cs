using System;
using System.Linq;
using System.Reflection;
using Elements.Core;
using FenrefenEngine.ProtoFlux.Visuals;
using FenrefenEngine.UIX;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// The in-world look of a node: a canvas on the node's "&lt;NODE_UI&gt;" child slot with the
/// node's name, a row per element (operations and inputs on the left, outputs and impulses on the
/// right, global refs and node references below) and the lists of dynamic elements. Each row holds
/// the element proxy that wires and the ProtoFlux tool work with; the proxy's connect point sits on
/// the row's outer edge.
/// </summary>
[Category("Hidden")]
public class ProtoFluxNodeVisual : Component
{
	public const float ELEMENT_HEIGHT = 32f;

	public const float WIDTH = 256f;

	/// <summary>Canvas units to the node slot's space: a node is about a quarter meter wide.</summary>
	public const float SCALE = 0.001f;

	public static readonly colorX BACKGROUND = new colorX(0.1f, 0.1f, 0.12f, 0.9f);

	public static readonly colorX HIGHLIGHTED = new colorX(0.2f, 0.25f, 0.35f, 0.9f);

	public static readonly colorX SELECTED = new colorX(0.15f, 0.35f, 0.2f, 0.9f);

	public readonly SyncRef<ProtoFluxNode> Node;

	public readonly Sync<bool> IsSelected;

	public readonly Sync<bool> IsHighlighted;

	protected readonly SyncRef<Image> _background;

	/// <summary>A builder for the visual's own slot, which the dynamic element lists nest into.</summary>
	public UIBuilder LocalUIBuilder
	{
		get
		{
			UIBuilder ui = new UIBuilder(Slot);
			ui.Style.MinHeight = ELEMENT_HEIGHT;
			ui.Style.TextColor = colorX.White;
			return ui;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_background.Target != null)
		{
			_background.Target.Tint.Value = IsSelected.Value ? SELECTED : (IsHighlighted.Value ? HIGHLIGHTED : BACKGROUND);
		}
	}

	/// <summary>The name a node is shown under: its NodeName, or its type's name.</summary>
	public static string GetNodeName(Type nodeType)
	{
		string name = nodeType.GetCustomAttribute<NodeNameAttribute>()?.Name ?? nodeType.Name;
		int backtick = name.IndexOf('`');
		return backtick >= 0 ? name.Substring(0, backtick) : name;
	}

	/// <summary>Builds the canvas and a row for each element of the node.</summary>
	internal void Build(ProtoFluxNode node)
	{
		Node.Target = node;
		int left = node.NodeOperationCount + node.NodeInputCount + node.NodeInputListCount;
		int right = node.NodeOutputCount + node.NodeImpulseCount + node.NodeImpulseListCount + node.NodeOutputListCount;
		int rows = 1 + Math.Max(left, right) + node.NodeGlobalRefCount + node.NodeReferenceCount;
		UIBuilder ui = new UIBuilder(Slot, WIDTH, rows * (ELEMENT_HEIGHT + 4f) + 8f, SCALE);
		ui.Style.MinHeight = ELEMENT_HEIGHT;
		ui.Style.TextColor = colorX.White;
		_background.Target = ui.Panel(in BACKGROUND);
		ui.VerticalLayout(4f, 4f);
		LocaleString title = GetNodeName(node.NodeType);
		ui.Text(in title);
		ui.HorizontalLayout(8f);
		ui.VerticalLayout(4f);
		for (int i = 0; i < node.NodeOperationCount; i++)
		{
			INodeOperation operation = node.GetOperation(i);
			GenerateOperationElement(ui, operation, operation == node ? "*" : operation.Name, ProtoFluxNode.IsAsyncOperation(operation), -1);
		}
		for (int i = 0; i < node.NodeInputCount; i++)
		{
			ISyncRef input = node.GetInput(i);
			GenerateInputElement(ui, input, input.Name, ProtoFluxNode.GetElementValueType(input.TargetType), -1);
		}
		for (int i = 0; i < node.NodeInputListCount; i++)
		{
			ISyncList list = node.GetInputList(i);
			GenerateList<ProtoFluxInputListManager>(ui, list).InputType.Value = ProtoFluxNode.GetElementValueType(list.ElementType.GetGenericArguments()[0]);
		}
		ui.NestOut();
		ui.VerticalLayout(4f);
		for (int i = 0; i < node.NodeOutputCount; i++)
		{
			INodeOutput output = node.GetOutput(i);
			GenerateOutputElement(ui, output, output == node ? "*" : output.Name, ProtoFluxNode.GetElementValueType(output.GetType()), -1);
		}
		for (int i = 0; i < node.NodeOutputListCount; i++)
		{
			ISyncList list = node.GetOutputList(i);
			GenerateList<ProtoFluxOutputListManager>(ui, list).OutputType.Value = ProtoFluxNode.GetElementValueType(list.ElementType);
		}
		for (int i = 0; i < node.NodeImpulseCount; i++)
		{
			ISyncRef impulse = node.GetImpulse(i);
			GenerateImpulseElement(ui, impulse, impulse.Name, node.GetImpulseType(i), -1);
		}
		for (int i = 0; i < node.NodeImpulseListCount; i++)
		{
			GenerateList<ProtoFluxImpulseListManager>(ui, node.GetImpulseList(i)).ImpulseType.Value = node.GetImpulseListType(i);
		}
		ui.NestOut();
		ui.NestOut();
		for (int i = 0; i < node.NodeGlobalRefCount; i++)
		{
			ISyncRef globalRef = node.GetGlobalRef(i);
			GenerateReferenceRow(ui, globalRef.Name, out ProtoFluxGlobalRefProxy proxy, out Text label);
			proxy.BuildUI(label, ui, globalRef);
			ui.NestOut();
			ui.NestOut();
		}
		for (int i = 0; i < node.NodeReferenceCount; i++)
		{
			ISyncRef reference = node.GetReference(i);
			GenerateReferenceRow(ui, reference.Name, out ProtoFluxReferenceProxy proxy, out Text label);
			proxy.BuildUI(label, ui, reference);
			ui.NestOut();
			ui.NestOut();
		}
		ui.NestOut();
	}

	/// <summary>
	/// A row (nested into, with a horizontal layout nested into) holding a label and the proxy that
	/// edits the reference; the proxy builds its editor after the label.
	/// </summary>
	private void GenerateReferenceRow<P>(UIBuilder ui, string name, out P proxy, out Text label) where P : ProtoFluxRefProxy, new()
	{
		Slot row = ui.Next(name);
		ui.Nest();
		ui.HorizontalLayout(4f);
		LocaleString text = name;
		label = ui.Text(in text);
		proxy = row.AttachComponent<P>();
		proxy.Node.Target = Node.Target;
		proxy.ElementName.Value = name;
	}

	/// <summary>A list of dynamic elements: its manager keeps a row per element, with add and remove buttons.</summary>
	private M GenerateList<M>(UIBuilder ui, ISyncList list) where M : ProtoFluxDynamicElementManager, new()
	{
		Slot slot = ui.Next(list.Name);
		slot.AttachComponent<VerticalLayout>().Spacing.Value = 4f;
		M manager = slot.AttachComponent<M>();
		manager.Visual.Target = this;
		manager.List.Target = list;
		ui.HorizontalLayout(4f);
		LocaleString add = "+";
		LocaleString remove = "-";
		manager.AddButtonEnabled.Target = ui.Button(in add, manager.AddElement).EnabledField;
		manager.RemoveButtonEnabled.Target = ui.Button(in remove, manager.RemoveElement).EnabledField;
		ui.NestOut();
		return manager;
	}

	/// <summary>
	/// A row with the element's label and a proxy of type P whose connect point sits on the row's
	/// left (inputs, operations) or right (outputs, impulses) edge.
	/// </summary>
	private P GenerateElement<P>(UIBuilder ui, string name, Type type, int index, bool rightSide) where P : ProtoFluxElementProxy, new()
	{
		Slot row = ui.Next(name);
		ui.Nest();
		LocaleString label = name;
		Text text = ui.Text(in label, alignment: rightSide ? Alignment.MiddleRight : Alignment.MiddleLeft);
		text.Color.Value = type != null ? DatatypeColorHelper.GetTypeColor(type) : colorX.White;
		ui.NestOut();
		Slot connector = row.AddSlot("Connector");
		RectTransform rect = connector.AttachComponent<RectTransform>();
		rect.AnchorMin.Value = new float2(rightSide ? 1f : 0f, 0.5f);
		rect.AnchorMax.Value = rect.AnchorMin.Value;
		P proxy = row.AttachComponent<P>();
		proxy.Node.Target = Node.Target;
		proxy.ElementName.Value = name;
		proxy.IsDynamic.Value = index >= 0;
		proxy.Index.Value = index;
		proxy.ConnectPoint.Target = connector;
		return proxy;
	}

	/// <summary>The name elements of a list are found under: the list's name.</summary>
	private static string ElementName(IWorldElement element, string name)
	{
		return name ?? (element.Parent as ISyncList)?.Name ?? element.Name;
	}

	public Slot GenerateInputElement(UIBuilder ui, ISyncRef input, string name, Type type, int index)
	{
		ProtoFluxInputProxy proxy = GenerateElement<ProtoFluxInputProxy>(ui, ElementName(input, name), type, index, rightSide: false);
		proxy.NodeInput.Target = input;
		proxy.InputType.Value = type;
		return proxy.Slot;
	}

	public Slot GenerateOutputElement(UIBuilder ui, INodeOutput output, string name, Type type, int index)
	{
		ProtoFluxOutputProxy proxy = GenerateElement<ProtoFluxOutputProxy>(ui, ElementName(output, name), type, index, rightSide: true);
		proxy.NodeOutput.Target = output;
		proxy.OutputType.Value = type;
		return proxy.Slot;
	}

	public Slot GenerateImpulseElement(UIBuilder ui, ISyncRef impulse, string name, ImpulseType type, int index)
	{
		ProtoFluxImpulseProxy proxy = GenerateElement<ProtoFluxImpulseProxy>(ui, ElementName(impulse, name), null, index, rightSide: true);
		proxy.NodeImpulse.Target = impulse;
		proxy.ImpulseType.Value = type;
		return proxy.Slot;
	}

	public Slot GenerateOperationElement(UIBuilder ui, INodeOperation operation, string name, bool isAsync, int index)
	{
		ProtoFluxOperationProxy proxy = GenerateElement<ProtoFluxOperationProxy>(ui, ElementName(operation, name), null, index, rightSide: false);
		proxy.NodeOperation.Target = operation;
		proxy.IsAsync.Value = isAsync;
		return proxy.Slot;
	}

	private P FindProxy<P>(string name, int index) where P : ProtoFluxElementProxy
	{
		return Slot.GetComponentInChildren((P p) => p.ElementName.Value == name && p.IsDynamic.Value == index >= 0 && (index < 0 || p.Index.Value == index));
	}

	public ProtoFluxOutputProxy GetFixedOutputProxy(string name)
	{
		return FindProxy<ProtoFluxOutputProxy>(name, -1);
	}

	public ProtoFluxOutputProxy GetDynamicOutputProxy(string name, int index)
	{
		return FindProxy<ProtoFluxOutputProxy>(name, index);
	}

	public ProtoFluxOperationProxy GetFixedOperationProxy(string name)
	{
		return FindProxy<ProtoFluxOperationProxy>(name, -1);
	}

	public ProtoFluxOperationProxy GetDynamicOperationProxy(string name, int index)
	{
		return FindProxy<ProtoFluxOperationProxy>(name, index);
	}
}
