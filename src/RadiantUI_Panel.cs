using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	/// <summary>
	/// Layout sizes in float units. For example, a bar padded on both sides totals 80 + 2 × 16 =
	/// 112.
	/// </summary>
	public static class RadiantUI_Panel
	{
		public const float BAR_SIZE = 80f;

		public const float SPACING = 8f;

		public const float PADDING = 16f;
	}
}
