/*
 * Adds an extension method that wraps a progress indicator together with a world in a
 * ProgressIndicatorSynchronousWrapper.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class ProgressIndicatorSynchronousWrapperExtensions
{
	public static IProgressIndicator WrapSynchronously(this IProgressIndicator indicator, World world)
	{
		return new ProgressIndicatorSynchronousWrapper(world, indicator);
	}
}
