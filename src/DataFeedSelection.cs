/*
 * A feed item for a selection, with no members of its own.
 */
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedSelection : DataFeedItem
{
}
