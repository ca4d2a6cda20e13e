/*
 * Builds a facet that lists worlds from a worlds data feed. Build makes the scrolling vertical
 * list and points a SingleFeedView at the feed, the list and the search variable. BuildTemplate
 * makes an inactive row template and a mapper that selects it for MergedWorldDataFeedItem entries.
 * The row shows an item's thumbnail URL, name and active user count through the
 * MergedWorldDataItemInterface fields it binds.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class WorldListFacetPreset
{
	/// <summary>
	/// A scrolling list of the worlds feed (open worlds and sessions, merged by world): a row with
	/// the thumbnail, name and user count for each. The search term of the screen's search bar (the
	/// "SearchTerm" variable) narrows it.
	/// </summary>
	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		UIBuilder ui = new UIBuilder(root);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.ScrollArea();
		Slot list = ui.VerticalLayout(4f, 8f).Slot;
		// The width fit is disabled and the height fits the preferred size, so the list grows with
		// each row and the scroll area has something to scroll.
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);

		WorldsDataFeed feed = root.AttachComponent<WorldsDataFeed>();
		SingleFeedView view = root.AttachComponent<SingleFeedView>();
		view.ItemsManager.ContainerRoot.Target = list;
		view.ItemsManager.TemplateMapper.Target = BuildTemplate(root);
		// Binding the phrase to the "SearchTerm" variable lets the screen's search bar narrow the
		// list without a reference to this facet.
		view.SearchPhrase.SyncWithVariable("SearchTerm");
		view.Feed.Target = feed;
	}

	private static DataFeedItemMapper BuildTemplate(Slot root)
	{
		DataFeedItemMapper mapper = root.AttachComponent<DataFeedItemMapper>();
		Slot templates = root.AddSlot("Templates");
		// The templates slot is inactive, so the template row is never shown itself and only
		// serves the mapper.
		templates.ActiveSelf = false;
		UIBuilder ui = new UIBuilder(templates);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.Style.MinHeight = 64f;
		ui.Next("World");
		ui.Nest();
		MergedWorldDataItemInterface item = ui.Root.AttachComponent<MergedWorldDataItemInterface>();
		ui.HorizontalLayout(8f);
		ui.Style.MinWidth = 96f;
		Image thumbnail = ui.Image(colorX.White);
		StaticTexture2D texture = thumbnail.Slot.AttachComponent<StaticTexture2D>();
		SpriteProvider sprite = thumbnail.Slot.AttachComponent<SpriteProvider>();
		sprite.Texture.Target = texture;
		thumbnail.Sprite.Target = sprite;
		item.MainThumbnail.Target = texture.URL;
		ui.Style.MinWidth = -1f;
		ui.Style.FlexibleWidth = 1f;
		item.MainName.Target = ui.Text("", bestFit: true, Alignment.MiddleLeft).Content;
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 64f;
		// The interface writes the count as an int into this field, and the text below is driven
		// from it with "{0}", so the number appears as text.
		ValueField<int> users = ui.Root.AttachComponent<ValueField<int>>();
		item.TotalAggregateActiveUsers.Target = users.Value;
		ui.Text("").Content.DriveFrom(users.Value, "{0}");
		// These two NestOut calls undo the Nest after Next and the nesting of the horizontal
		// layout.
		ui.NestOut();
		ui.NestOut();
		DataFeedItemMapper.ItemMapping mapping = mapper.Mappings.Add();
		mapping.MatchingType.Value = typeof(MergedWorldDataFeedItem);
		mapping.Template.Target = item;
		return mapper;
	}
}
