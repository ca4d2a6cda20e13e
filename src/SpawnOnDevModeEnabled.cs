/*
 * Declares an attribute with no members, which carries no data beyond its presence.
 */
using System;

namespace FenrefenEngine;

public class SpawnOnDevModeEnabled : Attribute
{
}
