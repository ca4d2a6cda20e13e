/*
 * Shared arithmetic for UIX layout controllers. ComputeCombinedMetrics folds the children's size
 * metrics into a parent's metrics, either summing them for stacked children or taking the largest
 * for overlapping ones, then adds padding and gaps. DistributeElements splits a length among
 * Element records built from child metrics in stages: minimums, growth toward preferred, flexible
 * share, optional even expansion, and then alignment into offsets. The two overlapping extensions
 * place every child over the same span, each sized and aligned on its own.
 */
using Elements.Core;

namespace FenrefenEngine.UIX
{
    public static class LayoutHelper
    {
        public enum MetricsMode
        {
            Total,
            Largest
        }

        public enum ElementAlign
        {
            Start,
            Middle,
            End,
            Justify
        }

        /// <summary>
        /// Per-child working record for DistributeElements. min is the starting size, grow is the
        /// extra needed to reach preferred, and flexible is the weight for sharing leftover space;
        /// size and offset are the outputs.
        /// </summary>
        public struct Element
        {
            public Element(LayoutMetrics metrics)
            {
                size = 0f;
                offset = 0f;
                min = metrics.min;
                // Clamped so a preferred below min adds nothing: min 20 and preferred 50 give grow
                // 30, while preferred 10 gives grow 0.
                grow = MathX.Max(0f, metrics.preferred - min);
                flexible = MathX.Max(0f, metrics.flexible);
            }

            public float size;
            public float offset;
            public float min;
            public float grow;
            public float flexible;
        }


