/*
 * Generic delegate receiving a setting component, a subcategory name, a data feed item and a
 * change.
 */
using Elements.Data;

namespace FenrefenEngine
{
	public delegate void SettingSubcategoryUpdateHandler<T>(T setting, string subcategory, DataFeedItem item, DataFeedItemChange change) where T : SettingComponent;
}
