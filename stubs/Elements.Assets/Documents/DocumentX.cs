// Replacement for Elements.Assets' DocumentX: a PDF document read and rendered with Docnet (PDFium).
using System;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>One page of a document, which draws itself into bitmaps.</summary>
	public interface IDocumentPage
	{
		/// <summary>The page's size in points (1/72 inch).</summary>
		double2 ReferenceSize { get; }

		/// <summary>
		/// Draws the region of the page (0..1 of its width and height, from its bottom left) over
		/// the whole bitmap; outside the page stays clear.
		/// </summary>
		void RenderTo(Bitmap2D target, Rect region);
	}

	/// <summary>
	/// A PDF document from a file: its pages' count, and the pages to render.
	/// </summary>
	public class DocumentX : IDisposable
	{
		private readonly byte[] _data;

		public int PageCount { get; }

		public DocumentX(string file)
		{
			_data = System.IO.File.ReadAllBytes(file);
			using IDocReader reader = DocLib.Instance.GetDocReader(_data, new PageDimensions(1.0));
			PageCount = reader.GetPageCount();
		}

		public IDocumentPage GetPage(int index) => new Page(this, index);

		public void Dispose()
		{
		}

		private class Page : IDocumentPage
		{
			private readonly DocumentX _document;

			private readonly int _index;

			public Page(DocumentX document, int index)
			{
				_document = document;
				_index = index;
			}

			public double2 ReferenceSize
			{
				get
				{
					using IDocReader reader = DocLib.Instance.GetDocReader(_document._data, new PageDimensions(1.0));
					using IPageReader page = reader.GetPageReader(_index);
					return new double2(page.GetPageWidth(), page.GetPageHeight());
				}
			}

			public void RenderTo(Bitmap2D target, Rect region)
			{
				// The whole page is rendered big enough that the region fills the bitmap, then the
				// region is sampled out of it.
				float width = target.Size.x / MathF.Max(region.width, 1E-06f);
				float height = target.Size.y / MathF.Max(region.height, 1E-06f);
				double scale;
				double2 natural = ReferenceSize;
				double w = Math.Max(1.0, natural.x), h = Math.Max(1.0, natural.y);
				// No side past 16384 pixels.
				scale = Math.Min(Math.Max(width / w, height / h), 16384.0 / Math.Max(w, h));
				using IDocReader reader = DocLib.Instance.GetDocReader(_document._data, new PageDimensions(scale));
				using IPageReader page = reader.GetPageReader(_index);
				int pageWidth = page.GetPageWidth(), pageHeight = page.GetPageHeight();
				byte[] bgra = page.GetImage();
				for (int y = 0; y < target.Size.y; y++)
				{
					for (int x = 0; x < target.Size.x; x++)
					{
						float u = region.x + (x + 0.5f) / target.Size.x * region.width;
						float v = region.y + (y + 0.5f) / target.Size.y * region.height;
						int px = (int)(u * pageWidth), py = pageHeight - 1 - (int)(v * pageHeight);
						color c = color.Clear;
						if (px >= 0 && px < pageWidth && py >= 0 && py < pageHeight)
						{
							int i = (py * pageWidth + px) * 4;
							// The page is white paper under what is drawn on it.
							float a = bgra[i + 3] / 255f;
							c = new color(bgra[i + 2] / 255f * a + 1f - a, bgra[i + 1] / 255f * a + 1f - a, bgra[i] / 255f * a + 1f - a, 1f);
						}
						target.SetPixel(x, y, in c);
					}
				}
			}
		}
	}
}
