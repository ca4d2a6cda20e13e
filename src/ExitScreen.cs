/*
 * Runs the dash's exit screen, which is built through Setup and, when the engine is not in a
 * universe, fills two text fields in the background. One text shows a localized thank-you, and
 * sometimes a random community exit message after a delay. The other text shows a shoutout list
 * drawn from four credit tiers. The exit buttons act only inside the userspace world. Loading data
 * saved below version 8 clears the canvas and runs Setup again, so the stored layout is rebuilt
 * instead of patched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Screens" })]
public partial class ExitScreen : RadiantDashScreen
{
	protected readonly Sync<string> _sponsorName;

	protected readonly SyncRef<StaticTexture2D> _sponsorIcon;

	protected readonly SyncRef<Text> _shoutouts;

	protected readonly SyncRef<Text> _exitMessage;

	public override int Version => 8;

	public override bool AlwaysSwitchable => true;

	protected override void OnAttach()
	{
		base.OnAttach();
		// The order offset is set to int.MaxValue, so this slot sorts after any sibling with a
		// smaller offset.
		base.Slot.OrderOffset = 2147483647L;
		Setup();
	}

	protected override void OnStart()
	{
		base.OnStart();
		// Each task starts only if its target text is assigned, so a layout without one of the
		// texts skips that work.
		if (!base.Engine.InUniverse && _exitMessage.Target != null)
		{
			StartTask(PopulateExitMessages);
		}
		if (!base.Engine.InUniverse && _shoutouts.Target != null)
		{
			StartTask(PopulateShoutouts);
		}
	}

	private async Task PopulateExitMessages()
	{
		_exitMessage.Target.Enabled = true;
		_exitMessage.Target.Content.Value = LocaleHelper.GetLocalized(this, "Dash.Exit.ThankYou");
		// About four runs in five stop here, leaving only the thank-you text; the rest go on to
		// fetch a community message.
		if (!RandomX.Chance(0.2f))
		{
			return;
		}
		await DelaySeconds(30f);
		ExitMessage exitMessage = await base.Cloud.GetRandomExitMessage();
		if (exitMessage != null)
		{
			// A user lookup that returns no entity falls back to an italic "unknown" as the
			// submitter name.
			string text = LocaleHelper.GetLocalized(this, "Dash.Exit.SubmittedBy", arguments: new Dictionary<string, object> {
				{
					"name",
					(object)((await base.Cloud.Users.GetUser(exitMessage.AddedByUserId)).Entity?.Username ?? "<i>unknown</i>")
				}
			});
			// "$LocalUser" inside the message becomes the local user's name, and the attribution
			// goes on a second line at half size and reduced alpha.
			_exitMessage.Target.Content.Value = exitMessage.Message.Replace("$LocalUser", base.Engine.LocalUserName) + "\n<line-height=125%><size=50%><alpha=#88>" + text + "</alpha></size></line-height>";
		}
	}

	private async Task PopulateShoutouts()
	{
		// All four requests start before any await, so they run together and the total wait is
		// roughly the slowest one.
		Task<List<CreditUser>> sponsorsTask = base.Cloud.Stats.GetUserCreditsCached(CreditType.Sponsor);
		Task<List<CreditUser>> spokenTask = base.Cloud.Stats.GetUserCreditsCached(CreditType.Spoken);
		Task<List<CreditUser>> prominentTask = base.Cloud.Stats.GetUserCreditsCached(CreditType.Prominent);
		Task<List<CreditUser>> basicTask = base.Cloud.Stats.GetUserCreditsCached(CreditType.Basic);
		List<CreditUser> sponsors = await sponsorsTask;
		List<CreditUser> spoken = await spokenTask;
		List<CreditUser> prominent = await prominentTask;
		List<CreditUser> basic = await basicTask;
		// When no user is signed in, the shoutouts appear only after a further 10 seconds, even
		// though the lists are already loaded.
		if (!base.Cloud.Session.IsUserSignedIn)
		{
			await Task.Delay(TimeSpan.FromSeconds(10.0));
		}
		if (sponsors != null)
		{
			CreditUser randomSponsor = sponsors.GetRandom();
			if (base.Cloud.CurrentUserID != null && randomSponsor.UserId == base.Cloud.CurrentUserID)
			{
				_sponsorName.Value = _sponsorName.Value = "<color=hero.yellow>" + LocaleHelper.GetLocalized(this, "Dash.Exit.Sponsor.You", "<b>{0}</b>") + "</color>";
			}
			else
			{
				_sponsorName.Value = "<color=hero.yellow>" + StringParsingHelper.SanitizeFormatTags(randomSponsor.Username) + "</color>";
			}
			// If IconURL is not a valid absolute URI, TryCreate leaves result null, so the sponsor
			// icon's URL is cleared.
			Uri.TryCreate(randomSponsor.IconURL, UriKind.Absolute, out var result);
			_sponsorIcon.Target.URL.Value = result;
		}
		// A missing list in any of these three tiers skips the whole shoutout text, while the
		// sponsor line above can still be set.
		if (spoken == null || prominent == null || basic == null)
		{
			return;
		}
		int hadCredits = 0;
		List<CreditUser> spokenSet = spoken.TakeRandomSet(24);
		int hadSpokenCredits = hadCredits | ((spoken.Count > 0) ? 1 : 0);
		// Slots the spoken tier can't fill pass down to the next tier. If spokenSet holds 10,
		// prominentCount is 16 + 14 = 30; if prominent then yields 25, basicCount is 8 + 5 = 13.
		// As long as each set holds no more than it asks for, the total stays at 48 or fewer.
		int prominentCount = 16 + (24 - spokenSet.Count);
		List<CreditUser> prominentSet = prominent.TakeRandomSet(prominentCount);
		int hadProminentCredits = hadSpokenCredits | ((prominent.Count > 0) ? 1 : 0);
		int basicCount = 8 + (prominentCount - prominentSet.Count);
		List<CreditUser> basicSet = basic.TakeRandomSet(basicCount);
		// The flag is 1 when any full list, not just the chosen sets, had at least one entry; that
		// alone adds the "and more" suffix.
		int hadAnyCredits = hadProminentCredits | ((basic.Count > 0) ? 1 : 0);
		spoken = spokenSet;
		prominent = prominentSet;
		basic = basicSet;
		// Each tier gets its own colour: cyan for spoken, orange for prominent, purple for basic.
		string text = "<size=85%><color=hero.cyan>" + string.Join(", ", spoken.Select(FormatShoutout)) + "</color>";
		if (prominent.Count > 0)
		{
			text = text + ", <size=85%><color=hero.orange>" + string.Join(", ", prominent.Select(FormatShoutout)) + "</color>";
		}
		if (basic.Count > 0)
		{
			text = text + ", <size=85%><color=hero.purple>" + string.Join(", ", basic.Select(FormatShoutout)) + "</color>";
		}
		if (hadAnyCredits != 0)
		{
			text += LocaleHelper.GetLocalized(this, "Dash.Exit.Shoutouts.AndMore");
		}
		text += "</size>";
		_shoutouts.Target.Content.Value = text;
	}

	private string FormatShoutout(CreditUser s)
	{
		// The current user's own entry is replaced by a localized "you" phrase with their name in
		// yellow; every other name is sanitized of format tags.
		if (s.UserId == base.Cloud.CurrentUserID)
		{
			string localized = LocaleHelper.GetLocalized(this, "Dash.Exit.Shoutouts.You", null, "name", "<color=hero.yellow>" + s.Username + "</color>");
			return "<color=hero.purple>" + localized + "</color>";
		}
		return StringParsingHelper.SanitizeFormatTags(s.Username);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnExitAndSave(IButton button, ButtonEventData eventData)
	{
		// These handlers do nothing unless the component lives in the userspace world; the only
		// difference between them is whether ExitApp saves worlds.
		if (World != Userspace.UserspaceWorld)
		{
			return;
		}
		Userspace.ExitApp(saveWorlds: true);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnExitAndDiscard(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld)
		{
			return;
		}
		Userspace.ExitApp(saveWorlds: false);
	}

	// Builds a styled panel with a Button on it, then an inner panel padded by 8 and split into a
	// main area for the label and a 64-wide footer for the icon. The last two NestOut calls close
	// those two panels, which leaves the builder at the level where it started.
	private Button AddButton(UIBuilder ui, Uri icon, LocaleString label, ButtonEventHandler action)
	{
		Image panel = ui.Panel(in ui.Style.ButtonColor);
		panel.Sprite.Target = ui.Style.ButtonSprite;
		panel.NineSliceSizing.Value = ui.Style.NineSliceSizing;
		Button button = ui.Root.AttachComponent<Button>();
		button.SetupAction(action);
		// The first colour driver gets a dark red for the disabled state.
		button.ColorDrivers[0].DisabledColor.Value = new colorX(0.1f, 0f, 0f);
		ui.Panel().AddFixedPadding(8f);
		ui.HorizontalFooter(64f, out var main, out var footer);
		ui.NestInto(main);
		ui.Text(in label);
		ui.NestOut();
		ui.NestInto(footer);
		ui.Image(icon);
		ui.NestOut();
		ui.NestOut();
		ui.NestOut();
		return button;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.GetTypeVersion(GetType()) < Version)
		{
			control.OnLoaded(this, delegate
			{
				ScreenCanvas.Slot.DestroyChildren();
				Setup();
			});
		}
	}
}
