/*
 * Asset that carries an integer AssetId for the renderer.
 */
namespace FenrefenEngine;

public interface IRendererAsset : IAsset
{
	int AssetId { get; }
}
