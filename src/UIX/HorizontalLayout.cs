/*
 * Lays children out left to right using the cached settings from DirectionalLayout, and stacks
 * them overlapping on the vertical axis.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Layout" })]
[OldTypeName("FenrefenEngine.UI.HorizontalLayoutGroup", null)]
public class HorizontalLayout : DirectionalLayout
{
	protected override LayoutDirection ElementDirection => LayoutDirection.Horizontal;

	protected override void ComputeHorizontalLayout()
	{
		Rect localComputeRect = base.RectTransform.LocalComputeRect;
		float x = localComputeRect.x;
		float width = localComputeRect.width;
		RawValueList<LayoutHelper.Element> elementData = GetElementData(LayoutDirection.Horizontal);
		// Space left for children and spacing. For example, width 200 with padding 10 and 10
		// leaves 180, and offsets start after the left padding.
		float totalSize = width - HorizontalPadding;
		LayoutHelper.ElementAlign align;
		switch (_horizontalAlign)
		{
		// Left, and any other unlisted value, falls to Start.
		default:
			align = LayoutHelper.ElementAlign.Start;
			break;
		case LayoutHorizontalAlignment.Center:
			align = LayoutHelper.ElementAlign.Middle;
			break;
		case LayoutHorizontalAlignment.Right:
			align = LayoutHelper.ElementAlign.End;
			break;
		case LayoutHorizontalAlignment.Justify:
			align = LayoutHelper.ElementAlign.Justify;
			break;
		}
		LayoutHelper.DistributeElements(totalSize, _spacing, _paddingLeft, align, elementData, _forceExpandWidth);
		int index = 0;
		foreach (RectTransform layoutChild in base.RectTransform.LayoutChildren)
		{
			// The indices line up because GetElementData walked the same LayoutChildren in the
			// same order.
			LayoutHelper.Element element = elementData[index++];
			layoutChild.SetHorizontalLayoutRect(x + element.offset, element.size);
		}
		Pool.Return(ref elementData);
	}

	protected override void ComputeVerticalLayout()
	{
		Rect localComputeRect = base.RectTransform.LocalComputeRect;
		// The vertical band starts above the bottom padding, and its height is the rect height
		// minus both paddings.
		float baseOffset = localComputeRect.y + _paddingBottom;
		float size = localComputeRect.height - VerticalPadding;
		LayoutHelper.ComputeOverlappingVerticalLayout(base.RectTransform.LayoutChildren, baseOffset, size, _forceExpandHeight, _verticalAlign);
	}
}
