/*
 * Exposes the reference size of one page of a referenced document asset as an output, recomputed
 * on every change.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Assets/Utility")]
    public class DocumentPageMetadata : Component
    {
        public readonly AssetRef<Document> Document;

        public readonly Sync<int> PageIndex;

        public readonly RawOutput<double2> ReferenceSize;

        protected override void OnAwake()
        {
            base.OnAwake();
            Document.ListenToAssetUpdates = true;
        }

        protected override void OnChanges()
        {
            base.OnChanges();
            var document = Document.Asset?.Data;
            // A missing document or an index outside 0 to PageCount-1 gives no page and so (-1,
            // -1); e.g. PageIndex 3 on a 3-page document is rejected.
            var page = (document == null || PageIndex.Value < 0 || PageIndex.Value >= document.PageCount) ? null : document.GetPage(PageIndex);
            ReferenceSize.Value = page?.ReferenceSize ?? new double2(-1, -1);
        }
    }
}
