/*
 * Uploads a caller-supplied MeshX as a mesh asset on request. Update either awaits a shared
 * completion source or stores a one-shot callback. It then starts the work with a manual update or
 * by marking the component dirty. UploadAssetData copies Mesh into the asset, and
 * OnAssetIntegrated completes whichever waiter is pending. Only one update form can be active at a
 * time.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LocalMeshProvider : LocalAssetProvider<Mesh>
{
	public MeshX Mesh;

	public MeshUploadHint UploadHint;

	private TaskCompletionSource<bool> _currentTask;

	private Action _currentTaskCallback;

	public async Task Update()
	{
		if (_currentTaskCallback != null)
		{
			throw new InvalidOperationException("Update cannot be triggered while there's already active update task with callback");
		}
		// An update that is already waiting for integration is shared: a second caller awaits the
		// same task instead of starting another upload.
		TaskCompletionSource<bool> currentTask = _currentTask;
		if (_currentTask == null)
		{
			currentTask = (_currentTask = new TaskCompletionSource<bool>());
			if (LocalManualUpdate)
			{
				RunManualUpdate();
			}
			else
			{
				MarkChangeDirty();
			}
		}
		await currentTask.Task.ConfigureAwait(continueOnCapturedContext: false);
	}

	public void Update(Action callback)
	{
		// Rejects overlap with either form, because there is only one slot for a pending task and
		// one for a callback.
		if (_currentTaskCallback != null || _currentTask != null)
		{
			throw new InvalidOperationException("The previous update method must complete before calling another");
		}
		_currentTaskCallback = callback;
		if (LocalManualUpdate)
		{
			RunManualUpdate();
		}
		else
		{
			MarkChangeDirty();
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		UploadHint.SetAll(state: false);
	}

	protected override void AssetCreated(Mesh asset)
	{
	}

	protected override void ClearAsset()
	{
	}

	protected override void UpdateAssetData(Mesh asset)
	{
	}

	protected override ValueTask UpdateAssetDataAsync(Mesh asset)
	{
		throw new NotSupportedException();
	}

	protected override void UploadAssetData(AssetIntegrated integratedCallback)
	{
		// With no mesh there is nothing to upload, so integration is reported with false.
		if (Mesh == null)
		{
			integratedCallback(false);
			return;
		}
		MeshUploadHintHelper.SetFromMesh(ref UploadHint, Mesh);
		// Geometry and point data are always flagged, on top of whatever SetFromMesh derived from
		// the mesh.
		UploadHint[MeshUploadHint.Flag.Geometry] = true;
		UploadHint[MeshUploadHint.Flag.PointData] = true;
		Asset.SetFromMeshX(Mesh, UploadHint, null, integratedCallback);
	}

	protected override void OnAssetIntegrated()
	{
		base.OnAssetIntegrated();
		TaskCompletionSource<bool> taskCompletionSource = _currentTask;
		Action currentTaskCallback = _currentTaskCallback;
		// Both fields are cleared before completion, so continuations or the callback can start a
		// new Update without tripping the in-progress checks.
		_currentTask = null;
		_currentTaskCallback = null;
		taskCompletionSource?.SetResult(result: true);
		if (currentTaskCallback != null)
		{
			currentTaskCallback();
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => HighPriorityIntegration, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static LocalMeshProvider __New()
	{
		return new LocalMeshProvider();
	}
}
