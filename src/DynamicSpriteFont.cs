/*
 * Builds a font whose glyphs are images fetched from URLs, so text can show sprites by name or by
 * Unicode codepoint. Each SpriteGlyph keeps snapshots of its synced settings. On every update,
 * PrepareAssetUpdateData compares those snapshots with the live values and queues the font entries
 * of changed or removed glyphs for removal. UpdateFontDataAsync then, on a background thread,
 * downloads missing files, removes the queued entries, and registers each changed glyph under a
 * fresh glyph id in a DynamicBitmapFileFont. ClearFontData resets the ids and the snapshots, so
 * every valid glyph is rebuilt next time.
 */
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category("Assets/Procedural Fonts")]
public class DynamicSpriteFont : ProceduralFont
{
    /// <summary>
    /// Identity of a glyph as it was registered in the font. This is what removal needs: the sprite
    /// id, the name mapping and the cached codepoint mapping.
    /// </summary>
    internal readonly struct GlyphIdData
    {
        public readonly string glyphName;

        public readonly uint glyphId;

        public readonly uint unicodePoint;
    
        public GlyphIdData(string glyphName, uint glyphId, uint unicodePoint)
        {
            this.glyphName = glyphName;
            this.glyphId = glyphId;
            this.unicodePoint = unicodePoint;
        }
    }

    public class SpriteGlyph : SyncObject
    {
        public readonly Sync<Uri> SpriteURL;

        public readonly Sync<uint> UnicodeCodepoint;

        public readonly Sync<string> SpriteName;

        public readonly Sync<float2> Bearing;

        public readonly Sync<float2> Advance;

        public readonly Sync<float> Size;

        public readonly Sync<bool> Tintable;

        /// <summary>
        /// Set by UpdateParam when any synced value differs from its snapshot. It is cleared only
        /// after the glyph has been registered in UpdateFontDataAsync.
        /// </summary>
        private bool _changed;

        private Uri _spriteUrl;

        /// <summary>
        /// Local path of the downloaded sprite. It is reset to null when the URL changes, so Gather
        /// runs again.
        /// </summary>
        private string _gatheredFile;

        private uint _unicodeCodepoint;

        private string _spriteName;

        private float2 _bearing;

        private float2 _advance;

        private float _size;

        private bool _tintable;

        internal bool GlyphChanged => _changed;

        internal bool IsValid => _spriteUrl != null;

        internal bool IsGathered => _gatheredFile != null;

        internal string SpriteFile => _gatheredFile;

        /// <summary>
        /// Id under which this glyph is registered in the font. A value of 0 means not registered,
        /// since ids are handed out from 1.
        /// </summary>
        internal uint CurrentGlyphId { get; private set; }

        internal uint CurrentUnicodeCodepoint => _unicodeCodepoint;

        internal string CurrentGlyphName => _spriteName;

        internal bool CurrentTintable => _tintable;

        protected override void OnAwake()
        {
            base.OnAwake();
            Bearing.Value = new(0f, 0.9f);
            Advance.Value = float2.One;
            Size.Value = 1f;
        }

        /// <summary>
        /// Old name and codepoint are captured before the snapshots are refreshed. If anything
        /// changed on a glyph that is already registered, its old entry is queued for removal, and
        /// a new entry is added later under a new id.
        /// </summary>
        internal void PrepareCompute(List<GlyphIdData> glyphsToRemove)
        {
            var oldSpriteName = _spriteName;
            var oldUnicode = _unicodeCodepoint;
            if (UpdateParam(SpriteURL, ref _spriteUrl))
            {
                _gatheredFile = null;
            }

            UpdateParam(SpriteName, ref _spriteName);
            UpdateParam(UnicodeCodepoint, ref _unicodeCodepoint);
            UpdateParam(Bearing, ref _bearing);
            UpdateParam(Advance, ref _advance);
            UpdateParam(Size, ref _size);
            UpdateParam(Tintable, ref _tintable);
            if (_changed && CurrentGlyphId != 0)
            {
                glyphsToRemove.Add(new(oldSpriteName, CurrentGlyphId, oldUnicode));
            }
        }

        internal void ClearChanged()
        {
            _changed = false;
        }

        internal void ClearData()
        {
            _spriteUrl = null;
            _gatheredFile = null;
            _unicodeCodepoint = 0;
            _spriteName = null;
            _bearing = float2.Zero;
            _advance = float2.Zero;
            _size = 0f;
            _tintable = false;
            CurrentGlyphId = 0;
        }