        /// <summary>
        /// All three outputs are reset first, so whatever the ref arguments held before is ignored.
        /// </summary>
        public static void ComputeCombinedMetrics(MetricsMode mode, LayoutDirection direction, RectTransform rootRect, float padding, float spacing, ref float minSize, ref float prefSize, ref float flexibleSize)
        {
            minSize = 0f;
            prefSize = 0f;
            flexibleSize = 0f;
            var enumerator = rootRect.LayoutChildren.GetEnumerator();
            var count = 0;
            try
            {
                while (enumerator.MoveNext())
                {
                    var layoutMetrics = enumerator.Current.GetMetrics(direction);
                    switch (mode)
                    {
                        case MetricsMode.Total:
                            minSize = minSize + layoutMetrics.min;
                            prefSize = prefSize + layoutMetrics.preferred;
                            flexibleSize = flexibleSize + layoutMetrics.flexible;
                            break;
                        // Largest takes the maximum min and preferred but still sums flexible,
                        // which is averaged over the child count below.
                        case MetricsMode.Largest:
                            minSize = MathX.Max(minSize, layoutMetrics.min);
                            prefSize = MathX.Max(prefSize, layoutMetrics.preferred);
                            flexibleSize = flexibleSize + layoutMetrics.flexible;
                            break;
                    }
                    count++;
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            // Example: three children with flexible 1, 2 and 0 in Largest mode give 3 / 3 = 1.
            // With no children the division is skipped and flexible stays 0.
            if (mode == MetricsMode.Largest && count > 0)
                flexibleSize /= (float)count;
            // Padding is added once and spacing only between children: four children with spacing
            // 5 add 15, and zero or one child adds none. Flexible gets neither.
            var paddingAndGaps = padding + spacing * (float)MathX.Max(0, count - 1);
            minSize += paddingAndGaps;
            prefSize += paddingAndGaps;
        }

        /// <summary>
        /// remaining tracks unallocated length after spacing. Minimums are applied even if they
        /// exceed totalSize; remaining then goes negative and the grow and flexible stages are
        /// skipped.
        /// </summary>
        public static void DistributeElements(float totalSize, float spacing, float offset, ElementAlign align, RawValueList<Element> elements, bool forceExpand)
        {
            var remaining = totalSize;
            remaining -= spacing * (float)(MathX.Max(elements.Count - 1, 0));
            for (var i = 0; i < elements.Count; i++)
            {
                ref var element = ref elements.Elements[i];
                element.size = element.min;
                remaining -= element.min;
            }
            if (remaining > 0f)
            {
                var totalGrow = 0f;
                for (var j = 0; j < elements.Count; j++)
                    totalGrow += elements.Elements[j].grow;
                if (totalGrow > 0f)
                {
                    // The ratio is capped at 1 so this stage never takes an element past its
                    // preferred size. Example: 30 remaining with total grow 60 gives ratio 0.5,
                    // each element gains half its grow, and remaining drops to 0.
                    var growRatio = MathX.Min(1f, remaining / totalGrow);
                    for (var k = 0; k < elements.Count; k++)
                    {
                        ref var element = ref elements.Elements[k];
                        element.size += element.grow * growRatio;
                    }
                    remaining -= totalGrow * growRatio;
                }
            }
            if (remaining > 0f)
            {
                var totalFlexible = 0f;
                for (var l = 0; l < elements.Count; l++)
                    totalFlexible += elements.Elements[l].flexible;
                if (totalFlexible > 0f)
                {
                    // Leftover length is split by flexible weight and fully used up. Example: 40
                    // left with weights 1 and 3 gives 10 and 30.
                    var flexibleScale = 1f / totalFlexible;
                    for (var m = 0; m < elements.Count; m++)
                    {
                        ref var element = ref elements.Elements[m];
                        element.size += remaining * flexibleScale * element.flexible;
                    }
                    remaining = 0f;
                }
            }
            // Reached with leftover length only when no element has flexible weight; the leftover
            // is split evenly across all elements.
            if (remaining > 0f & forceExpand && elements.Count > 0)
            {
                var evenShare = remaining / elements.Count;
                for (var n = 0; n < elements.Count; n++)
                    elements.Elements[n].size += evenShare;
                remaining = 0f;
            }
            var position = offset;
            // Any length still left decides the start position: Middle centers the run, End pushes
            // it to the far side, Justify widens the gaps, and Start stays at offset. A negative
            // remaining shifts Middle and End backward.
            switch (align)
            {
                case ElementAlign.Middle:
                    position += remaining * 0.5f;
                    break;
                case ElementAlign.End:
                    position += remaining;
                    break;
                case ElementAlign.Justify:
                    // A single element has no gap to widen, so it stays at offset.
                    if (elements.Count >= 2)
                        spacing += remaining / (elements.Count - 1);
                    break;
            }
            // Offsets accumulate, so each element starts after the previous element's size plus
            // the spacing, which Justify may have widened.
            for (var index = 0; index < elements.Count; index++)
            {
                ref var element = ref elements.Elements[index];
                element.offset = position;
                position += element.size + spacing;
            }
        }

        /// <summary>
        /// With forceExpand, every child gets the full width at x. Otherwise a flexible child also
        /// gets the full width, while any other child takes its preferred width clamped to the
        /// available width, never below min, and is aligned within the span.
        /// </summary>
        public static void ComputeOverlappingHorizontalLayout(this EnumerableWrapper<RectTransform, RectTransform.LayoutChildEnumerator> children, float x, float availableWidth, bool forceExpand, LayoutHorizontalAlignment align)
        {
            if (forceExpand)
            {
                foreach (var canvasControl in children)
                    canvasControl.SetHorizontalLayoutRect(x, availableWidth);
            }
            else
            {
                foreach (var canvasControl in children)
                {
                    var metrics = canvasControl.GetMetrics(LayoutDirection.Horizontal);
                    float width;
                    // Example: min 10, preferred 80 and available 50 give width 50. Min 60 with
                    // available 50 gives 60, and spare becomes negative.
                    if (metrics.flexible > 0.0f)
                        width = availableWidth;
                    else
                        width = MathX.Max(metrics.min, MathX.Min(metrics.preferred, availableWidth));
                    var spare = availableWidth - width;
                    var childX = x;
                    // Justify is handled like Center; Left and any other value keep the child at
                    // x.
                    switch (align)
                    {
                        case LayoutHorizontalAlignment.Center:
                        case LayoutHorizontalAlignment.Justify:
                            childX = x + spare * 0.5f;
                            break;
                        case LayoutHorizontalAlignment.Right:
                            childX = x + spare;
                            break;
                    }
                    canvasControl.SetHorizontalLayoutRect(childX, width);
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal method. Top moves the child up by the full spare
        /// height, while Bottom and any other value leave it at y.
        /// </summary>
        public static void ComputeOverlappingVerticalLayout(this EnumerableWrapper<RectTransform, RectTransform.LayoutChildEnumerator> children, float y, float availableHeight, bool forceExpand, LayoutVerticalAlignment align)
        {
            if (forceExpand)
            {
                foreach (var canvasControl in children)
                    canvasControl.SetVerticalLayoutRect(y, availableHeight);
            }
            else
            {
                foreach (var canvasControl in children)
                {
                    var metrics = canvasControl.GetMetrics(LayoutDirection.Vertical);
                    float height;
                    if (metrics.flexible > 0.0f)
                        height = availableHeight;
                    else
                        height = MathX.Max(metrics.min, MathX.Min(metrics.preferred, availableHeight));
                    var spare = availableHeight - height;
                    var childY = y;
                    switch (align)
                    {
                        case LayoutVerticalAlignment.Middle:
                        case LayoutVerticalAlignment.Justify:
                            childY = y + spare * 0.5f;
                            break;
                        case LayoutVerticalAlignment.Top:
                            childY = y + spare;
                            break;
                    }
                    canvasControl.SetVerticalLayoutRect(childY, height);
                }
            }
        }
    }
}
