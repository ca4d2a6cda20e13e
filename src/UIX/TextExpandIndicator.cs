/*
 * Sets a text field to one of three glyphs for a collapsible section. Empty shows when there are
 * no children, Opened when SectionRoot is active, and Closed otherwise. OnChanges subscribes to
 * the section's active changes and the child root's additions and removals, and those events mark
 * the component dirty again. It moves its subscriptions whenever either reference changes.
 */
using System;
using System.CodeDom.Compiler;

namespace FenrefenEngine.UIX;

[Category(new string[] { "Hidden" })]
public class TextExpandIndicator : Component
{
	public readonly FieldDrive<string> Text;

	public readonly SyncRef<Slot> SectionRoot;

	public readonly SyncRef<Slot> ChildrenRoot;

	public readonly Sync<string> Closed;

	public readonly Sync<string> Opened;

	public readonly Sync<string> Empty;

	public readonly SyncDelegate<Func<bool>> CustomEmptyCheck;

	// Last subscribed roots, kept so their handlers can be removed when the references change.
	private Slot _setupSectionRoot;

	private Slot _setupChildrenRoot;

	protected override void OnInit()
	{
		Closed.Value = "▶";
		Opened.Value = "▼";
		Empty.Value = "●";
	}

	protected override void OnChanges()
	{
		// Does nothing until the text link and both roots are set.
		if (!Text.IsLinkValid || SectionRoot.Target == null || ChildrenRoot.Target == null)
		{
			return;
		}
		if (_setupSectionRoot != SectionRoot.Target)
		{
			if (_setupSectionRoot != null)
			{
				_setupSectionRoot.ActiveChanged -= ActiveChanged;
			}
			_setupSectionRoot = SectionRoot.Target;
			_setupSectionRoot.ActiveChanged += ActiveChanged;
		}
		if (_setupChildrenRoot != ChildrenRoot.Target)
		{
			if (_setupChildrenRoot != null)
			{
				_setupChildrenRoot.ChildAdded -= ChildrenChanged;
				_setupChildrenRoot.ChildRemoved -= ChildrenChanged;
			}
			_setupChildrenRoot = ChildrenRoot.Target;
			_setupChildrenRoot.ChildAdded += ChildrenChanged;
			_setupChildrenRoot.ChildRemoved += ChildrenChanged;
		}
		// When a custom check is set, its result replaces the child-count test. Example: a check
		// that returns false shows Opened or Closed even with zero children.
		if (CustomEmptyCheck.Target?.Invoke() ?? (ChildrenRoot.Target.ChildrenCount == 0))
		{
			Text.Target.Value = Empty.Value;
		}
		else if (SectionRoot.Target.ActiveSelf)
		{
			Text.Target.Value = Opened.Value;
		}
		else
		{
			Text.Target.Value = Closed.Value;
		}
	}

	// Both handlers queue OnChanges to pick the glyph again.
	private void ChildrenChanged(Slot slot, Slot child)
	{
		MarkChangeDirty();
	}

	private void ActiveChanged(Slot slot)
	{
		MarkChangeDirty();
	}
}
