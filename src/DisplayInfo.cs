/*
 * Each common update, in the userspace world with desktop enabled, copies the properties of the
 * display at DisplayIndex to the outputs. When no display exists at that index, the outputs become
 * zero, default or false.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Input/Desktop" })]
public class DisplayInfo : Component
{
	public readonly Sync<int> DisplayIndex;

	public readonly RawOutput<int2> Resolution;

	public readonly RawOutput<int2> Offset;

	public readonly RawOutput<float2> DPI;

	public readonly RawOutput<double> RefreshRate;

	public readonly RawOutput<RectOrientation> Orientation;

	public readonly RawOutput<bool> IsPrimary;

	protected override void OnCommonUpdate()
	{
		// In any other world, or with desktop disabled, the outputs keep whatever values they last
		// had.
		if (base.World != Userspace.UserspaceWorld || (Engine.Config?.DisableDesktop).GetValueOrDefault())
		{
			return;
		}
		Display display = base.InputInterface.TryGetDisplay(DisplayIndex.Value);
		Resolution.Value = display?.Resolution ?? int2.Zero;
		Offset.Value = display?.Offset ?? int2.Zero;
		DPI.Value = display?.DPI ?? float2.Zero;
		Orientation.Value = display?.Orientation ?? default(RectOrientation);
		RefreshRate.Value = display?.RefreshRate ?? 0.0;
		IsPrimary.Value = display?.IsPrimary ?? false;
	}
}
