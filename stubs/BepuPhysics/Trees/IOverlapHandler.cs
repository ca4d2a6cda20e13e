// Stands in for the physics engine (BepuPhysics): receives the leaf pairs whose bounds overlap.
namespace BepuPhysics.Trees;

public interface IOverlapHandler
{
	void Handle(int indexA, int indexB);
}
