/*
 * Supplies per-world shared font sets for regular, bolder and monospace text. Each getter asks the
 * world for a shared component under a fixed key and passes an initializer. The initializer fills
 * a FontChain with a main font and a fallback list covering symbols, math, emoji, Japanese CJK and
 * Thai.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using static OfficialAssets.Graphics.Fonts;

namespace FenrefenEngine;

public static class TextRenderHelper
{
    /// <summary>
    /// The initializers are kept in static fields so that every lookup passes the same delegate
    /// instance instead of creating a new one on each call.
    /// </summary>
    private static readonly Action<FontChain> _initializeDefaultFont = InitializeDefaultFont;
    private static readonly Action<FontChain> _initializeBolderFont = InitializeBolderFont;
    private static readonly Action<FontChain> _initializeMonospaceFont = InitializeDefaultMonospaceFont;

    private static void InitializeDefaultFont(FontChain chain)
    {
        InitializeCoreFont(chain, Poppins.Poppins_Medium);
    }

    private static void InitializeBolderFont(FontChain chain)
    {
        InitializeCoreFont(chain, Poppins.Poppins_SemiBold);
    }

    private static void InitializeCoreFont(FontChain chain, Uri mainFont)
    {
        // The chain's current main and fallback providers are recorded before it is rebuilt, so
        // they can be removed afterwards if nothing else still uses them.
        List<IAssetProvider<Font>> values =
        [
            chain.MainFont.Target
        ];
        foreach (var fallbackFont in chain.FallbackFonts)
        {
            values.Add(fallbackFont);
        }

        // Clearing first makes the fallback order exactly the order added below: Noto Sans is
        // tried first and Thai last.
        chain.FallbackFonts.Clear();

        var poppins = chain.Slot.AttachFont(mainFont);
        var notoSans = chain.Slot.AttachFont(Noto_Sans.NotoSans_Medium);
        var symbols = chain.Slot.AttachFont(Noto_Symbols.NotoSansSymbols2_Regular);
        var math = chain.Slot.AttachFont(Noto_Math.NotoSansMath_Regular);
        var emojis = chain.Slot.AttachFont(Noto_Emoji.NotoEmoji_Regular);
        var cjkjp = chain.Slot.AttachFont(Noto_Sans.NotoSansCJKjp_Medium);
        var thai = chain.Slot.AttachFont(Noto_Sans.NotoSansThai_Regular);

        chain.MainFont.Target = poppins;
        chain.FallbackFonts.Add(notoSans);
        chain.FallbackFonts.Add(symbols);
        chain.FallbackFonts.Add(math);
        chain.FallbackFonts.Add(emojis);
        chain.FallbackFonts.Add(cjkjp);
        chain.FallbackFonts.Add(thai);
        // A recorded provider is destroyed only when it is non-null and its reference count is
        // zero after replacement. Providers still referenced elsewhere are kept.
        foreach (var font in values)
        {
            if (font is { AssetReferenceCount: 0 })
            {
                font.Destroy();
            }
        }
    }

    private static void InitializeDefaultMonospaceFont(FontChain chain)
    {
        // Unlike the core setup, this variant neither records nor clears existing fonts, so it
        // appends to whatever fallbacks the chain already holds. It also leaves out the general
        // Noto Sans fallback.
        var mainFont = chain.Slot.AttachFont(
            OfficialAssets.Graphics.Fonts.Noto_Mono.@static.NotoSansMono.NotoSansMono_Bold);
        var symbols = chain.Slot.AttachFont(Noto_Symbols.NotoSansSymbols2_Regular);
        var math = chain.Slot.AttachFont(Noto_Math.NotoSansMath_Regular);
        var emojis = chain.Slot.AttachFont(Noto_Emoji.NotoEmoji_Regular);
        var cjkjp = chain.Slot.AttachFont(Noto_Sans.NotoSansCJKjp_Medium);
        var thai = chain.Slot.AttachFont(Noto_Sans.NotoSansThai_Regular);

        chain.MainFont.Target = mainFont;
        chain.FallbackFonts.Add(symbols);
        chain.FallbackFonts.Add(math);
        chain.FallbackFonts.Add(emojis);
        chain.FallbackFonts.Add(cjkjp);
        chain.FallbackFonts.Add(thai);
    }

    public static IAssetProvider<FontSet> GetDefaultFont(this World world)
    {
        // The first call in a world runs the initializer on a new shared component, and later
        // calls with the same key return that same component.
        return world.GetSharedComponentOrCreate("Text_DefaultFont", _initializeDefaultFont, 5);
    }

    public static IAssetProvider<FontSet> GetBolderFont(this World world)
    {
        return world.GetSharedComponentOrCreate("Text_BolderFont", _initializeBolderFont, 3);
    }

    public static IAssetProvider<FontSet> GetMonospaceFont(this World world)
    {
        return world.GetSharedComponentOrCreate("Text_MonospaceFont", _initializeMonospaceFont, 4);
    }
}
