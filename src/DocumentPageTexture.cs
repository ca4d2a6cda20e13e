using System.ComponentModel;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Renders a selected page (index) and cropped rectangular region of an <see cref="AssetRef{Document}"/>
/// into a 2D texture at a chosen pixel size, optionally generating mipmaps for distance filtering.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class DocumentPageTexture : ProceduralTextureBase
{
    /// <summary>Output texture edge length in pixels (clamped to 4–16384) used when rasterizing the selected page region.</summary>
    public readonly Sync<int> Size;

    /// <summary>When enabled, generates a full mipmap chain after rendering for smoother minification; disable to save memory or when screen-space filtering is not needed.</summary>
    public readonly Sync<bool> Mipmaps;

    /// <summary>Reference to the document asset providing the pages to render; null or invalid documents leave the bitmap cleared.</summary>
    public readonly AssetRef<Document> Document;

    /// <summary>Zero-based index of the page to render from the currently bound document; out-of-range values leave the bitmap cleared.</summary>
    public readonly Sync<int> PageIndex;

    /// <summary>Source rectangle that selects which portion of the rendered page to display, enabling zoom and crop controls.</summary>
    public readonly Sync<Rect> PageRegion;

    private IDocumentPage _page;

    private int _size;

    private Rect _pageRegion;

    /// <summary>A square of Size pixels.</summary>
    protected override int2 GenerateSize => new int2(_size, _size);

    /// <summary>Whether mipmap levels are generated from the rendered bitmap after each update.</summary>
    protected override bool GenerateMipmaps => Mipmaps;

    /// <summary>Always generates an RGBA32 texture.</summary>
    protected override TextureFormat GenerateFormat => TextureFormat.RGBA32;

    /// <summary>
    /// True when a valid page is bound and the requested region is finite and non-empty,
    /// meaning a real render should occur instead of clearing the bitmap.
    /// </summary>
    protected bool AreParametersValid
    {
        get
        {
            // Rejects a missing page and NaN or infinite region values before checking the size.
            if (_page != null && MathX.IsValid(_pageRegion.position) && MathX.IsValid(_pageRegion.size))
            {
                // Both width and height must be strictly positive; a zero or negative extent
                // clears the bitmap instead.
                return (_pageRegion.size > 0f).All();
            }
            return false;
        }
    }


	/// <summary>Set up defaults: enable mipmaps, use a square 2048 texture, and show the full page region.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		Mipmaps.Value = true;
		Size.Value = 2048;
		PageRegion.Value = new Rect(float2.Zero, float2.One);
	}

	/// <summary>Snapshot document, page index, and region parameters; falls back to a null page for indices outside the document's page range.</summary>
	protected override void PrepareAssetUpdateData()
	{
		DocumentX document = Document.Asset?.Data;
		// Out-of-range or negative indices and a missing document all resolve to a null page,
		// which UpdateTextureData turns into a transparent clear.
		if (document != null && PageIndex.Value >= 0 && PageIndex.Value < document.PageCount)
		{
			_page = document.GetPage(PageIndex);
		}
		else
		{
			_page = null;
		}
		// Clamped to 4 through 16384; for example a requested 50000 becomes 16384 and 1 becomes 4.
		_size = MathX.Clamp((int)Size, 4, 16384);
		_pageRegion = PageRegion.Value;
	}

	/// <summary>Nothing to release; the bitmap is overwritten directly by the page renderer.</summary>
	protected override void ClearTextureData()
	{
	}

	/// <summary>Render the selected page region into the bitmap, or clear it to transparent when no valid page is bound.</summary>
	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		if (!AreParametersValid)
		{
			// Invalid parameters give a fully transparent image rather than stale contents.
			tex2D.Clear(color.Clear);
			return;
		}
		_page.RenderTo(tex2D, _pageRegion);
	}

	/// <summary>Fill the bitmap with the error texture.</summary>
	protected override void GenerateErrorIndication()
	{
		TextureDecoder.FillErrorTexture(tex2D);
	}
}
