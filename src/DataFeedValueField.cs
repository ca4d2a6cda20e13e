/*
 * A plain editable value field of type T.
 */
namespace FenrefenEngine;

public class DataFeedValueField<T> : DataFeedValueElement<T>
{
}
