/*
 * Per-user component that holds a synced list of dynamic bone colliders and four flags for
 * disabling the default head, body and hand colliders, all cleared in OnAwake. When
 * VisualizeColliders is on in the authority's world, a task draws each non-null listed collider
 * every update until the flag goes off. _visualizeRunning keeps a second loop from starting while
 * one runs.
 */
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Dynamic Bones" })]
public class DynamicBonePlayerColliders : UserRootComponent
{
	[NonPersistent]
	public readonly Sync<bool> VisualizeColliders;

	public readonly Sync<bool> DisableDefaultHeadColliders;

	public readonly Sync<bool> DisableDefaultBodyColliders;

	public readonly Sync<bool> DisableDefaultLeftHandColliders;

	public readonly Sync<bool> DisableDefaultRightHandColliders;

	public readonly SyncRefList<IDynamicBoneCollider> Colliders;

	private bool _visualizeRunning;

	protected override void OnAwake()
	{
		base.OnAwake();
		DisableDefaultHeadColliders.Value = false;
		DisableDefaultBodyColliders.Value = false;
		DisableDefaultLeftHandColliders.Value = false;
		DisableDefaultRightHandColliders.Value = false;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (VisualizeColliders.Value && base.World.IsAuthority && !_visualizeRunning)
		{
			StartTask(VisualizeRoutine);
		}
	}

	private async Task VisualizeRoutine()
	{
		_visualizeRunning = true;
		while (VisualizeColliders.Value)
		{
			foreach (IDynamicBoneCollider collider in Colliders)
			{
				collider?.DebugVisualize();
			}
			await default(NextUpdate);
		}
		_visualizeRunning = false;
	}
}
