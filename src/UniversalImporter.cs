/*
 * Static helpers that bring imported content into a world, either by scheduling a general import
 * or by building specific displays on a slot. The Import overloads start a world coroutine that
 * calls ImportTask with the local user's global scale. The Spawn and Generate helpers attach
 * components to a given slot, and often defer work into a slot task that waits for an entity or
 * asset to become ready. The network, world and session importers read the active ImportSettings
 * and do one of three things: spawn an orb, spawn a URL display on a new slot placed by
 * CreateAndPositionSlotForImport, or open the target world. UndoableImport records a spawn undo
 * point only when the wrapped import reports success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.Store;
using FenrefenEngine.Undo;
using MimeDetective;
using SkyFrost.Base;
using Renderite.Shared;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
    /// <summary>
    /// Imports an asset or any set of assets to a world
    /// </summary>
    /// <param name="assetClass">Class of the asset or set that will be imported. Could only be one kind at a time.</param>
    /// <param name="files">Absolute paths to the files importing. Set only one of them if it is not a set.</param>
    /// <param name="world">World to import to</param>
    /// <param name="position">Position to import to</param>
    /// <param name="rotation">Rotation of the resulting object</param>
    /// <param name="silent">Removes the import menu audio</param>
    public static void Import(AssetClass assetClass, IEnumerable<string> files, World world,
        float3 position, floatQ rotation, bool silent = false)
    {
        // Runs as a world coroutine, so this overload returns at once and gives the caller nothing
        // to await.
        world.Coroutines.StartTask(async () =>
        {
            await ImportTask(assetClass, files, world, position, rotation, world.LocalUserGlobalScale, silent);
        });
    }

    /// <summary>
    /// Imports a single filepath or uri to the world
    /// </summary>
    /// <param name="path">Path or URI of the file that will be imported</param>
    /// <param name="world">World to import into</param>
    /// <param name="position">Position to import to</param>
    /// <param name="rotation">Rotation of the resulting object</param>
    /// <param name="silent">Removes the import menu audio</param>
    /// <returns>The task that can be awaited in order to wait for the import to finish</returns>
    public static Task Import(string path, World world, float3 position, floatQ rotation, bool silent = false, bool rawFile = false)
    {
        // When rawFile is set, the class is forced to AssetClass.Unknown and the path is never
        // identified.
        var assetClass = rawFile ? AssetClass.Unknown : path.IdentifyClass(true);

        // Unlike the set overload, this one returns the coroutine's task, so a caller can await
        // the finished import.
        return world.Coroutines.StartTask(async () =>
        {
            await ImportTask(assetClass, new[] { path }, world, position, rotation, world.LocalUserGlobalScale, silent);
        });
    }

    /// <summary>
    /// Fire-and-forget: the import delegate runs inside a coroutine of root's world, and its result
    /// decides the undo point.
    /// </summary>
    public static void UndoableImport(Slot root, Func<Task<Result>> import)
    {
        root.World.Coroutines.StartTask(async () =>
        {
            await UndoableImportRoutine(root, import);
        });
    }

    public static async Task ImportRawFile(Slot root, ImportItem item)
    {
        string path;

        // Importing into the local database and fetching the asset record both run off the world
        // thread.
        await default(ToBackground);

        System.Uri uri;
        // A local file is first imported to obtain an asset URI; otherwise the item's existing
        // assetUri is used as is.
        if (item.filePath != null)
        {
            uri = await root.Engine.LocalDB.ImportLocalAssetAsync(item.filePath);
        }
        else
        {
            uri = item.assetUri;
        }

        // The record's local path lets the file type be detected from the stored file, wherever
        // the item came from.
        var assetDetails = await root.Engine.LocalDB.TryFetchAssetRecordAsync(uri);
        path = assetDetails.path;

        FileType fileType = new FileInfo(path).GetFileType();

        // Switches back to the world thread before any component is attached to root.
        await default(ToWorld);

        // Other files
        root.AttachComponent<ObjectRoot>();

        // StaticBinary holds the asset URI, and BinaryExportable is linked to that same binary.
        var binary = root.AttachComponent<StaticBinary>();
        binary.URL.Value = uri;

        BinaryExportable exportable = root.AttachComponent<BinaryExportable>();
        exportable.Binary.Target = binary;

        FileMetadata metadata = root.AttachComponent<FileMetadata>();
        metadata.Filename.Value = item.itemName;
        // When detection gives no file type, the null-conditional leaves MIME null instead of
        // throwing.
        metadata.MIME.Value = fileType?.Mime;

        root.AttachComponent<FileVisual>();

        root.MakeGrabbable();
    }

    public static void SpawnFont(Slot root, IAssetProvider<Font> font)
    {
        TextRenderer text = root.AttachComponent<TextRenderer>();
        // The `as` cast yields null when the provider is not also an IAssetProvider<FontSet>,
        // which leaves Font unset.
        text.Font.Target = font as IAssetProvider<FontSet>;
        // The slot name stays on display until the font data has loaded.
        text.Text.Value = root.Name;

        root.StartTask(async () =>
        {
            // Polls once per update until the font data exists and keeps waiting as long as it
            // does not.
            while (font.Asset?.Data is null)
            {
                await default(NextUpdate);
            }
            //And the name refresh

            text.Text.Value = font.Asset.Data.Name;
        });

        text.SetupBoxCollider();
        root.MakeGrabbable();

        // The reference proxy and the asset proxy both target the same font provider.
        var refHolder = root.AttachComponent<ReferenceProxy>();
        var assetHolder = root.AttachComponent<AssetProxy<Font>>();

        refHolder.Reference.Target = font;
        assetHolder.AssetReference.Target = font;
    }

    public static void SpawnText(Slot root, string heading, string text, float textSize = 16, float2? canvasSize = null, bool allowRTF = true)
    {
        root.StartTask(async () =>
        {
            // The entity is spawned asynchronously, and GenerateDefaultTextDisplay receives the
            // requested text size and canvas size.
            var item = await root.SpawnEntity<TextDisplayInterface>(FavoriteEntity.Text, (s) => GenerateDefaultTextDisplay(s, textSize, canvasSize));
            item.InitializeEntity(heading);
            item.Set(heading, text, allowRTF);
        });
    }

    /// <summary>
    /// Resolves both locale strings against root before delegating to the string overload.
    /// </summary>
    public static void SpawnText(Slot root, LocaleString heading, LocaleString text, float textSize = 16, float2? canvasSize = null, bool allowRTF = true) =>
        SpawnText(root, LocaleHelper.GetLocalized(root, heading), LocaleHelper.GetLocalized(root, text), textSize, canvasSize, allowRTF);

    public static void SpawnUrl(Slot root, Uri url)
    {
        root.StartTask(async () =>
        {
            // GenerateDefaultUrlDisplay is the slot builder passed to SpawnEntity, and the URL is
            // set once the entity exists.
            var linkInterface = await root.SpawnEntity<HyperlinkDisplayInterface>(FavoriteEntity.Url, (s) => GenerateDefaultUrlDisplay(s));
            linkInterface.Set(url);
        });
    }

    /// <summary>
    /// Builds a URL display whose ValueField&lt;Uri&gt; holds the URL. Both the proxy and the
    /// interface read that field, and the interface writes the display string into the text
    /// renderer.
    /// </summary>
    public static HyperlinkDisplayInterface GenerateDefaultUrlDisplay(Slot s)
    {
        s.AttachComponent<Grabbable>().Scalable.Value = true;
        var interf = s.AttachComponent<HyperlinkDisplayInterface>();

        var proxy = s.AttachComponent<ValueFieldProxy<Uri>>();
        var text = s.AttachComponent<TextRenderer>();

        var value = s.AttachComponent<ValueField<Uri>>();
        text.SetupBoxCollider();

        s.AttachComponent<Grabbable>().Scalable.Value = true;

        proxy.Source.Target = value.Value;
        interf.Url.Target = value.Value;
        interf.UrlString.Target = text.Text;

        return interf;
    }

    /// <summary>
    /// Uses unit scale.
    /// </summary>
    public static void SpawnVolume(Slot root, Uri tex3Durl, bool grayscale)
        => SpawnVolume(root, tex3Durl, float3.One, grayscale);

    public static void SpawnVolume(Slot root, IAssetProvider<Texture3D> texture, bool grayscale = false)
    {
        // Wraps an existing texture provider in a factory that ignores the slot it is given.
        SpawnVolume(root, s =>
        {
            return texture;
        }, float3.One, grayscale);
    }

    public static void SpawnVolume(Slot root, Uri tex3Durl, float3 scale, bool grayscale = false)
    {
        // The factory attaches a StaticTexture3D to the slot and points it at the URL.
        SpawnVolume(root, s =>
        {
            var staticTex3d = s.AttachComponent<StaticTexture3D>();
            staticTex3d.URL.Value = tex3Durl;
            return staticTex3d;
        }, scale, grayscale);
    }

    private static async Task UndoableImportRoutine(Slot root, Func<Task<Result>> import)
    {
        // A failed Result leaves no undo entry, because the spawn undo point is only created on
        // IsSuccess.
        var result = await import();

        if (result.IsSuccess)
            root.CreateSpawnUndoPoint();
    }

    private static async Task<AudioTypeGroup> DetectAudioTypeGroup(IAssetProvider<AudioClip> audioClip)
    {
        // Waits one update at a time until the clip loads or its provider is removed.
        while (!audioClip.IsAssetAvailable && !audioClip.IsRemoved)
            await default(NextUpdate);

        // A removed clip returns -1 cast to AudioTypeGroup rather than either named group.
        if (audioClip.IsRemoved)
            return (AudioTypeGroup)(-1);

        // Clips of 10 seconds or longer count as Multimedia. For example, 12.0 s gives Multimedia
        // and 9.5 s gives SoundEffect.
        return audioClip.Asset.Data.Duration >= 10.0 ? AudioTypeGroup.Multimedia : AudioTypeGroup.SoundEffect;
    }

    public static float3 GridOffset(ref int index, int rowSize)
    {
        // Column is index % rowSize and row is index / rowSize. With rowSize 4 and index 6 the
        // result is (2, 1, 0) and index becomes 7. A rowSize of 0 throws DivideByZeroException.
        float3 result = new float3(index % rowSize, index / rowSize, 0f);
        index++;
        return result;
    }

    private static void SpawnInventoryLink(Slot s, Uri url, IRecord record)
    {
        Uri uri = null;
        // Directories use the given url. A link uses its AssetURI only when that is a well-formed
        // absolute URI, and the link check runs second.
        if (record.RecordType == "directory")
        {
            uri = url;
        }
        if (record.RecordType == "link" && Uri.IsWellFormedUriString(record.AssetURI, UriKind.Absolute))
        {
            uri = new Uri(record.AssetURI);
        }
        // Any other record type, or a link with a bad AssetURI, produces a localized invalid-link
        // text and a warning log instead of a link.
        if (uri == null)
        {
            SpawnText(s, Elements.Core.LocaleHelper.AsLocaleKey("Importer.Link.Invalid.Heading"), Elements.Core.LocaleHelper.AsLocaleKey("Importer.Link.Invalid.Description", "url", url), 16f, null);
            UniLog.Warning($"Error importing an inventory link, Invalid Link:{url}.");
        }
        else
        {
            // The slot gets a localized link title that includes the record name.
            s.Name = LocaleHelper.GetLocalized(s, Elements.Core.LocaleHelper.AsLocaleKey("Inventory.Link.LinkText", "name", record.Name));
            InventoryLink inventoryLink = s.AttachComponent<InventoryLink>();
            inventoryLink.TargetName.Value = record.Name;
            inventoryLink.Target.Value = uri;
        }
    }

    private static async Task ImportNetworkUrl(World world, Uri url, Elements.Core.Transform transform)
    {
        // SpawnInterface spawns a URL orb at the transform and SpawnUrl spawns a link display on a
        // new slot. Any other preference opens the URL as a world.
        var networkUrls = (await Settings.GetActiveSettingAsync<ImportSettings>()).NetworkUrls.Value;
        if (networkUrls == OpenableUrlImportPreference.SpawnInterface)
        {
            WorldOrb.SpawnUrlOrb(world, url, transform);
        }
        else if (networkUrls == OpenableUrlImportPreference.SpawnUrl)
        {
            SpawnUrl(CreateAndPositionSlotForImport(world, "Network URL", transform.position, transform.rotation, transform.scale), url);
        }
        else
        {
            await Userspace.OpenWorld(new WorldStartSettings(url));
        }
    }

    private static async Task ImportWorldRecord(World world, FenrefenEngine.Store.Record record, Elements.Core.Transform transform)
    {
        // Same three-way choice as network URLs, but the URL and start settings are derived from
        // the record for the cloud platform.
        var worldUrls = (await Settings.GetActiveSettingAsync<ImportSettings>()).WorldUrls.Value;
        if (worldUrls == OpenableUrlImportPreference.SpawnInterface)
        {
            WorldOrb.SpawnWorldOrb(world, record, transform);
        }
        else if (worldUrls == OpenableUrlImportPreference.SpawnUrl)
        {
            SpawnUrl(CreateAndPositionSlotForImport(world, "World URL", transform.position, transform.rotation, transform.scale), record.GetUrl(world.Engine.Cloud.Platform));
        }
        else
        {
            await Userspace.OpenWorld(new WorldStartSettings(record, world.Engine.Cloud.Platform));
        }
    }

    private static async Task ImportSessionUrl(World world, Uri url, Elements.Core.Transform transform)
    {
        var sessionUrls = (await Settings.GetActiveSettingAsync<ImportSettings>()).SessionUrls.Value;
        if (sessionUrls == OpenableUrlImportPreference.SpawnInterface)
        {
            // Cached session info is tried first, with a cloud fetch only on a miss.
            SessionInfo sessionInfo = world.Engine.Cloud.Sessions.TryGetInfo(url);
            if (sessionInfo == null)
            {
                CloudResult<SessionInfo> cloudResult = await world.Engine.Cloud.Sessions.GetSession(url);
                if (cloudResult.IsOK)
                {
                    sessionInfo = cloudResult.Entity;
                }
            }
            // If neither the cache nor the fetch gives session info, nothing is spawned and no
            // error is raised.
            if (!(sessionInfo == null))
            {
                WorldOrb.SpawnSessionOrb(world, sessionInfo, transform);
            }
        }
        else if (sessionUrls == OpenableUrlImportPreference.SpawnUrl)
        {
            SpawnUrl(CreateAndPositionSlotForImport(world, "Session URL", transform.position, transform.rotation, transform.scale), url);
        }
        else
        {
            await Userspace.OpenWorld(new WorldStartSettings(url));
        }
    }

    private static Slot CreateAndPositionSlotForImport(World world, string name, float3 position, floatQ rotation, float3 scale)
    {
        // Packs position, rotation and scale into a Transform for the other overload.
        return CreateAndPositionSlotForImport(world, name, new Elements.Core.Transform(ref position, ref rotation, ref scale));
    }

    private static Slot CreateAndPositionSlotForImport(World world, string name, Elements.Core.Transform globalTransform)
    {
        // The slot is added under the local user space and recorded as a spawn undo point before
        // being moved to the global transform.
        Slot slot = world.LocalUserSpace.AddSlot(name);
        slot.CreateSpawnUndoPoint();
        slot.SetGlobalTransform(globalTransform);
        return slot;
    }
}
