using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// Mapper for convenient string representation of dictionary keys
/// </summary>
public delegate DataFeedItem DictionaryMemberToItemConvertor(object key, ISyncMember item);
