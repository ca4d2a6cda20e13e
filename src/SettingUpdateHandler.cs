/*
 * Generic delegate receiving one setting component of type T.
 */
namespace FenrefenEngine
{
	public delegate void SettingUpdateHandler<T>(T setting) where T : SettingComponent;
}
