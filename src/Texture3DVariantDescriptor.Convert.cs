namespace FenrefenEngine;

public partial class Texture3DVariantDescriptor
{
	/// <summary>
	/// A loaded volume serves another request in place when it is stored the same way and has the
	/// same size and preprocessing; sampling settings are changed on the renderer.
	/// </summary>
	public bool CanConvertTo(Texture3DVariantDescriptor descriptor)
	{
		return TextureVariantDescriptorHelper.CanConvertTo(this, descriptor) && Resolution == descriptor.Resolution && ColorPreprocess == descriptor.ColorPreprocess && AlphaPreprocess == descriptor.AlphaPreprocess;
	}
}
