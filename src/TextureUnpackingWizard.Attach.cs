using System.Threading.Tasks;

namespace FenrefenEngine;

public partial class TextureUnpackingWizard
{
	/// <summary>
	/// Once attached beside a texture, the wizard takes that texture as its input when it has none.
	/// </summary>
	private async Task OnAttachAsync()
	{
		await default(NextUpdate);
		if (InputTexture.Target == null)
		{
			InputTexture.Target = Slot.GetComponent<IAssetProvider<ITexture2D>>();
		}
	}
}
