using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A button component that sets a view's category path when pressed. It also publishes whether the
/// view's current path lies inside that category. It follows the View reference, moving its
/// PathCategoryChanged subscription whenever the target changes, and drops the subscription on
/// dispose.
/// </summary>
[Category("Radiant UI/Data Feeds/Interactions")]
public class SetDataFeedCategory : Component, IButtonPressReceiver
{
	public readonly SyncRef<IDataFeedView> View;

	public readonly SyncFieldList<string> CategoryPath;

	public readonly RawOutput<bool> IsInsideCategoryPath;

	/// <summary>
	/// The view the handler is currently attached to, so OnChanges can spot a target change and
	/// unsubscribe from the old view.
	/// </summary>
	private IDataFeedView _registeredEvents;

	private void Unregister()
	{
		if (_registeredEvents != null)
		{
			_registeredEvents.PathCategoryChanged -= OnPathCategoryChanged;
		}
	}

	private void OnPathCategoryChanged(IReadOnlyList<string> path)
	{
		// The write is deferred through RunInUpdateScope, unlike the direct writes in OnChanges.
		RunInUpdateScope(() => IsInsideCategoryPath.Value = MatchesPath(path));
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// On a new target, the old subscription is removed before the new one is added, so the
		// handler is attached to one view at a time.
		if (_registeredEvents != View.Target)
		{
			Unregister();
			_registeredEvents = View.Target;
			if (_registeredEvents != null)
			{
				_registeredEvents.PathCategoryChanged += OnPathCategoryChanged;
				IsInsideCategoryPath.Value = MatchesPath(_registeredEvents.Path);
			}
		}
		else if (_registeredEvents != null)
		{
			IsInsideCategoryPath.Value = MatchesPath(_registeredEvents.Path);
		}
	}

	/// <summary>
	/// A prefix test. CategoryPath ["A"] matches ["A"] and ["A","B"] but not ["B"] or []. An empty
	/// CategoryPath matches every path.
	/// </summary>
	private bool MatchesPath(IReadOnlyList<string> path)
	{
		if (path.Count < CategoryPath.Count)
		{
			return false;
		}
		for (int i = 0; i < CategoryPath.Count; i++)
		{
			if (path[i] != CategoryPath[i])
			{
				return false;
			}
		}
		return true;
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		Unregister();
	}

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		// Does nothing when no view is set.
		View.Target?.SetCategoryPath(CategoryPath);
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
