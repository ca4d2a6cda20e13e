/*
 * A callback type taking a LegacyWorldItem, marked with DataModelType.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public delegate void LegacyWorldItemAction(LegacyWorldItem item);
