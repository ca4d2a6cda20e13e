/*
 * Pairs a set of glyph codes with the callback to run when they are invalidated, holding both
 * without further behavior.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

internal class GlyphPin
{
    internal HashSet<uint> Glyphs { get; private set; }

    internal Action InvalidateCallback { get; private set; }

    public GlyphPin(HashSet<uint> glyphs, Action invalidateCallback)
    {
        // The set is stored by reference, so later changes made by the caller show through.
        Glyphs = glyphs;
        InvalidateCallback = invalidateCallback;
    }
}
