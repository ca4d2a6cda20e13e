/*
 * Copies SourceColor into InvertedColor on every change. When loading version 0 data, it first
 * passes SourceColor through DebugFieldAdapter, which inverts its RGB.
 */
using System;
using System.Text;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugFieldAdapterTest : Component
{
	public const bool IS_NEW_VERSION = true;

	public readonly Sync<colorX> InvertedColor;

	public readonly Sync<colorX> SourceColor;

	public override int Version => 1;

	protected override void OnChanges()
	{
		base.OnChanges();
		InvertedColor.Value = SourceColor.Value;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only data saved with type version 0 is converted, and version 1 data loads unchanged.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.Convert<DebugFieldAdapter, colorX>(SourceColor);
		}
	}
}
