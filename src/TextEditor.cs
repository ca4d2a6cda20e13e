using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Edits a text while a user has it in focus: what that user types goes in at the caret,
/// backspace removes, return finishes (unless FinishOnReturn is off). The events run on the
/// synced delegates and on the ITextEditorEventReceiver components of the slot.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class TextEditor : Component, IFocusable
{
	public readonly SyncRef<IText> Text;

	public readonly Sync<bool> Undo;

	public readonly Sync<string> UndoDescription;

	public readonly Sync<bool> FinishOnReturn;

	public readonly SyncDelegate<Action<TextEditor>> EditingStarted;

	public readonly SyncDelegate<Action<TextEditor>> EditingChanged;

	public readonly SyncDelegate<Action<TextEditor>> EditingFinished;

	protected readonly SyncRef<User> _editingUser;

	private string? _textBeforeEdit;

	/// <summary>
	/// True while the editing events run.
	/// </summary>
	public bool EditEventRunning { get; private set; }

	public User? EditingUser => _editingUser.Target;

	public bool IsEditing => _editingUser.Target != null;

	public string TargetString
	{
		get
		{
			return Text.Target?.Text ?? "";
		}
		set
		{
			if (Text.Target != null)
			{
				Text.Target.Text = value;
			}
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		FinishOnReturn.Value = true;
	}

	public void Focus(User user)
	{
		if (_editingUser.Target == user)
		{
			return;
		}
		_editingUser.Target = user;
		_textBeforeEdit = TargetString;
		IText text = Text.Target;
		if (text != null)
		{
			text.CaretPosition = TargetString.Length;
			text.SelectionStart = -1;
		}
		RunEvent(EditingStarted.Target, delegate(ITextEditorEventReceiver r)
		{
			r.EditingStarted(this);
		});
	}

	public void Defocus(User user)
	{
		if (_editingUser.Target != user)
		{
			return;
		}
		_editingUser.Target = null;
		IText text = Text.Target;
		if (text != null)
		{
			text.CaretPosition = -1;
			text.SelectionStart = -1;
			// The whole edit becomes one undo step from the text it started with.
			if (Undo.Value && _textBeforeEdit != null && _textBeforeEdit != text.Text)
			{
				string edited = text.Text;
				text.Text = _textBeforeEdit;
				text.UndoableSet(edited, UndoDescription.Value);
			}
		}
		_textBeforeEdit = null;
		RunEvent(EditingFinished.Target, delegate(ITextEditorEventReceiver r)
		{
			r.EditingFinished(this);
		});
	}

	public void SelectAll()
	{
		IText text = Text.Target;
		if (text != null)
		{
			text.SelectionStart = 0;
			text.CaretPosition = TargetString.Length;
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		User user = _editingUser.Target;
		if (user == null || !user.IsLocalUser)
		{
			return;
		}
		if (!this.HasLocalFocus())
		{
			Defocus(user);
			return;
		}
		string typed = InputInterface.TypeDelta;
		if (!string.IsNullOrEmpty(typed))
		{
			Type(typed);
		}
	}

	/// <summary>
	/// Applies typed characters at the caret: a selection is replaced, '\b' deletes before the
	/// caret, and a return finishes the edit when FinishOnReturn is on.
	/// </summary>
	public void Type(string typed)
	{
		IText text = Text.Target;
		if (text == null)
		{
			return;
		}
		string value = text.Text ?? "";
		int caret = MathX.Clamp(text.CaretPosition < 0 ? value.Length : text.CaretPosition, 0, value.Length);
		int selection = text.SelectionStart;
		bool changed = false;
		foreach (char c in typed)
		{
			if (selection >= 0 && selection != caret)
			{
				int start = MathX.Min(selection, caret);
				value = value.Remove(start, MathX.Abs(caret - selection));
				caret = start;
				changed = true;
				if (c == '\b')
				{
					selection = -1;
					continue;
				}
			}
			selection = -1;
			if (c == '\b')
			{
				if (caret > 0)
				{
					value = value.Remove(caret - 1, 1);
					caret--;
					changed = true;
				}
			}
			else if ((c == '\n' || c == '\r') && FinishOnReturn.Value)
			{
				ApplyTyped(text, value, caret, changed);
				this.Defocus();
				return;
			}
			else if (c != '\r')
			{
				value = value.Insert(caret, c.ToString());
				caret++;
				changed = true;
			}
		}
		ApplyTyped(text, value, caret, changed);
	}

	private void ApplyTyped(IText text, string value, int caret, bool changed)
	{
		text.SelectionStart = -1;
		text.CaretPosition = caret;
		if (!changed)
		{
			return;
		}
		text.Text = value;
		RunEvent(EditingChanged.Target, delegate(ITextEditorEventReceiver r)
		{
			r.EditingChanged(this);
		});
	}

	private void RunEvent(Action<TextEditor>? handler, Action<ITextEditorEventReceiver> receivers)
	{
		EditEventRunning = true;
		try
		{
			handler?.Invoke(this);
			Slot.ForeachComponent(receivers);
		}
		finally
		{
			EditEventRunning = false;
		}
	}

	protected override void OnDestroy()
	{
		User user = _editingUser.Target;
		if (user != null && user.IsLocalUser)
		{
			this.Defocus();
		}
		base.OnDestroy();
	}
}
