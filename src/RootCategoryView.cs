/*
 * Shows a data feed as two columns: root categories in a narrow first column and the current
 * path's items in a wider second one. Feed items are routed by IsRootItem to CategoryManager or
 * ItemsManager. A separate listener on the feed's root, with a null path, keeps the category
 * column updated while the path points elsewhere. When a generation with an empty path finishes,
 * the root category with the lowest sorting order is added to Path. SetupTemplate builds the
 * header, breadcrumb and columns, then the category and item template mappers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Data Feeds/Views" })]
public class RootCategoryView : DataFeedViewBase, ICustomInspector, IWorker, IWorldElement
{
	public readonly DataFeedItemMappingManager CategoryManager;

	public readonly DataFeedItemMappingManager ItemsManager;

	// Data returned by RegisterViewData on the current feed. It is passed to the root listener and
	// reused as feedData for root generations.
	private object _rootFeedData;

	private IDataFeedComponent _registeredFeed;

	// Search phrase the root listener was registered with. Unregistering needs this same phrase.
	private string _registeredSearchPhrase;

	// Root category with the lowest SortingOrder seen during the current generation. It is cleared
	// when the generation finishes.
	private DataFeedCategory _firstCategory;

	public override bool ShouldUpdate
	{
		get
		{
			// Updates run only when both managers are valid.
			if (CategoryManager.IsValid)
			{
				return ItemsManager.IsValid;
			}
			return false;
		}
	}

	// True only for DataFeedCategory items flagged as root. A plain item with IsRootItem set still
	// goes to ItemsManager.
	public static bool IsRootItem(DataFeedItem item)
	{
		if (item is DataFeedCategory)
		{
			return item.IsRootItem;
		}
		return false;
	}

	// Callback of the root-level subscription. Work is moved onto RunSynchronously and then passed
	// to the same handlers that generation events use. PathItemsInvalidated clears Path and forces
	// a regeneration back at the root.
	private void OnRootCategoryUpdated(DataFeedItem item, DataFeedItemChange change)
	{
		RunSynchronously(delegate
		{
			switch (change)
			{
			case DataFeedItemChange.Added:
				FeedItemAdded(item);
				break;
			case DataFeedItemChange.Removed:
				FeedItemRemoved(item);
				break;
			case DataFeedItemChange.Updated:
				FeedItemUpdated(item);
				break;
			case DataFeedItemChange.PathSortingInvalidated:
				CategoryManager.SortItems();
				break;
			case DataFeedItemChange.PathItemsInvalidated:
				Path.Clear();
				ForceRegenerate();
				break;
			}
		});
	}

	protected override void OnFeedChanged(IDataFeedComponent previous, IDataFeedComponent next, string search)
	{
		// The old listener and view data are released before new view data is registered, so the
		// new listener receives the new data.
		previous?.UnregisterListener(null, null, _registeredSearchPhrase, OnRootCategoryUpdated);
		previous?.UnregisterViewData(_rootFeedData);
		_rootFeedData = next?.RegisterViewData();
		_registeredSearchPhrase = search;
		_registeredFeed = next;
		next?.ListenToUpdates(null, null, search, OnRootCategoryUpdated, _rootFeedData);
	}

	protected override void OnSearchPhraseChanged(string previous, string next)
	{
		// The listener is re-registered only when the phrase really differs, and the old phrase is
		// unregistered first.
		if (!(next == _registeredSearchPhrase))
		{
			_registeredFeed?.UnregisterListener(null, null, _registeredSearchPhrase, OnRootCategoryUpdated);
			_registeredFeed?.ListenToUpdates(null, null, next, OnRootCategoryUpdated, _rootFeedData);
			_registeredSearchPhrase = next;
		}
	}

	protected override void OnFeedGenerationStarted(IDataFeedComponent feed, IReadOnlyList<string> path, IReadOnlyList<string> groupingKeys, string search, bool feedWasReset, ref object feedData, ref bool registerEvents)
	{
		// Categories are regenerated on a reset, at the root, or during a search. For example,
		// moving from the root into a category with no search keeps the category list and
		// regenerates only the items.
		bool generateNewCategories = feedWasReset || path.Count == 0 || !string.IsNullOrWhiteSpace(search);
		if (path.Count == 0)
		{
			// At the root, the generation reuses the root view data and skips its own event
			// registration, because the root listener already receives those updates.
			feedData = _rootFeedData;
			registerEvents = false;
		}
		if (generateNewCategories)
		{
			CategoryManager.BeginNewGeneration();
		}
		ItemsManager.BeginNewGeneration();
	}

	protected override void FeedItemAdded(DataFeedItem item)
	{
		DataFeedCategory dataFeedCategory = item as DataFeedCategory;
		if (IsRootItem(item))
		{
			// Keeps the category with the smallest SortingOrder; because the comparison is strict,
			// a tie keeps the one added first.
			if (dataFeedCategory != null && (_firstCategory == null || _firstCategory.SortingOrder > dataFeedCategory.SortingOrder))
			{
				_firstCategory = item as DataFeedCategory;
			}
			CategoryManager.AddItem(item);
		}
		else
		{
			ItemsManager.AddItem(item);
		}
	}

	protected override void FeedItemRemoved(DataFeedItem item)
	{
		if (IsRootItem(item))
		{
			CategoryManager.RemoveItem(item);
		}
		else
		{
			ItemsManager.RemoveItem(item);
		}
	}

	protected override void FeedItemUpdated(DataFeedItem item)
	{
		if (IsRootItem(item))
		{
			CategoryManager.UpdateItem(item);
		}
		else
		{
			ItemsManager.UpdateItem(item);
		}
	}

	protected override void OnFeedGenerationFinished()
	{
		// With an empty path, the first category is selected instead of sorting; otherwise both
		// columns are sorted. _firstCategory is reset in either case.
		if (Path.Count == 0 && _firstCategory != null)
		{
			Path.Add(_firstCategory.ItemKey);
		}
		else
		{
			SortItems();
		}
		_firstCategory = null;
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Setup Template", OnSetupTemplate);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetupTemplate(IButton button, ButtonEventData eventData)
	{
		SetupTemplate();
	}

	public void SetupTemplateMappers()
	{
		// Category template: a horizontal row with an icon and a button label. Through
		// FeedCategoryInterface, each category's name and icon URL go into them, and the view and
		// category path go into a SetDataFeedCategory next to the button.
		RadiantUI_Constants.SetupBaseStyle(new UIBuilder(Slot));
		DataFeedItemMapper dataFeedItemMapper = Slot.AttachComponent<DataFeedItemMapper>();
		CategoryManager.TemplateMapper.Target = dataFeedItemMapper;
		Slot slot = Slot.AddSlot("CategoryTemplate");
		slot.AttachComponent<HorizontalLayout>().With(delegate(HorizontalLayout layout)
		{
			layout.ForceExpandWidth.Value = false;
			layout.Spacing.Value = 8f;
			layout.HorizontalAlign.Value = LayoutHorizontalAlignment.Left;
		});
		Slot iconSlot = slot.AddSlot("Icon");
		Image image = iconSlot.AttachComponent<Image>();
		SpriteProvider spriteProvider = iconSlot.AttachComponent<SpriteProvider>();
		StaticTexture2D staticTexture2D = iconSlot.AttachComponent<StaticTexture2D>();
		iconSlot.AttachComponent<LayoutElement>().MinWidth.Value = 32f;
		image.Sprite.Target = spriteProvider;
		spriteProvider.Texture.Target = staticTexture2D;
		Slot textSlot = slot.AddSlot("Text");
		Text text = textSlot.AttachComponent<Text>();
		text.Color.Value = RadiantUI_Constants.LABEL_COLOR;
		text.Size.Value = 32f;
		text.HorizontalAlign.Value = TextHorizontalAlignment.Left;
		FeedCategoryInterface feedCategoryInterface = slot.AttachComponent<FeedCategoryInterface>();
		text.Slot.AttachComponent<Button>().SetupBackgroundColor(text.Color);
		SetDataFeedCategory setDataFeedCategory = text.Slot.AttachComponent<SetDataFeedCategory>();
		feedCategoryInterface.ItemName.Target = text.Content;
		feedCategoryInterface.View.Target = setDataFeedCategory.View;
		feedCategoryInterface.ItemIcon.Target = staticTexture2D.URL;
		// HasIcon drives the icon slot's active state, so rows with no icon hide it.
		feedCategoryInterface.HasIcon.Target = iconSlot.ActiveSelf_Field;
		feedCategoryInterface.Path.Target = setDataFeedCategory.CategoryPath;
		// Deactivated so that the template row itself is not shown.
		slot.ActiveSelf = false;
		DataFeedItemMapper.ItemMapping itemMapping = dataFeedItemMapper.Mappings.Add();
		itemMapping.MatchingType.Value = typeof(DataFeedCategory);
		itemMapping.Template.Target = feedCategoryInterface;
		// Non-category items use a second mapper that is set up with its own template.
		DataFeedItemMapper itemsMapper = Slot.AttachComponent<DataFeedItemMapper>();
		itemsMapper.SetupTemplate();
		ItemsManager.TemplateMapper.Target = itemsMapper;
	}

	public void SetupTemplateLayout()
	{
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupBaseStyle(ui);
		// A 64-unit header holds the breadcrumb, which is bound to Path and names segments with
		// PathSegmentName; the content area splits 1:4 into the category and item columns.
		ui.HorizontalHeader(64f, out var header, out var content);
		ui.NestInto(header);
		BreadcrumbManager breadcrumbManager = ui.Panel().Slot.AttachComponent<BreadcrumbManager>();
		BreadcrumbInterface breadcrumbInterface = breadcrumbManager.SetupTemplate();
		breadcrumbManager.Path.Target = Path;
		breadcrumbInterface.NameConverter.Target = new PathSegmentConverter(PathSegmentName);
		ui.NestInto(content);
		List<RectTransform> columns = ui.SplitHorizontally(1f, 4f);
		ui.NestInto(columns[0]);
		ui.ScrollArea();
		// Category rows are placed in a vertical layout inside the first column's scroll area,
		// sized to its preferred height.
		CategoryManager.ContainerRoot.Target = ui.VerticalLayout(4f, 0f, null, null, false).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		ui.NestOut();
		ui.NestOut();
		ui.NestOut();
		ui.NestInto(columns[1]);
		ui.ScrollArea();
		// Item rows get the same scrolling vertical layout in the second column.
		ItemsManager.ContainerRoot.Target = ui.VerticalLayout(4f, 0f, null, null, false).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		ui.NestOut();
		ui.NestOut();
	}

	public void SetupTemplate()
	{
		// Called from the inspector's Setup Template button; builds the layout first and then the
		// mappers.
		SetupTemplateLayout();
		SetupTemplateMappers();
	}

	protected override void SortItems()
	{
		CategoryManager.SortItems();
		ItemsManager.SortItems();
	}

	protected override void OnDispose()
	{
		// The root listener is unregistered with the phrase it was registered with before the
		// references are cleared.
		_registeredFeed?.UnregisterListener(null, null, _registeredSearchPhrase, OnRootCategoryUpdated);
		_registeredFeed = null;
		_rootFeedData = null;
		_firstCategory = null;
		base.OnDispose();
	}
}
