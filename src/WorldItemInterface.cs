namespace FenrefenEngine;

/// <summary>
/// The template side of a data feed item that stands for one open world (a DataFeedEntity of the World): the item's
/// name, description and icon are shown as for any feed item.
/// </summary>
[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
public class WorldItemInterface : FeedItemInterface
{
}
