namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// Attaches a sky material of the type, set up for a skybox, and a skybox here that shows it.
	/// </summary>
	public M AttachSkybox<M>() where M : Component, ISkyboxMaterial, new()
	{
		M material = AttachComponent<M>();
		if (!material.IsSetupForSkybox)
		{
			material.SetupForSkybox();
		}
		AttachComponent<Skybox>().Material.Target = material;
		return material;
	}
}
