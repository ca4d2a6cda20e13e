/*
 * Material provider that lists its material properties and marks their initialization as complete.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IMaterialProviderBase
{
	bool PropertiesInitialized { get; }

	List<MaterialProperty> GetMaterialProperties();

	void PropertyInitializationComplete();
}
