/*
 * Vertical stacking layout. DistributeElements places the children one after another from the top
 * along the vertical axis. Across the horizontal axis, each child is sized and aligned on its own
 * within the padded width.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.UIX
{
    [Category(new string[]
    {
        "UIX/Layout"
    })]
    [OldTypeName("FenrefenEngine.UI.VerticalLayoutGroup", null)]
    public class VerticalLayout : DirectionalLayout
    {
        protected override LayoutDirection ElementDirection
        {
            get
            {
                return LayoutDirection.Vertical;
            }
        }

        protected override void ComputeHorizontalLayout()
        {
            var localComputeRect = RectTransform.LocalComputeRect;
            var x = localComputeRect.x + _paddingLeft;
            var availableWidth = localComputeRect.width - HorizontalPadding;
            RectTransform.LayoutChildren.ComputeOverlappingHorizontalLayout(x, availableWidth, _forceExpandWidth, _horizontalAlign);
        }

        protected override void ComputeVerticalLayout()
        {
            var localComputeRect = RectTransform.LocalComputeRect;
            var bottom = localComputeRect.y;
            var height = localComputeRect.height;
            var elementData = GetElementData(LayoutDirection.Vertical);
            var totalSize = height - VerticalPadding;
            // Top and any other value map to Start, because offsets are measured downward from the
            // top edge.
            var align = _verticalAlign switch
            {
                LayoutVerticalAlignment.Middle => LayoutHelper.ElementAlign.Middle,
                LayoutVerticalAlignment.Bottom => LayoutHelper.ElementAlign.End,
                LayoutVerticalAlignment.Justify => LayoutHelper.ElementAlign.Justify,
                _ => LayoutHelper.ElementAlign.Start,
            };
            // Offsets begin at the top padding, and the length to split excludes both vertical
            // paddings.
            LayoutHelper.DistributeElements(totalSize, _spacing, _paddingTop, align, elementData, _forceExpandHeight);
            var elementIndex = 0;
            foreach (var rect in RectTransform.LayoutChildren)
            {
                // The element index assumes LayoutChildren yields the same children in the same
                // order as when the element data was built.
                var element = elementData.Elements[elementIndex++];
                // Turns a top-down offset into a bottom-based y. Example: bottom 0, height 100,
                // offset 10 and size 30 give y 60, so the child spans 60 to 90.
                rect.SetVerticalLayoutRect(bottom + height - element.offset - element.size, element.size);
            }
            // Hands back the pooled list borrowed by GetElementData.
            Pool.Return(ref elementData);
        }
    }
}
