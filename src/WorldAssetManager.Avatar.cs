namespace FenrefenEngine;

public partial class WorldAssetManager
{
	/// <summary>
	/// The world's shared black to white gradient texture, made on first use.
	/// </summary>
	public IAssetProvider<ITexture2D> GradientMaterial => World.GetSharedComponentOrCreate("GradientMaterial", delegate(StaticTexture2D t)
	{
		t.URL.Value = OfficialAssets.Graphics.Gradients.Horizontal_BlackToWhite;
	});
}
