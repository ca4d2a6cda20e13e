/*
 * Declares the handler that gets a feed item together with the DataFeedItemChange kind for it.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public delegate void DataFeedUpdateHandler(DataFeedItem item, DataFeedItemChange change);
