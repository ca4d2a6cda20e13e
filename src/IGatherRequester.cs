/*
 * Callback object told through AssetGathered that an asset it requested was gathered.
 */
namespace FenrefenEngine;

public interface IGatherRequester
{
	void AssetGathered();
}
