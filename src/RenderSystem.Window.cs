using System.Threading.Tasks;
using Elements.Assets;

namespace FenrefenEngine;

public partial class RenderSystem
{
	/// <summary>
	/// The icon shown over the app's taskbar entry, and its description; null when cleared. The
	/// headless renderer has no window to show it on.
	/// </summary>
	public Bitmap2D WindowOverlayIcon { get; private set; }

	public string WindowOverlayDescription { get; private set; }

	public Task SetWindowOverlayIcon(Bitmap2D icon, string description)
	{
		WindowOverlayIcon = icon;
		WindowOverlayDescription = description;
		return Task.CompletedTask;
	}

	public Task ClearOverlayIcon() => SetWindowOverlayIcon(null, null);
}
