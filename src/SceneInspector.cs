/*
 * The two columns are built once on attach and both are rebuilt whenever Root or ComponentView
 * differs from what was last shown. OnChanges first pulls ComponentView back to Root when it is
 * null or lies outside Root, then compares against _shownRoot and _shownView to skip needless
 * rebuilds. A slot button sets ComponentView, which comes back through OnChanges.
 */
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// An inspector of a part of the scene: on the left the slot being viewed (ComponentView), its
/// parents up to Root and its children, each a button that views it; on the right an editor for
/// the viewed slot's components.
/// </summary>
[Category(new string[] { "Radiant UI/Inspectors" })]
public class SceneInspector : Component, IDeveloperInterface
{
	public readonly SyncRef<Slot> Root;

	public readonly SyncRef<Slot> ComponentView;

	protected readonly SyncRef<Slot> _hierarchyContent;

	protected readonly SyncRef<Slot> _componentsContent;

	private Slot _shownRoot;

	private Slot _shownView;

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot.AttachComponent<InspectorPanel>();
		UIBuilder ui = new UIBuilder(Slot, 1600f, 1200f, 0.0005f);
		RadiantUI_Constants.SetupEditorStyle(ui);
		ui.Panel(RadiantUI_Constants.BG_COLOR);
		// Weights 1 and 2: the hierarchy column goes first, the components column second.
		List<RectTransform> columns = ui.SplitHorizontally(1f, 2f);
		_hierarchyContent.Target = BuildColumn(ui, columns[0]);
		_componentsContent.Target = BuildColumn(ui, columns[1]);
	}

	private static Slot BuildColumn(UIBuilder ui, RectTransform column)
	{
		ui.NestInto(column);
		ui.ScrollArea();
		Slot content = ui.VerticalLayout(4f, 8f, Alignment.TopLeft).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		ui.NestOut();
		// The NestOut calls take the builder back out of the column before the next column is
		// built.
		ui.NestOut();
		ui.NestOut();
		return content;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// When Root is null, any non-null view is kept as it is.
		if (ComponentView.Target == null || (Root.Target != null && !ComponentView.Target.IsChildOf(Root.Target, includeSelf: true)))
		{
			ComponentView.Target = Root.Target;
		}
		// Rebuilding destroys all buttons and inspectors, so it is skipped when nothing shown has
		// changed.
		if (_shownRoot == Root.Target && _shownView == ComponentView.Target)
		{
			return;
		}
		_shownRoot = Root.Target;
		_shownView = ComponentView.Target;
		BuildHierarchy();
		BuildComponents();
	}

	private UIBuilder StartContent(Slot content)
	{
		// Old content is destroyed first, so each rebuild starts from an empty column.
		content.DestroyChildren();
		UIBuilder ui = new UIBuilder(content);
		RadiantUI_Constants.SetupEditorStyle(ui);
		ui.Style.MinHeight = 32f;
		return ui;
	}

	private void BuildHierarchy()
	{
		Slot content = _hierarchyContent.Target;
		Slot view = ComponentView.Target;
		if (content == null)
		{
			return;
		}
		UIBuilder ui = StartContent(content);
		if (view == null)
		{
			return;
		}
		List<Slot> parents = new List<Slot>();
		// Walks up from the view and stops after Root or at the top; Insert(0) puts the top first,
		// so for Root/A/B with view B the list is Root, A, B.
		for (Slot s = view; s != null; s = s == Root.Target ? null : s.Parent)
		{
			parents.Insert(0, s);
		}
		for (int i = 0; i < parents.Count; i++)
		{
			// One space of indent per depth and the viewed slot is bold; children get
			// parents.Count spaces, one level below the view.
			AddSlotButton(ui, parents[i], new string(' ', i) + (parents[i] == view ? "<b>" + parents[i].Name + "</b>" : parents[i].Name));
		}
		foreach (Slot child in view.Children)
		{
			AddSlotButton(ui, child, new string(' ', parents.Count) + child.Name);
		}
	}

	private void AddSlotButton(UIBuilder ui, Slot slot, string label)
	{
		// The lambda captures this slot, so each button keeps its own target.
		ui.Button(label, (IButton b, ButtonEventData e) => ComponentView.Target = slot);
	}

	private void BuildComponents()
	{
		Slot content = _componentsContent.Target;
		Slot view = ComponentView.Target;
		if (content == null)
		{
			return;
		}
		UIBuilder ui = StartContent(content);
		if (view == null)
		{
			return;
		}
		ui.Text("<b>" + view.Name + "</b>", bestFit: true, Alignment.MiddleLeft);
		foreach (Component component in view.Components)
		{
			ui.Text(component.GetType().GetNiceName(), bestFit: true, Alignment.MiddleLeft);
			WorkerInspector.BuildInspectorUI(component, ui);
		}
	}
}
