using Elements.Core;

namespace FenrefenEngine.Undo;

/// <summary>
/// Undo step for adding an element to a list or removing one. An element taken out of the list is
/// kept as saved data and put back at its index.
/// </summary>
[Category("Undo/Actions")]
public class AddRemoveListElement<T> : Component, IUndoable where T : class, ISyncMember, new()
{
	public readonly SyncRef<SyncList<T>> Target;
	public readonly SyncRef<T> Element;
	protected readonly Sync<int> _index;
	protected readonly Sync<bool> _added;
	[DefaultValue(true)]
	protected readonly Sync<bool> _performed;
	protected readonly Sync<string> _description;

	private DataTreeNode _savedElement;

	public bool IsActionValid => Target.Target != null && (Element.Target != null || _savedElement != null);

	public string Description
	{
		get => _description.Value ?? (_added.Value ? "Add list element" : "Remove list element");
		set => _description.Value = value;
	}

	public bool IsPerformed => _performed;

	public void ElementAdded(SyncList<T> list, T element, LocaleString description)
	{
		Set(list, element, added: true, description);
	}

	/// <summary>
	/// Call before the element is removed, while its data can still be saved.
	/// </summary>
	public void ElementRemoved(SyncList<T> list, T element, LocaleString description)
	{
		Set(list, element, added: false, description);
		Save();
	}

	private void Set(SyncList<T> list, T element, bool added, LocaleString description)
	{
		Target.Target = list;
		Element.Target = element;
		_index.Value = list.IndexOfElement(element);
		_added.Value = added;
		if (description.content != null)
		{
			_description.Value = this.GetLocalized(description);
		}
	}

	public void Undo()
	{
		if (_added.Value)
		{
			Remove();
		}
		else
		{
			Restore();
		}
		_performed.Value = false;
	}

	public void Redo()
	{
		if (_added.Value)
		{
			Restore();
		}
		else
		{
			Remove();
		}
		_performed.Value = true;
	}

	private void Save()
	{
		SaveControl control = new SaveControl(base.World, Element.Target, new ReferenceTranslator());
		control.StartSaving();
		_savedElement = Element.Target.Save(control);
		control.FinishSave();
	}

	private void Remove()
	{
		if (Element.Target == null)
		{
			return;
		}
		Save();
		Target.Target.Remove(Element.Target);
	}

	private void Restore()
	{
		SyncList<T> list = Target.Target;
		T element = list.Insert(MathX.Clamp(_index.Value, 0, list.Count));
		element.Load(_savedElement, new LoadControl(base.World, new ReferenceTranslator(), default(VersionNumber)));
		Element.Target = element;
	}
}
