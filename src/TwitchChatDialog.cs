/*
 * Shows events from a Twitch interface as a scrolling list of tinted text panels, with a separate
 * highlight panel for subscriptions and gifts. OnChanges attaches the event handlers only to a
 * referenced interface whose Simulate flag is set, and it refreshes the channel field, viewer
 * count and live color. Each handler formats rich text and passes it to AddMessage, which trims
 * old panels, sizes the new one from its text length and resets the scroll position. Unregister
 * detaches the handlers when the interface changes and when the component is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TwitchLib.Client.Enums;
using TwitchLib.Client.Models;
using TwitchLib.Client.Events;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[ExceptionHandling(ExceptionAction.DeactivateSlot)]
public partial class TwitchChatDialog : LegacyCanvasPanel
{
	/// <summary>
	/// Same value as the per-line height that AddMessage multiplies by its line estimate.
	/// </summary>
	public const int MESSAGE_SIZE = 24;

	/// <summary>
	/// Set to 100 on awake; negative values act as zero. Panels are trimmed before each add, so one
	/// more than this can exist afterwards.
	/// </summary>
	public readonly Sync<int> MaxMessages;

	public readonly RelayRef<TwitchInterface> Interface;

	protected readonly SyncRef<TextField> _channelName;

	protected readonly SyncRef<Text> _viewerCount;

	protected readonly SyncRef<Slot> _messagesRoot;

	protected readonly SyncRef<ScrollRect> _messagesScrollRect;

	protected readonly SyncRef<Image> _highlightPanel;

	protected readonly SyncRef<Text> _highlightText;

	protected readonly SyncRef<DynamicSpriteFont> _spriteSheet;

	protected readonly SyncRef<FontCollection> _fontCollection;

	private HashSet<string> _generatedSprites = new HashSet<string>();

	/// <summary>
	/// Interface whose events are currently attached; null when there is no target or the target
	/// does not simulate.
	/// </summary>
	private TwitchInterface _registeredInterface;

	/// <summary>
	/// Reused across AddMessage calls while the messages root stays the same slot; the stored root
	/// detects when it changes.
	/// </summary>
	private UIBuilder _cachedUiBuilder;

	private Slot _cachedUiBuilderRoot;

	public static int ELEMENT_SIZE => 32;

	public static int SPACING => 4;

	/// <summary>
	/// These colors sit halfway between a hue and white, which gives pastel panel tints.
	/// </summary>
	public static colorX SUBSCRIBE_COLOR => MathX.Lerp(in colorX.Cyan, in colorX.White, 0.5f);

	public static colorX FOLLOW_COLOR => MathX.Lerp(in colorX.Magenta, in colorX.White, 0.5f);

	public static colorX BITS_COLOR => MathX.Lerp(in colorX.Purple, in colorX.White, 0.5f);

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxMessages.Value = 100;
	}

	/// <summary>
	/// Loads the real channel into the editor, so editing does not start from the placeholder text
	/// that OnChanges shows.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void ChannelEditingStarted(TextEditor editor)
	{
		if (Interface.Target != null)
		{
			editor.TargetString = Interface.Target.Channel.Value;
		}
	}

	/// <summary>
	/// Stores the edited channel as an undoable change carrying a readable description.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void ChannelEditingFinished(TextEditor editor)
	{
		if (Interface.Target != null)
		{
			Interface.Target.Channel.UndoableSet(editor.TargetString, false).Description = "Change channel name to " + editor.TargetString;
		}
	}

	/// <summary>
	/// Must remove exactly the handlers that OnChanges adds, or stale handlers keep firing on the
	/// old interface.
	/// </summary>
	private void Unregister()
	{
		if (_registeredInterface != null)
		{
			_registeredInterface.OnConnecting -= OnConnecting;
			_registeredInterface.OnConnected -= OnConnected;
			_registeredInterface.OnConnectionError -= OnConnectionError;
			_registeredInterface.OnDisconnected -= OnDisconnected;
			_registeredInterface.OnStreamUp -= OnStreamUp;
			_registeredInterface.OnStreamDown -= OnStreamDown;
			_registeredInterface.OnMessageReceived -= OnMessageReceived;
			_registeredInterface.OnMessageCleared -= OnMessageCleared;
			_registeredInterface.OnChatCleared -= OnChatCleared;
			_registeredInterface.OnRewardRedeemed -= OnRewardRedeemed;
			_registeredInterface.OnRaidNotification -= OnRaidNotification;
			_registeredInterface.OnChannelStateChanged -= OnChannelStateChanged;
			_registeredInterface.OnUserBanned -= OnUserBanned;
			_registeredInterface.OnGiftedSubscription -= OnGiftedSubscription;
			_registeredInterface.OnFollow -= OnFollow;
			_registeredInterface.OnNewSubscriber -= OnNewSubscriber;
			_registeredInterface.OnReSubscriber -= OnReSubscriber;
		}
		_registeredInterface = null;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		TwitchInterface value = Interface.Target;
		bool shouldClear = true;
		// An interface that does not simulate is treated as absent for events, but unlike a
		// missing target it leaves the existing messages in place.
		if (value != null && !value.Simulate)
		{
			shouldClear = false;
			value = null;
		}
		// Handlers are swapped only when the effective interface changes, so repeated OnChanges
		// calls do not stack duplicate handlers.
		if (_registeredInterface != value)
		{
			if (shouldClear)
			{
				Clear();
			}
			Unregister();
			_registeredInterface = value;
			if (_registeredInterface != null)
			{
				_registeredInterface.OnConnecting += OnConnecting;
				_registeredInterface.OnConnected += OnConnected;
				_registeredInterface.OnConnectionError += OnConnectionError;
				_registeredInterface.OnDisconnected += OnDisconnected;
				_registeredInterface.OnStreamUp += OnStreamUp;
				_registeredInterface.OnStreamDown += OnStreamDown;
				_registeredInterface.OnMessageReceived += OnMessageReceived;
				_registeredInterface.OnMessageCleared += OnMessageCleared;
				_registeredInterface.OnChatCleared += OnChatCleared;
				_registeredInterface.OnRewardRedeemed += OnRewardRedeemed;
				_registeredInterface.OnRaidNotification += OnRaidNotification;
				_registeredInterface.OnChannelStateChanged += OnChannelStateChanged;
				_registeredInterface.OnUserBanned += OnUserBanned;
				_registeredInterface.OnGiftedSubscription += OnGiftedSubscription;
				_registeredInterface.OnFollow += OnFollow;
				_registeredInterface.OnNewSubscriber += OnNewSubscriber;
				_registeredInterface.OnReSubscriber += OnReSubscriber;
			}
		}
		// Uses the unfiltered target, so the channel field still reflects an interface that does
		// not simulate.
		if (Interface.Target == null)
		{
			_channelName.Target.TargetString = "<i>No Twitch interface...</i>";
			_channelName.Target.Editor.Target.Enabled = false;
		}
		else
		{
			_channelName.Target.Editor.Target.Enabled = true;
			// Skips the refresh while the user is typing, which would otherwise overwrite their
			// input.
			if (!_channelName.Target.Editor.Target.IsEditing)
			{
				string channel = Interface.Target?.Channel.Value;
				if (string.IsNullOrWhiteSpace(channel))
				{
					_channelName.Target.TargetString = "<i>Type channel name here...</i>";
				}
				else
				{
					_channelName.Target.TargetString = channel;
				}
			}
		}
		// Shows 0 when there is no interface; the count turns red while the stream is live.
		int viewerCount = Interface.Target?.ViewerCount.Value ?? 0;
		_viewerCount.Target.Content.Value = viewerCount.ToString();
		_viewerCount.Target.Color.Value = ((!(Interface.Target?.StreamLive.Value ?? false)) ? new colorX(0.25f, 1f, Renderite.Shared.ColorProfile.sRGB) : new colorX(0.8f, 0f, 0f, 1f, Renderite.Shared.ColorProfile.sRGB));
	}

	private void OnMessageCleared(OnMessageClearedArgs obj)
	{
		// Finds the panel by slot name, which AddMessage sets from the message id; only the text
		// is replaced, and the panel keeps its place.
		Slot messageSlot = _messagesRoot.Target?.FindChild(obj.TargetMessageId);
		if (messageSlot == null)
		{
			return;
		}
		Text text = messageSlot.GetComponentInChildren<Text>();
		if (text != null)
		{
			text.Content.Value = "<i><alpha=#aa>Message removed</alpha></i>";
		}
	}

	private void OnRewardRedeemed(TwitchLib.PubSub.Events.OnRewardRedeemedArgs obj)
	{
		string message = obj.DisplayName + " redeemed " + obj.RewardTitle;
		AddMessage("SYSTEM", message, colorX.Yellow, Alignment.MiddleCenter);
	}

	private void OnStreamDown()
	{
		AddMessage("SYSTEM", "Stream went down!", colorX.Red, Alignment.MiddleCenter);
	}

	private void OnStreamUp()
	{
		AddMessage("SYSTEM", "Stream went live!", colorX.Purple, Alignment.MiddleCenter);
	}

	/// <summary>
	/// Empties the list and resets the highlight to a placeholder with the default purple tint.
	/// </summary>
	private void Clear()
	{
		_messagesRoot.Target?.DestroyChildren();
		if (_highlightText.Target != null)
		{
			_highlightText.Target.Content.Value = "---";
		}
		if (_highlightPanel.Target != null)
		{
			_highlightPanel.Target.Tint.Value = colorX.Purple.SetA(0.73f);
		}
	}

	private void OnFollow(TwitchLib.PubSub.Events.OnFollowArgs e)
	{
		AddMessage("SYSTEM", e.DisplayName + " followed the channel!", FOLLOW_COLOR, Alignment.MiddleCenter);
	}

	private void OnReSubscriber(OnReSubscriberArgs e)
	{
		ReSubscriber reSubscriber = e.ReSubscriber;
		SubscriberEvent(reSubscriber, reSubscriber.Months);
	}

	private void OnNewSubscriber(OnNewSubscriberArgs e)
	{
		SubscriberEvent(e.Subscriber, null);
	}

	/// <summary>
	/// Prime and tiers 1 to 3 add a plan phrase, and any other plan leaves it empty. The highlight
	/// gets the text before the months line is added, so only the list shows it: for example, 5
	/// months appends "They have subscribed for 5 months!", while null or 0 appends nothing.
	/// </summary>
	private void SubscriberEvent(SubscriberBase subscriber, int? months)
	{
		string color = GetColor(subscriber.ColorHex);
		string message = "";
		switch (subscriber.SubscriptionPlan)
		{
		case SubscriptionPlan.Prime:
			message = "with <b>Twitch Prime</b>";
			break;
		case SubscriptionPlan.Tier1:
		case SubscriptionPlan.Tier2:
		case SubscriptionPlan.Tier3:
			// Interpolates the enum name, such as Tier2.
			message = $"at {subscriber.SubscriptionPlan}";
			break;
		}
		string text = $"<b><color={color}>{subscriber.DisplayName}</color></b> has subscribed {message}";
		SetHighlight(text, SUBSCRIBE_COLOR);
		if (months.HasValue && months.Value > 0)
		{
			text += $"\nThey have subscribed for {months.Value} months!";
		}
		AddMessage("SYSTEM", text, SUBSCRIBE_COLOR, Alignment.MiddleCenter);
	}

	private void OnGiftedSubscription(OnGiftedSubscriptionArgs e)
	{
		GiftedSubscription giftedSubscription = e.GiftedSubscription;
		string colorHex = GetColor(giftedSubscription.Color);
		string arg;
		// An anonymous gift shows plain text with no name color; the highlight is set through
		// AddMessage.
		if (giftedSubscription.IsAnonymous)
		{
			arg = "Anonymous";
		}
		else
		{
			string displayName = giftedSubscription.DisplayName;
			arg = $"<b><color={colorHex}>{displayName}</color></b>";
		}
		string message = arg + " gifted subscription to: " + giftedSubscription.MsgParamRecipientUserName;
		AddMessage("SYSTEM", message, SUBSCRIBE_COLOR, Alignment.MiddleCenter, setHighlight: true);
	}

	private void OnUserBanned(OnUserBannedArgs e)
	{
		UserBan userBan = e.UserBan;
		AddMessage("SYSTEM", "<b>" + userBan.Username + "</b> banned. Reason: " + userBan.BanReason, colorX.Red, Alignment.MiddleLeft);
	}

	private void OnChannelStateChanged(OnChannelStateChangedArgs obj)
	{
	}

	private void OnRaidNotification(OnRaidNotificationArgs e)
	{
		RaidNotification raidNotification = e.RaidNotification;
		string text = raidNotification.Color;
		// A missing raid color falls back to black, as in GetColor, but a given color is used
		// without being darkened.
		if (string.IsNullOrWhiteSpace(text))
		{
			text = "#000";
		}
		AddMessage("SYSTEM", $"Raided by <b><color={text}>{raidNotification.DisplayName}</color></b>", colorX.Yellow, Alignment.MiddleCenter);
	}

	private void OnChatCleared(OnChatClearedArgs obj)
	{
		// Unlike Clear, this keeps the highlight panel and leaves a notice in the emptied list.
		_messagesRoot.Target.DestroyChildren();
		AddMessage("SYSTEM", "Chat cleared", colorX.Gray, Alignment.MiddleCenter);
	}

	private void OnDisconnected()
	{
		Clear();
	}

	private void OnConnectionError(string message)
	{
		AddMessage("SYSTEM", "<b>Connection Error</b>: " + message, colorX.Red, Alignment.MiddleCenter);
	}

	private void OnConnected()
	{
		AddMessage("SYSTEM", "Connected Successfully!", colorX.Green, Alignment.MiddleCenter);
	}

	private void OnConnecting()
	{
		// Clearing first makes each connection attempt start from an empty list before the notice
		// is added.
		Clear();
		AddMessage("SYSTEM", $"Connecting to {Interface.Target.Channel}...", new colorX(0.75f, 1f, Renderite.Shared.ColorProfile.sRGB), Alignment.MiddleCenter);
	}

	/// <summary>
	/// Returns null and adds nothing when the message is null. Otherwise it returns the Text of the
	/// new panel.
	/// </summary>
	private Text AddMessage(string messageId, string message, colorX background, Alignment alignment = Alignment.MiddleLeft, bool setHighlight = false, float minMultiplier = 1f)
	{
		if (message == null)
		{
			UniLog.Warning("Message is null!", true);
			return null;
		}
		// Drops the oldest panels, child 0 first, until the count is at the limit.
		while (_messagesRoot.Target.ChildrenCount > MathX.Max(0, MaxMessages.Value))
		{
			_messagesRoot.Target[0].Destroy();
		}
		UIBuilder ui;
		// A new builder is needed whenever the messages root slot has been replaced, because the
		// cached one still points at the old slot.
		if (_cachedUiBuilder != null && _cachedUiBuilderRoot == _messagesRoot.Target)
		{
			ui = _cachedUiBuilder;
		}
		else
		{
			ui = new UIBuilder(_messagesRoot.Target);
			_cachedUiBuilder = ui;
			_cachedUiBuilderRoot = _messagesRoot.Target;
		}
		StringToken stringToken = StringTokenizer.Tokenize(message, TextRenderer.RichTextTags);
		int rawLength = stringToken.GetRawLength();
		// Each sprite tag adds 1.5 to the length estimate, because a sprite is wider than a
		// character.
		int spriteCount = stringToken.OfType<StringOpeningTag>().Count((StringOpeningTag t) => t.Tag.Substring == "sprite");
		// Estimates lines as length over a tenth of canvas width. For example, at width 800, 100
		// characters plus 2 sprites gives 103/80, which rounds up to 2 lines and a height of 48.
		float heightMultiplier = MathX.Max(MathX.Ceil(((float)rawLength + (float)spriteCount * 1.5f) / (CanvasSize.x * 0.1f)), minMultiplier);
		ui.Style.PreferredHeight = 24f * heightMultiplier;
		// Setting the auto-size maximum and the minimum height to the preferred height fixes the
		// panel at the estimated height.
		ui.Style.TextAutoSizeMax = ui.Style.PreferredHeight;
		ui.Style.MinHeight = ui.Style.PreferredHeight;
		ui.Panel(background.SetA(0.73f), false);
		// The slot name is what OnMessageCleared searches for with FindChild.
		ui.Root.Name = messageId;
		LocaleString localeString = message;
		Text text = ui.Text(in localeString, true, alignment, true);
		// Moves the scroll view to normalized (0, 1) after every add.
		_messagesScrollRect.Target.NormalizedPosition.Value = new float2(0f, 1f);
		if (setHighlight)
		{
			SetHighlight(message, background);
		}
		// Leaves the panel, so the next call on the cached builder creates a sibling instead of
		// nesting inside this message.
		ui.NestOut();
		return text;
	}

	private void SetHighlight(string message, colorX background)
	{
		// Assigns the font collection and uses the same 0.73 alpha as list panels.
		_highlightText.Target.Content.Value = message;
		_highlightText.Target.Font.Target = _fontCollection.Target;
		_highlightPanel.Target.Tint.Value = background.SetA(0.73f);
	}

	protected override void OnDestroy()
	{
		Unregister();
		base.OnDestroy();
	}

	/// <summary>
	/// Caps HSV value at 0.6 to darken bright colors; white #FFFFFF becomes #999999. A blank color
	/// gives black.
	/// </summary>
	private static string GetColor(string color)
	{
		if (string.IsNullOrWhiteSpace(color))
		{
			return "#000";
		}
		colorX parsedColor = colorX.FromHexCode(color);
		ColorHSV colorHSV = new ColorHSV(in parsedColor);
		colorHSV.v = MathX.Min(colorHSV.v, 0.6f);
		return colorHSV.ToRGB().ToHexString(includeAlpha: false, "#");
	}

	private static string EscapeEmoteName(string emojiName)
	{
		// Replaces angle brackets with lt and gt, so a name cannot open or close a rich-text tag.
		return emojiName.Replace("<", "lt").Replace(">", "gt");
	}
}
