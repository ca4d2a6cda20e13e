/*
 * Obsolete hidden component kept under its old type name, holding only a padding constant.
 */
using System;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.LanguageSelection", null)]
[Category(new string[] { "Hidden" })]
[Obsolete]
public class LegacyLanguageSelection : Component
{
    private const int PADDING = 8;
}
