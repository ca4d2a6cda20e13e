/*
 * Loads localized message tables and formats message keys with arguments. Each load builds a fresh
 * table by merging several locale JSON files in a fixed order, then swaps it into Data. While
 * loaded, the instance listens for the engine's LocalesUpdated event so it can reload itself, and
 * Unload removes that subscription. Format merges process-wide arguments, filled by
 * UpdateGlobalLocaleArguments, into the caller's arguments before formatting.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class LocaleResource : Asset<LocaleVariantDescriptor>
{
    public Elements.Assets.LocaleResource Data { get; private set; }

    /// <summary>
    /// Shared by every instance; Format uses it as the whole argument set when a caller passes
    /// none.
    /// </summary>
    private static Dictionary<string, object> GlobalLocaleArguments = new();
    /// <summary>
    /// Makes repeated loads subscribe to LocalesUpdated once, and makes Unload remove only a
    /// subscription that was added.
    /// </summary>
    private bool _changeEventRegistered = false;

    public override void Unload()
    {
        if (_changeEventRegistered)
        {
            Engine.LocalesUpdated -= ForceAssetUpdate;
            _changeEventRegistered = false;
        }
    }

    protected override async Task LoadTargetVariant(LocaleVariantDescriptor variant)
    {
        if (!_changeEventRegistered)
        {
            Engine.LocalesUpdated += ForceAssetUpdate;
            _changeEventRegistered = true;
        }

        var loadLocales = new List<string>();

        var baseLocale = Elements.Assets.LocaleResource.GetMainLanguage(variant.LocaleCode);

        // Inside a universe, a locale tagged with the universe's primary group id goes first in
        // the load order.
        if (Engine.InUniverse)
        {
            var universeLocale = baseLocale + "-x-" + Engine.Universe.PrimaryGroupId;
            loadLocales.AddUnique(universeLocale);
        }

        // List order is load order: the requested code, then its main language, then "en", each
        // loaded additively into one resource.
        loadLocales.AddUnique(variant.LocaleCode);
        loadLocales.AddUnique(baseLocale);

        loadLocales.AddUnique("en");

        var resource = new Elements.Assets.LocaleResource();
        foreach (var locale in loadLocales)
        {
            try
            {
                var localePath = Path.Combine(Engine.LocalePath, locale + ".json");
                // A locale without a file is skipped, and a file that throws is logged while the
                // rest still load.
                if (File.Exists(localePath))
                {
                    await resource.LoadAdditively(localePath);
                }
            }
            catch (Exception ex)
            {
                UniLog.Error($"Error trying to load locale: {locale}\n{ex}");
            }
        }

        // Only a reload raises OnLoadStateChanged, such as one triggered by LocalesUpdated; the
        // first load sets Data without it.
        var update = Data is not null;
        Data = resource;

        if (update)
        {
            OnLoadStateChanged();
        }
    }

    public string Format(string key, Dictionary<string, object> arguments, bool returnNullIfNotFound = false)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            return null;
        }

        // Before the first load finishes this returns null, whatever returnNullIfNotFound says.
        if (Data is null)
        {
            return null;
        }

        arguments = MergeGlobalArguments(arguments);
        try
        {
            // A null from Data.Format means the key was not resolved; the key itself comes back
            // unless the caller asked for null.
            return Data.Format(key, arguments) ?? (returnNullIfNotFound ? null : key);
        }
        catch (Exception ex)
        {
            // On an exception the key, its locale and every argument are logged, and a fixed error
            // string is returned instead of throwing.
            var message = $"Exception formatting message {key}, Locale Code: {Data?.GetKeyLocaleCode(key)}:\n";
            if (arguments is not null)
            {
                message += $"Arguments ({arguments?.Count}):\n{string.Join("\n", arguments?.Select(p => $"\t{p.Key} = {p.Value}"))}\n";
            }
            UniLog.Error(message + ex, true);
            return "ERROR!!!";
        }
    }

    public static void UpdateGlobalLocaleArguments(Engine engine)
    {
        GlobalLocaleArguments["appName"] = engine.AppName;
        GlobalLocaleArguments["studioNameShort"] = engine.Cloud.Platform.StudioNameShort;
        GlobalLocaleArguments["studioNameLong"] = engine.Cloud.Platform.StudioNameLong;
        GlobalLocaleArguments["supportUrl"] = engine.Cloud.Platform.SupportUrl;
        GlobalLocaleArguments["moderationUrl"] = engine.Cloud.Platform.ModerationUrl;
        GlobalLocaleArguments["bugUrl"] = engine.Cloud.Platform.GitHubIssuesRepository;
    }

    /// <summary>
    /// Missing global arguments are added into the caller's own dictionary, so caller values win;
    /// with no arguments the shared dictionary itself is returned.
    /// </summary>
    private Dictionary<string, object> MergeGlobalArguments(Dictionary<string, object> arguments = null)
    {
        if (arguments is null || arguments.Count == 0)
        {
            return GlobalLocaleArguments;
        }

        foreach (var key in GlobalLocaleArguments)
        {
            if (!arguments.ContainsKey(key.Key))
            {
                arguments.Add(key.Key, key.Value);
            }
        }

        return arguments;
    }

}
