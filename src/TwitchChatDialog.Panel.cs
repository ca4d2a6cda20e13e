using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class TwitchChatDialog
{
	/// <summary>
	/// Builds the panel the rest reads: a row with the channel name field and the viewer count, the
	/// highlight panel, and the scrolling message list; the font collection the highlight takes is
	/// the default font with the emote sprite sheet after it.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		_spriteSheet.Target = base.Slot.AttachComponent<DynamicSpriteFont>();
		_fontCollection.Target = base.Slot.AttachComponent<FontCollection>();
		_fontCollection.Target.FontSets.Add(base.World.GetDefaultFont());
		_fontCollection.Target.FontSets.Add(_spriteSheet.Target);
		UIBuilder ui = new UIBuilder(base.Canvas);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.VerticalLayout(SPACING, SPACING);
		ui.Style.MinHeight = ELEMENT_SIZE;
		ui.Style.PreferredHeight = ELEMENT_SIZE;
		ui.HorizontalLayout(SPACING);
		ui.Style.FlexibleWidth = 1f;
		_channelName.Target = ui.TextField();
		_channelName.Target.Editor.Target.EditingStarted.Target = ChannelEditingStarted;
		_channelName.Target.Editor.Target.EditingFinished.Target = ChannelEditingFinished;
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = ELEMENT_SIZE * 2;
		_viewerCount.Target = ui.Text("0");
		ui.NestOut();
		ui.Style.MinWidth = -1f;
		ui.Style.MinHeight = MESSAGE_SIZE * 2;
		ui.Style.PreferredHeight = MESSAGE_SIZE * 2;
		_highlightPanel.Target = ui.Panel(colorX.Purple.SetA(0.73f));
		_highlightText.Target = ui.Text("---");
		ui.NestOut();
		ui.Style.MinHeight = -1f;
		ui.Style.PreferredHeight = -1f;
		ui.Style.FlexibleHeight = 1f;
		_messagesScrollRect.Target = ui.ScrollArea();
		ui.VerticalLayout(SPACING);
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		_messagesRoot.Target = ui.Root;
	}
}
