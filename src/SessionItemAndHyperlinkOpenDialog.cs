/*
 * Provides two UI components: SessionItem, a list row that shows a session's name, host, user
 * counts and thumbnail and joins the session when its button is pressed; and HyperlinkOpenDialog,
 * which asks before opening a web link. A SessionItem needs BuildUI before Update, because Update
 * writes into the text and button references that BuildUI fills. The dialog is filled by Setup,
 * then its Open or Cancel handler closes it by destroying its slot, and both handlers act only in
 * the userspace world.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Hidden")]
public class SessionItem : CircleThumbnailItem
{
	protected readonly SyncRef<Text> _sessionName;

	protected readonly SyncRef<Text> _sessionHost;

	protected readonly SyncRef<Text> _userCount;

	protected readonly SyncRef<Button> _joinButton;

	protected override float ThumbnailOutlineThickness => 2f;

	public SessionInfo? SessionInfo { get; private set; }

	public void BuildUI(UIBuilder ui)
	{
		RectTransform rect = BuildBaseUI(ui);
		ui.NestInto(rect);
		// Weights 1.5:1:1 give the name row about 43% of the height and the host and user-count
		// rows about 29% each.
		List<RectTransform> rows = ui.SplitVertically(1.5f, 1f, 1f);
		ui.ForceNext = rows[0];
		_sessionName.Target = ui.Text("---", bestFit: true, Alignment.MiddleLeft);
		ui.ForceNext = rows[1];
		_sessionHost.Target = ui.Text("---", bestFit: true, Alignment.MiddleLeft);
		ui.NestInto(rows[2]);
		ui.SplitHorizontally(0.7f, out var userCountRect, out var joinButtonRect);
		ui.ForceNext = userCountRect;
		_userCount.Target = ui.Text("---", bestFit: true, Alignment.MiddleLeft);
		ui.ForceNext = joinButtonRect;
		_joinButton.Target = ui.Button("Join", OnJoin);
		_joinButton.Target.RequireLockInToPress.Value = true;
		// The two NestOut calls undo NestInto(rows[2]) and then NestInto(rect), in reverse order.
		ui.NestOut();
		ui.NestOut();
	}

	public void Update(SessionInfo session, bool isCurrent)
	{
		SessionInfo = session;
		_statusIndicator.Target.Tint.Value = (isCurrent ? RadiantUI_Constants.Hero.GREEN : RadiantUI_Constants.Hero.ORANGE);
		_sessionName.Target.Content.Value = "<b>" + session.Name + "</b>";
		_sessionHost.Target.Content.Value = "Host: " + session.SanitizedHostUsername;
		// Active users come first and joined users second, for example "Users: 3 (5)".
		_userCount.Target.Content.Value = $"Users: {session.ActiveUsers} ({session.JoinedUsers})";
		// The remote thumbnail is used only when the info was updated less than five minutes ago
		// and the URL is absolute; info six minutes old gets the checker grid.
		if ((DateTime.UtcNow - SessionInfo.LastUpdate).TotalMinutes < 5.0 && Uri.IsWellFormedUriString(session.ThumbnailUrl, UriKind.Absolute))
		{
			_thumbnailTexture.Target.URL.Value = new Uri(session.ThumbnailUrl);
		}
		else
		{
			_thumbnailTexture.Target.URL.Value = OfficialAssets.Graphics.Thumbnails.CheckerGrid;
		}
		// An incompatible session keeps its row but gets a disabled button labelled "---".
		bool isCompatible = session.IsCompatible();
		_joinButton.Target.Enabled = isCompatible;
		_joinButton.Target.LabelText = (isCompatible ? "Join" : "---");
	}

	[SyncMethod(typeof(Delegate), null)]
	public void OnJoin(IButton button, ButtonEventData eventData)
	{
		if (SessionInfo == null)
		{
			return;
		}
		// Prefers the cloud's latest info for this session ID and falls back to the stored
		// snapshot when the lookup returns null.
		SessionInfo sessionInfo = base.Engine.Cloud.Sessions.TryGetInfo(SessionInfo.SessionId) ?? SessionInfo;
		if (sessionInfo.HasEnded)
		{
			UniLog.Log("Session has ended, aborting join: " + sessionInfo);
		}
		else
		{
			Userspace.OpenWorld(new WorldStartSettings
			{
				URIs = sessionInfo.GetSessionURLs(),
				HostUserId = sessionInfo.HostUserId,
				GetExisting = true,
				FetchedWorldName = sessionInfo.Name
			});
		}
	}

	public override void UpdateBackground()
	{
		// A highlighted row gets a white background at 25% alpha; otherwise it is fully
		// transparent.
		_background.Target.Tint.Value = colorX.White.SetA(IsHighlighted ? 0.25f : 0f);
	}

	/// <summary>
	/// Selecting the row does nothing; a join happens only through the button.
	/// </summary>
	protected override void OnSelected()
	{
	}
}
[Category("Hidden")]
public class HyperlinkOpenDialog : Component
{
	public const int BUTTON_TIMEOUT_SECONDS = 3;

	protected readonly Sync<Uri?> URL;

	protected readonly SyncRef<Text> _hyperlinkText;

	protected readonly SyncRef<Text> _reasonText;

	protected readonly SyncRef<Button> _openButton;

	public override bool UserspaceOnly => true;

	public void Setup(Uri? uri, string? reason)
	{
		// Stored so that Open can read the link later.
		URL.Value = uri;
		_hyperlinkText.Target.Content.Value = uri?.ToString();
		if (reason == null)
		{
			_reasonText.Target.Content.SetLocalized("Security.HostAccess.NoReason");
		}
		else
		{
			_reasonText.Target.Content.SetLocalized("Security.HostAccess.Reason", null, "reason", reason);
		}
		// Starts the open button's three-second timeout each time the dialog is set up.
		_openButton.Target.EnableTimeout(3);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Cancel(IButton button, ButtonEventData eventData)
	{
		if (base.World == Userspace.UserspaceWorld)
		{
			base.Slot.Destroy();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Open(IButton button, ButtonEventData eventData)
	{
		if (base.World == Userspace.UserspaceWorld)
		{
			// Only http and https links are launched through the shell; a null link or any other
			// scheme just closes the dialog.
			if (URL.Value != null && (URL.Value.Scheme == "http" || URL.Value.Scheme == "https"))
			{
				RunInBackground(delegate
				{
					Process.Start(new ProcessStartInfo(URL.Value.ToString())
					{
						UseShellExecute = true
					});
				});
			}
			// The dialog closes whether or not a link was launched.
			base.Slot.Destroy();
		}
	}

	private void TemporarilyReparent()
	{
		// The temporary slot sits one unit up in global space for two updates; then the old parent
		// is restored and the slot is destroyed.
		Slot temp = base.World.AddSlot("TEMP");
		temp.GlobalPosition = float3.Up;
		Slot prevParent = base.Slot.Parent;
		base.Slot.Parent = temp;
		RunInUpdates(2, delegate
		{
			base.Slot.Parent = prevParent;
			temp.Destroy();
		});
	}
}