        /// <summary>
        /// Compares with the default equality comparer for T. A difference copies the new value and
        /// marks the glyph changed.
        /// </summary>
        private bool UpdateParam<T>(Sync<T> value, ref T field)
        {
            if (!EqualityComparer<T>.Default.Equals(value.Value, field))
            {
                _changed = true;
                field = value.Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A URL whose scheme the asset manager does not support is first passed through legacy
        /// migration. The gathered path is then stored for UpdateFontDataAsync.
        /// </summary>
        internal async ValueTask Gather()
        {
            var url = _spriteUrl;
            if (!Engine.AssetManager.IsSupportedScheme(url))
            {
                url = MigrationHelper.MigrateLegacyURL(url, Cloud.Platform);
            }

            var gatheredFile = await Engine.AssetManager.GatherAssetFile(url).ConfigureAwait(continueOnCapturedContext: false);
            _gatheredFile = gatheredFile;
        }

        internal GlyphMetrics GenerateMetrics(uint glyphId, Bitmap2D glyphBitmap)
        {
            CurrentGlyphId = glyphId;
            // Width keeps the sprite's aspect ratio at height _size. For example, a 64×32 bitmap
            // with Size 1 gives ratio 2, so the glyph is 2 wide and 1 tall, with advance and
            // bearing taken from the snapshots.
            float spriteRatio = (float)glyphBitmap.Size.x / glyphBitmap.Size.y;
            return new(glyphId, _size * spriteRatio, _size, _advance.x, _bearing.x, _bearing.y, 0f, 0f, 0f);
        }
    }

    public override int Version => 1;

    public readonly Sync<int> MaxSize;

    public readonly SyncList<SpriteGlyph> Glyphs;

    private DynamicBitmapFileFont fontDataSource;
    private List<SpriteGlyph> _glyphs;
    private List<GlyphIdData> _glyphsToRemove;
    private List<SpriteGlyph> _removedGlyphs;
    /// <summary>
    /// Next glyph id to hand out. It starts at 1 because 0 means unregistered, and ClearFontData
    /// resets it.
    /// </summary>
    private uint _currentGlyphId = 1u;

    public bool HasSprite(string name)
    {
        return Glyphs.Any(g => g.SpriteName.Value == name);
    }

    /// <summary>
    /// Adds a glyph named name (written as a sprite tag in text) showing the image at url, size
    /// times the text size.
    /// </summary>
    public SpriteGlyph AddSprite(string name, Uri url, float size = 1f)
    {
        SpriteGlyph glyph = Glyphs.Add();
        glyph.SpriteName.Value = name;
        glyph.SpriteURL.Value = url;
        glyph.Size.Value = size;
        return glyph;
    }

    protected override bool UseAsyncUpdate => true;

    protected override void OnAwake()
    {
        base.OnAwake();
        MaxSize.Value = 256;
        Glyphs.ElementsRemoving += Glyphs_ElementsRemoving;
    }

    /// <summary>
    /// Runs before elements leave the list, while they can still be read. The glyphs are kept so
    /// that PrepareAssetUpdateData can queue their font entries for removal.
    /// </summary>
    private void Glyphs_ElementsRemoving(SyncElementList<SpriteGlyph> list, int startIndex, int count)
    {
        _removedGlyphs ??= Pool.BorrowList<SpriteGlyph>();

        for (int i = 0; i < count; i++)
        {
            _removedGlyphs.Add(list[startIndex + i]);
        }
    }

    protected override void AssetCreated(Font asset)
    {
        base.AssetCreated(asset);
        asset.RenderMethod = GlyphRenderMethod.Sprite;
    }

    protected override FontX CreateFont()
    {
        fontDataSource = new DynamicBitmapFileFont();
        return new(fontDataSource);
    }

    /// <summary>
    /// Builds two lists for UpdateFontDataAsync. One holds the registered entries of removed and
    /// changed glyphs, to remove. The other holds every glyph with a URL, to gather and possibly
    /// register.
    /// </summary>
    protected override void PrepareAssetUpdateData()
    {
        base.PrepareAssetUpdateData();
        _glyphs = Pool.BorrowList<SpriteGlyph>();
        _glyphsToRemove = Pool.BorrowList<GlyphIdData>();
        if (_removedGlyphs != null)
        {
            foreach (var removedGlyph in _removedGlyphs)
            {
                if (removedGlyph.CurrentGlyphId != 0)
                {
                    _glyphsToRemove.Add(new GlyphIdData(removedGlyph.CurrentGlyphName, removedGlyph.CurrentGlyphId, removedGlyph.CurrentUnicodeCodepoint));
                }
            }

            Pool.Return(ref _removedGlyphs);
        }

        foreach (var glyph in Glyphs)
        {
            glyph.PrepareCompute(_glyphsToRemove);
            if (glyph.IsValid)
            {
                _glyphs.Add(glyph);
            }
        }
    }

    protected override async Task UpdateFontDataAsync(FontX font)
    {
        await default(ToBackground);
        // MaxSize is clamped to the range 4 to 2048 before use.
        Asset.MaxFixedSize = MathX.Clamp(MaxSize.Value, 4, 2048);
        // All needed downloads are started first and then awaited one after another, so they can
        // run at the same time.
        var gatherJobs = Pool.BorrowList<ValueTask>();
        foreach (var glyph in _glyphs)
        {
            if (!glyph.IsGathered)
            {
                gatherJobs.Add(glyph.Gather());
            }
        }

        if (gatherJobs.Count > 0)
        {
            foreach (var job in gatherJobs)
            {
                await job.ConfigureAwait(false);
            }

            // The awaited gathers may resume elsewhere, so the work is moved back to a background
            // thread before touching the font.
            await default(ToBackground);
        }
        Pool.Return(ref gatherJobs);

        // Removals run before additions. A changed glyph's old id, name and codepoint mapping are
        // dropped, and then its new registration can take the name without clashing.
        foreach (var glyphId in _glyphsToRemove)
        {
            fontDataSource.RemoveSpriteGlyph(glyphId.glyphId);
            if (!string.IsNullOrWhiteSpace(glyphId.glyphName))
            {
                font.RemoveGlyphName(glyphId.glyphName, glyphId.glyphId);
            }

            if (glyphId.unicodePoint != 0)
            {
                font.ClearCachedCharMapping(glyphId.unicodePoint);
            }
        }

        foreach (var glyph in _glyphs)
        {
            // A glyph whose file is not present is skipped but keeps its changed flag, so it is
            // looked at again on a later update.
            if (glyph.GlyphChanged && glyph.IsValid && File.Exists(glyph.SpriteFile))
            {
                // Every rebuild takes a new id; ids are not reused until ClearFontData.
                uint glyphId = _currentGlyphId++;
                var bitmap = TextureDecoder.Decode(glyph.SpriteFile, false, Elements.Assets.AlphaHandling.KeepAsIs);
                var glyphMetrics = glyph.GenerateMetrics(glyphId, bitmap);
                var fontSpriteGlyph = new DynamicBitmapFileFont.SpriteGlyph(glyph.SpriteFile, glyphMetrics, glyph.CurrentTintable, bitmap);
                fontDataSource.AddSpriteGlyph(glyphId, glyph.UnicodeCodepoint, fontSpriteGlyph);
                if (glyph.UnicodeCodepoint != 0)
                {
                    font.ClearCachedCharMapping(glyph.UnicodeCodepoint);
                }

                if (!string.IsNullOrWhiteSpace(glyph.CurrentGlyphName))
                {
                    font.AssignGlyphName(glyph.CurrentGlyphName, glyphId, allowOverride: true);
                }

                glyph.ClearChanged();
            }
        }

        Pool.Return(ref _glyphs);
    }

    /// <summary>
    /// Data saved at type version 0 holds legacy sprite URLs. These are migrated once loading has
    /// finished.
    /// </summary>
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        if (control.GetTypeVersion(GetType()) == 0)
        {
            control.OnLoaded(this, delegate
            {
                foreach (var o in Glyphs)
                {
                    if (o.SpriteURL.Value != null)
                    {
                        o.SpriteURL.Value = MigrationHelper.MigrateLegacyURL(o.SpriteURL.Value, Cloud.Platform);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Each glyph's snapshot is reset, so any glyph with a URL differs on the next PrepareCompute
    /// and is registered again from id 1.
    /// </summary>
    protected override void ClearFontData()
    {
        fontDataSource?.Dispose();
        fontDataSource = null;
        _currentGlyphId = 1u;
        foreach (var glyph in Glyphs)
        {
            glyph.ClearData();
        }
    }
}
