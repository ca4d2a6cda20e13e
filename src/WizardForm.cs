/*
 * Base for multi-page panel forms, where each page is a builder delegate. Open pushes a page onto
 * a synced path and rebuilds the content root from it. Return pops back to the previous page or to
 * the root.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class WizardForm : Component
{
	protected abstract LocaleString Title { get; }

	protected readonly SyncDelegateList<Action<UIBuilder>> path;

	protected readonly SyncRef<Slot> _contentRoot;

	protected virtual float2 CanvasSize => new float2(300f, 700f);

	protected abstract void OpenRoot(UIBuilder ui);

	/// <summary>
	/// Builds the form's panel, its title over a canvas of CanvasSize, and opens the root page in it.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = RadiantUI_Panel.SetupPanel(Slot, Title, CanvasSize, pinButton: false, closeButton: true);
		_contentRoot.Target = ui.Root;
		OpenRoot(ui);
	}

	protected void Open(Action<UIBuilder> builder)
	{
		path.Add().Target = builder;
		// Every navigation clears the content root and rebuilds it with the default style.
		_contentRoot.Target.DestroyChildren();
		UIBuilder uIBuilder = new UIBuilder(_contentRoot.Target);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		builder(uIBuilder);
	}

	protected void Return()
	{
		_contentRoot.Target.DestroyChildren();
		// Needs at least one page pushed by Open, because the root page is never stored in path.
		path.RemoveAt(path.Count - 1);
		Action<UIBuilder> action;
		if (path.Count == 0)
		{
			// For example, after Open(A) and Open(B), Return rebuilds A, and a second Return
			// empties path and rebuilds the root.
			action = OpenRoot;
		}
		else
		{
			action = path[path.Count - 1].Target;
		}
		UIBuilder uIBuilder = new UIBuilder(_contentRoot.Target);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		action(uIBuilder);
	}

	[SyncMethod(typeof(Delegate), null)]
	protected void Return(IButton button, ButtonEventData eventData)
	{
		Return();
	}
}
