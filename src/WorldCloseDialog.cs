using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Asks what to do with the target world's unsaved changes before it closes: save them, save the
/// world as a new one, or discard them (each a <see cref="WorldCloseAction"/> on its button), or
/// keep the world open. The dialog closes (the container it is in) once one is done.
/// </summary>
[Category(new string[] { "UI/Dialogs" })]
public class WorldCloseDialog : Component
{
	protected readonly SyncRefList<WorldCloseAction> _actions;

	private World _targetWorld;

	/// <summary>
	/// The world the buttons act on; the focused world when none.
	/// </summary>
	public World TargetWorld
	{
		get => _targetWorld;
		set
		{
			_targetWorld = value;
			foreach (WorldCloseAction action in _actions)
			{
				action.TargetWorld = value;
			}
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		List<RectTransform> rows = ui.SplitVertically(2f, 1f, 1f, 1f, 1f);
		foreach (RectTransform row in rows)
		{
			row.AddFixedPadding(8f);
		}
		ui.ForceNext = rows[0];
		ui.Text("World.Close.UnsavedChanges".AsLocaleKey());
		AddAction(ui, rows[1], "World.Close.Save", WorldCloseAction.CloseAction.Save);
		AddAction(ui, rows[2], "World.Close.SaveAs", WorldCloseAction.CloseAction.SaveAs);
		AddAction(ui, rows[3], "World.Close.Discard", WorldCloseAction.CloseAction.Discard);
		ui.ForceNext = rows[4];
		ui.Button("General.Cancel".AsLocaleKey(), Close);
	}

	private void AddAction(UIBuilder ui, RectTransform row, string label, WorldCloseAction.CloseAction type)
	{
		ui.ForceNext = row;
		WorldCloseAction action = ui.Button(label.AsLocaleKey()).Slot.AttachComponent<WorldCloseAction>();
		action.Action.Value = type;
		action.TargetWorld = _targetWorld;
		action.OnClosed.Target = Closed;
		_actions.Add(action);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	private void Closed()
	{
		Slot.CloseModalOverlay();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Close(IButton button, ButtonEventData eventData)
	{
		Slot.CloseModalOverlay();
	}
}
