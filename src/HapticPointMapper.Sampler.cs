using Elements.Core;

namespace FenrefenEngine
{
	public abstract partial class HapticPointMapper
	{
		/// <summary>
		/// A sampler for the point on a local slot under root (this slot when none), sized to the
		/// point; the mapper places it and destroys it when the mapping is cleared.
		/// </summary>
		protected HapticPointSampler CreateSampler(HapticPoint point, Slot root = null)
		{
			HapticPointSampler sampler = (root ?? Slot).AddLocalSlot("HapticPointSampler").AttachComponent<HapticPointSampler>();
			for (int i = 0; i < InputInterface.HapticPointCount; i++)
			{
				if (InputInterface.GetHapticPoint(i) == point)
				{
					sampler.HapticPointIndex.Value = i;
					break;
				}
			}
			if (point.Radius > 0f)
			{
				sampler.Radius.Value = point.Radius;
			}
			sampler.ShowDebugVisual.Value = ShowDebugVisuals.Value;
			_samplers.Add(point, sampler);
			return sampler;
		}
	}
}
