/*
 * Declares the contact callback, which gets a collider and the other collider; ICollidable raises
 * its events with it.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public delegate void ContactEvent(ICollider collider, ICollider other);
