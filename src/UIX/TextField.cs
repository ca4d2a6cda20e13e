namespace FenrefenEngine.UIX;

/// <summary>
/// A field of editable text: a press on the element gives its editor the pressing user's focus.
/// </summary>
[Category(new string[] { "UIX/Interaction" })]
public class TextField : UIComponent, IButtonPressReceiver
{
	public readonly SyncRef<TextEditor> Editor;

	/// <summary>The text this field edits; setting it gives the field an editor first when it has none.</summary>
	public Text? Text
	{
		get
		{
			return Editor.Target?.Text.Target as Text;
		}
		set
		{
			if (Editor.Target == null)
			{
				Editor.Target = Slot.AttachComponent<TextEditor>();
			}
			Editor.Target.Text.Target = value;
		}
	}

	public string TargetString
	{
		get
		{
			return Editor.Target?.TargetString ?? "";
		}
		set
		{
			if (Editor.Target != null)
			{
				Editor.Target.TargetString = value;
			}
		}
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		TextEditor editor = Editor.Target;
		if (editor != null && editor.Enabled && !editor.IsEditing)
		{
			editor.Focus();
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
