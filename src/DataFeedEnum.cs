/*
 * A value field whose value type must be an enum.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class DataFeedEnum<E> : DataFeedValueField<E> where E : Enum
{
}
