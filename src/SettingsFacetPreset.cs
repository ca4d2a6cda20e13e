/*
 * Supplies the Settings template name and, as a fallback, builds a settings category view fed by a
 * SettingsDataFeed. The fallback tries to load item mappers from a cloud spawn object and
 * otherwise sets up default mappers.
 */
#nullable disable
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class SettingsFacetPreset : TemplateFacetPreset
{
  public override int Version => 5;

  protected override float2 DefaultSize => new float2(1024f, 512f);

  protected override string TemplateName => "Settings";

  protected override async Task BuildFallback(Facet facet, Slot root, int? oldVersion)
  {
    UIBuilder ui = new UIBuilder(root);
    RectTransform rootRect = ui.Panel();
    RootCategoryView categoryView = rootRect.Slot.AttachComponent<RootCategoryView>();
    SettingsDataFeed feed = rootRect.Slot.AttachComponent<SettingsDataFeed>();
    categoryView.SetupTemplateLayout();
    Slot template = rootRect.Slot.AddSlot("Template");
    UniLog.Log("Loading setting template");
    // Loads the SettingsItemMappers object into a child "Template" slot. A false result takes the
    // default-mapper branch.
    if (await template.LoadObjectAsync(Cloud.Platform.GetSpawnObjectUri("SettingsItemMappers")))
    {
      // Mappers are found by child name with null-conditional access, so a missing child leaves
      // null. The null is logged and still assigned.
      DataFeedItemMapper categoryMapper = template.FindChild("CategoryMapper")?.GetComponent<DataFeedItemMapper>();
      DataFeedItemMapper itemsMapper = template.FindChild("ItemsMapper")?.GetComponent<DataFeedItemMapper>();
      UniLog.Log($"Loaded template. Category: {(categoryMapper != null)}, Items: {(itemsMapper != null)}");
      categoryView.CategoryManager.TemplateMapper.Target = categoryMapper;
      categoryView.ItemsManager.TemplateMapper.Target = itemsMapper;
    }
    else
    {
      UniLog.Log("Failed to load template, setting up default mappers");
      categoryView.SetupTemplateMappers();
    }
    // The feed is assigned after the mappers on both branches.
    categoryView.Feed.Target = feed;
  }
}
