/*
 * A feed item for a group, with no members of its own.
 */
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedGroup : DataFeedItem
{
}
