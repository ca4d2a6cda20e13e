/*
 * Enum choosing the Perspective camera type, which is zero and the default, or Equirectangular.
 */
namespace FenrefenEngine
{
    public enum StaticCameraType
	{
		Perspective,
		Equirectangular
	}
}
