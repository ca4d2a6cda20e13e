/*
 * Treats the undoable components on its slot's children as one action. State is read from the
 * first valid child. Redo walks children front to back and undo walks them back to front, so steps
 * are reverted in reverse order. Children without an IUndoable component, or with an invalid
 * action, are skipped.
 */
using Elements.Core;

namespace FenrefenEngine.Undo;

[Category(new string[] { "Undo" })]
public class BatchAction : Component, IUndoable
{
	protected readonly Sync<string> _description;

	public bool IsPerformed
	{
		get
		{
			for (int i = 0; i < Slot.ChildrenCount; i++)
			{
				IUndoable component = Slot[i].GetComponent<IUndoable>();
				if (component != null && component.IsActionValid)
				{
					// Only the first valid child decides; for example, children [invalid,
					// performed, not performed] give true.
					return component.IsPerformed;
				}
			}
			return false;
		}
	}

	public bool IsActionValid
	{
		get
		{
			for (int i = 0; i < Slot.ChildrenCount; i++)
			{
				IUndoable component = Slot[i].GetComponent<IUndoable>();
				if (component != null && component.IsActionValid)
				{
					return true;
				}
			}
			return false;
		}
	}

	public string Description
	{
		get
		{
			return _description.Value ?? "(batch action)";
		}
		set
		{
			_description.Value = value;
		}
	}

	public void Redo()
	{
		for (int i = 0; i < Slot.ChildrenCount; i++)
		{
			IUndoable component = Slot[i].GetComponent<IUndoable>();
			// Skipping children that are already performed lets a partly redone batch be redone
			// without repeating steps.
			if (component != null && component.IsActionValid && !component.IsPerformed)
			{
				component.Redo();
			}
		}
	}

	public void Undo()
	{
		for (int childIndex = Slot.ChildrenCount - 1; childIndex >= 0; childIndex--)
		{
			IUndoable component = Slot[childIndex].GetComponent<IUndoable>();
			if (component != null && component.IsActionValid && component.IsPerformed)
			{
				component.Undo();
			}
		}
	}
}
