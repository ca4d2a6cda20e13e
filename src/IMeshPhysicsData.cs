/*
 * Versioned physics data for a mesh, which is kept up to date for a requester and freed by
 * version.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public interface IMeshPhysicsData
{
	Mesh Mesh { get; }

	bool DataReady { get; }

	int DataVersion { get; }

	void Initialize(Mesh mesh);

	void EnsureUpToDate(IMeshPhysicsDataRequester requester);

	void FreeData(int version);
}
