/*
 * Plain struct grouping an arc, its layout, a button, an image and a text.
 */
namespace FenrefenEngine.UIX
{
    public struct ArcData
    {
        public OutlinedArc arc;
        public ArcSegmentLayout arcLayout;
        public Button button;
        public Image image;
        public Text text;
    }
}
