using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	/// <summary>
	/// Layout sizes in float units. For example, a bar padded on both sides totals 80 + 2 × 16 =
	/// 112.
	/// </summary>
	public static class RadiantUI_Panel
	{
		public const float BAR_SIZE = 80f;

		public const float SPACING = 8f;

		public const float PADDING = 16f;

		/// <summary>
		/// Builds a grabbable panel on the slot: a canvas of the given size under a title bar that
		/// holds the title and, when asked, a pin button (moves the panel onto the local user and
		/// back into their space) and a close button. The builder returned is in the content area.
		/// </summary>
		public static UIBuilder SetupPanel(Slot slot, LocaleString title, float2 size, bool pinButton, bool closeButton)
		{
			slot.AttachComponent<Grabbable>().Scalable.Value = true;
			UIBuilder ui = new UIBuilder(slot, size.x, size.y + BAR_SIZE, 0.0005f);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.Panel(RadiantUI_Constants.BG_COLOR);
			ui.HorizontalHeader(BAR_SIZE, out RectTransform header, out RectTransform content);
			ui.NestInto(header);
			ui.HorizontalLayout(SPACING, SPACING);
			ui.Style.FlexibleWidth = 1f;
			ui.Text(in title);
			ui.Style.FlexibleWidth = -1f;
			ui.Style.MinWidth = BAR_SIZE - SPACING * 2f;
			if (pinButton)
			{
				ui.Button(OfficialAssets.Common.Icons.Pin, colorX.Orange, delegate
				{
					slot.Parent = slot.ActiveUserRoot == null && slot.World.LocalUser?.Root != null ? slot.World.LocalUser.Root.Slot : slot.World.LocalUserSpace;
				});
			}
			if (closeButton)
			{
				ui.Button(OfficialAssets.Common.Icons.Cross, colorX.Red, delegate
				{
					slot.Destroy();
				});
			}
			ui.NestOut();
			ui.NestOut();
			ui.NestInto(content);
			return ui;
		}
	}
}
