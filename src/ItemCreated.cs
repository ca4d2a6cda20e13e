/*
 * A callback type taking a DevCreateNewForm and a root Slot, marked with DataModelType.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public delegate void ItemCreated(DevCreateNewForm form, Slot root);
