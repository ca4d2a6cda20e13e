using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Lists the world's users, each with its device, presence and ping and a button that opens an
/// inspector on the user's root. Rebuilding the inspector refreshes the list.
/// </summary>
[Category(new string[] { "Wizards" })]
public class UserInspector : Component, IDeveloperInterface, ICustomInspector
{
	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		foreach (User user in World.AllUsers)
		{
			string info = $"<b>{user.UserName}</b>{(user.IsHost ? " (host)" : "")} {user.HeadDevice}, {(user.IsPresent ? "present" : "away")}, {user.Ping} ms";
			ui.Text(info, bestFit: true, Alignment.MiddleLeft);
			ui.ButtonRef<User>("Inspector.User.OpenRoot".AsLocaleKey(), OnOpenUserRoot, user);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnOpenUserRoot(IButton button, ButtonEventData eventData, User user)
	{
		// A user who left meanwhile has no root any more.
		if (user.Root != null)
		{
			InspectorHelper.OpenInspectorForTarget(user.Root.Slot, Slot);
		}
	}
}
