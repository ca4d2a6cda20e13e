/*
 * Drives a list of boolean fields from a single index, setting each one on or off by comparing its
 * position in the list with ActiveIndex under the chosen mode. Children added under the slot get
 * their ActiveSelf field appended, and an inspector button rebuilds the list from all current
 * children.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class BooleanSwitcher : AutoAddChildrenBase, ICustomInspector, IWorker, IWorldElement
{
	public enum Mode
	{
		AtIndexOnly,
		AllButIndex,
		IndexAndBefore,
		IndexAndAfter
	}

	public readonly SyncList<FieldDrive<bool>> Targets;

	public readonly Sync<int> ActiveIndex;

	public readonly Sync<Mode> ActivationMode;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Setup For Children Objects", SetupForChildrenObjects);
	}

	protected override void OnChanges()
	{
		// i is the position in Targets, not in the child order. With ActiveIndex 2 and
		// IndexAndBefore, entries 0, 1 and 2 become true and later ones false. Unlinked drives are
		// skipped but still count toward i.
		for (int i = 0; i < Targets.Count; i++)
		{
			FieldDrive<bool> element = Targets.GetElement(i);
			if (element.IsLinkValid)
			{
				bool isActive;
				switch (ActivationMode.Value)
				{
				case Mode.AtIndexOnly:
					isActive = i == ActiveIndex.Value;
					break;
				case Mode.AllButIndex:
					isActive = i != ActiveIndex.Value;
					break;
				case Mode.IndexAndBefore:
					isActive = i <= ActiveIndex.Value;
					break;
				case Mode.IndexAndAfter:
					isActive = i >= ActiveIndex.Value;
					break;
				default:
					isActive = false;
					break;
				}
				element.Target.Value = isActive;
			}
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetupForChildrenObjects(IButton button, ButtonEventData eventData)
	{
		// Rebuilds from scratch and, unlike AddChild, does not skip active flags that are already
		// driven.
		Targets.Clear();
		foreach (Slot child in base.Slot.Children)
		{
			Targets.Add().Target = child.ActiveSelf_Field;
		}
	}

	public override void AddChild(Slot child)
	{
		// Leaves a child alone if its active flag is already driven.
		if (!child.ActiveSelf_Field.IsDriven)
		{
			Targets.Add().Target = child.ActiveSelf_Field;
		}
	}

	public override void RemoveChild(Slot child)
	{
		Targets.RemoveAll((FieldDrive<bool> d) => d.Target == child.ActiveSelf_Field);
	}
}
