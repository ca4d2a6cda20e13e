/*
 * Declares a filter that takes a volume and its audio type group and returns a float.
 */
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

public delegate float GroupVolumeFilter(float volume, AudioTypeGroup group);
