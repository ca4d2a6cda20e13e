/*
 * Layout controller that places all layout children on top of each other inside its padded rect,
 * not one after another. Its metrics are the largest child min and preferred plus padding, with
 * flexible averaged; they come from LayoutHelper with zero spacing. PrepareCompute copies the
 * synced settings into protected cached fields, and the metric and layout passes read only those
 * copies. A settings change therefore has no effect until PrepareCompute has run again.
 */
using Elements.Core;

namespace FenrefenEngine.UIX
{
    [Category(new string[]
    {
        "UIX/Layout"
    })]
    public class OverlappingLayout : LayoutController
    {
        // Write-only shortcut that splits one Alignment into the horizontal and vertical settings.
        public Alignment ChildAlignment
        {
            set
            {
                HorizontalAlign.Value = value.GetHorizontalLayout();
                VerticalAlign.Value = value.GetVerticalLayout();
            }
        }

        // Write-only shortcut that sets the expand flags of both axes together.
        public bool ForceExpand
        {
            set
            {
                ForceExpandWidth.Value = value;
                ForceExpandHeight.Value = value;
            }
        }

        public readonly Sync<float> PaddingTop;

        public readonly Sync<float> PaddingRight;

        public readonly Sync<float> PaddingBottom;

        public readonly Sync<float> PaddingLeft;

        public readonly Sync<LayoutHorizontalAlignment> HorizontalAlign;

        public readonly Sync<LayoutVerticalAlignment> VerticalAlign;

        public readonly Sync<bool> ForceExpandWidth;

        public readonly Sync<bool> ForceExpandHeight;

        // Cached copies of the synced settings, refreshed in PrepareCompute; the compute methods
        // use these, not the Sync values.
        protected float _paddingTop;

        protected float _paddingRight;

        protected float _paddingBottom;

        protected float _paddingLeft;

        protected LayoutHorizontalAlignment _horizontalAlign;

        protected LayoutVerticalAlignment _verticalAlign;

        protected bool _forceExpandWidth;

        protected bool _forceExpandHeight;

        protected float VerticalPadding
        {
            get
            {
                return _paddingTop + _paddingBottom;
            }
        }

        protected float HorizontalPadding
        {
            get
            {
                return _paddingLeft + _paddingRight;
            }
        }

        public override void EnsureValidMetrics(LayoutDirection direction)
        {
            switch (direction)
            {
                case LayoutDirection.Horizontal:
                    // Spacing is zero because overlapping children have no gaps between them; only
                    // the padding of this axis is added.
                    LayoutHelper.ComputeCombinedMetrics(LayoutHelper.MetricsMode.Largest, direction, RectTransform, HorizontalPadding, 0.0f, ref _minWidth, ref _preferredWidth, ref _flexibleWidth);
                    return;
                case LayoutDirection.Vertical:
                    LayoutHelper.ComputeCombinedMetrics(LayoutHelper.MetricsMode.Largest, direction, RectTransform, VerticalPadding, 0.0f, ref _minHeight, ref _preferredHeight, ref _flexibleHeight);
                    return;
                default:
                    return;
            }
        }

        public override void LayoutRectWidthChanged()
        {
        }

        public override void LayoutRectHeightChanged()
        {
        }

        // Builds one Element per layout child in a list borrowed from the pool; whoever calls it
        // must hand the list back with Pool.Return.
        protected RawValueList<LayoutHelper.Element> GetElementData(LayoutDirection direction)
        {
            var rawValueList = Pool.BorrowRawValueList<LayoutHelper.Element>();
            foreach (var rect in RectTransform.LayoutChildren)
            {
                var rawValueList2 = rawValueList;
                var element = new LayoutHelper.Element(rect.GetMetrics(direction));
                rawValueList2.Add(ref element);
            }
            return rawValueList;
        }

        internal override void ComputeLayout(LayoutDirection direction, int depth, int pass)
        {
            switch (direction)
            {
                case LayoutDirection.Horizontal:
                    ComputeHorizontalLayout();
                    return;
                case LayoutDirection.Vertical:
                    ComputeVerticalLayout();
                    return;
                default:
                    return;
            }
        }

        protected void ComputeHorizontalLayout()
        {
            var localComputeRect = RectTransform.LocalComputeRect;
            // Children span the rect's width minus both side paddings, starting after the left
            // padding.
            var x = localComputeRect.x + _paddingLeft;
            var availableWidth = localComputeRect.width - HorizontalPadding;
            RectTransform.LayoutChildren.ComputeOverlappingHorizontalLayout(x, availableWidth, _forceExpandWidth, _horizontalAlign);
        }

        protected void ComputeVerticalLayout()
        {
            var localComputeRect = RectTransform.LocalComputeRect;
            // Starting at y plus the bottom padding treats y as the rect's lower edge.
            var y = localComputeRect.y + _paddingBottom;
            var availableHeight = localComputeRect.height - VerticalPadding;
            RectTransform.LayoutChildren.ComputeOverlappingVerticalLayout(y, availableHeight, _forceExpandHeight, _verticalAlign);
        }

        // A metric change in any child invalidates this rect's layout on that axis.
        public override void ChildMetricsInvalidated(LayoutDirection direction)
        {
            RectTransform.InvalidateLayout(direction, false);
        }

        protected override void FlagChanges(RectTransform rect)
        {
            rect.MarkChangeDirty();
        }

        // By default children fill the whole padded rect on both axes, and they are centered when
        // expansion is turned off.
        protected override void OnAwake()
        {
            base.OnAwake();
            ForceExpandWidth.Value = true;
            ForceExpandHeight.Value = true;
            HorizontalAlign.Value = LayoutHorizontalAlignment.Center;
            VerticalAlign.Value = LayoutVerticalAlignment.Middle;
        }

        public override void PrepareCompute()
        {
            // Padding is added into both min and preferred size, so a change flags those metrics
            // on the padding's own axis.
            PrepareValue(ref _paddingTop, PaddingTop, LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, false, true);
            PrepareValue(ref _paddingBottom, PaddingBottom, LayoutMetric.MinHeight | LayoutMetric.PreferredHeight, false, true);
            PrepareValue(ref _paddingLeft, PaddingLeft, LayoutMetric.MinWidth | LayoutMetric.PreferredWidth, true, false);
            PrepareValue(ref _paddingRight, PaddingRight, LayoutMetric.MinWidth | LayoutMetric.PreferredWidth, true, false);
            // Alignment and expand flags only affect placement, not size metrics, so no metric is
            // flagged for them.
            PrepareValue(ref _horizontalAlign, HorizontalAlign, null, true, false);
            PrepareValue(ref _verticalAlign, VerticalAlign, null, false, true);
            PrepareValue(ref _forceExpandWidth, ForceExpandWidth, null, true, false);
            PrepareValue(ref _forceExpandHeight, ForceExpandHeight, null, false, true);
        }
    }
}
