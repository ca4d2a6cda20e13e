/*
 * Reports supported schemes into a list and checks whether a scheme is a supported session scheme.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface INetworkManagerManager
{
	void GetSupportedSchemes(List<string> schemes);

	bool IsSupportedSessionScheme(string scheme);
}
