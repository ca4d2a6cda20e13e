/*
 * Lists one row per user in the focused world, each an InteractiveCameraUserItem bound to the
 * shared camera control. Rows are added for users who join and destroyed for users who leave, and
 * switching worlds clears every row first.
 */
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Hidden")]
public class InteractiveCameraUserControl : LegacyCanvasPanel
{
	public const float PHYSICAL_HEIGHT = 0.2f;

	public readonly SyncRef<InteractiveCameraControl> Control;

	private World _lastWorld;

	protected readonly SyncRef<Slot> _uiRoot;

	/// <summary>
	/// Maps each listed user to its row slot, kept in step with _uiRoot's children.
	/// </summary>
	private Dictionary<User, Slot> _userUi = new Dictionary<User, Slot>();

	public override bool UserspaceOnly => true;

	protected override void OnAwake()
	{
		base.OnAwake();
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(base.Canvas);
		ui.VerticalLayout(4f);
		_uiRoot.Target = ui.Root;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		World focusedWorld = base.Engine.WorldManager.FocusedWorld;
		// On a world switch all rows are destroyed and rebuilt for the new world's users.
		if (focusedWorld != _lastWorld)
		{
			_uiRoot.Target.DestroyChildren();
			_userUi.Clear();
		}
		if (focusedWorld == null)
		{
			_lastWorld = null;
			return;
		}
		// Every listed user starts as departed; each one still in the world is removed, so those
		// left have gone.
		HashSet<User> departedUsers = Pool.BorrowHashSet<User>();
		foreach (KeyValuePair<User, Slot> item in _userUi)
		{
			departedUsers.Add(item.Key);
		}
		foreach (User allUser in focusedWorld.AllUsers)
		{
			if (!_userUi.TryGetValue(allUser, out var value))
			{
				UIBuilder uIBuilder = new UIBuilder(_uiRoot.Target);
				uIBuilder.Style.PreferredHeight = 32f;
				// Each row is fixed at 32 high.
				uIBuilder.Style.MinHeight = uIBuilder.Style.PreferredHeight;
				uIBuilder.Panel();
				InteractiveCameraUserItem interactiveCameraUserItem = uIBuilder.Root.AttachComponent<InteractiveCameraUserItem>();
				interactiveCameraUserItem.TargetUser = allUser;
				interactiveCameraUserItem.Control.Target = Control.Target;
				_userUi.Add(allUser, uIBuilder.Root);
			}
			else
			{
				departedUsers.Remove(allUser);
			}
		}
		foreach (User departedUser in departedUsers)
		{
			_userUi[departedUser].Destroy();
			_userUi.Remove(departedUser);
		}
		Pool.Return(ref departedUsers);
		_lastWorld = focusedWorld;
	}
}
