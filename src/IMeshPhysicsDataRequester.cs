/*
 * Callback told through MeshPhysicsDataUpdated when the mesh physics data it requested has been
 * updated.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public interface IMeshPhysicsDataRequester
{
	void MeshPhysicsDataUpdated();
}
