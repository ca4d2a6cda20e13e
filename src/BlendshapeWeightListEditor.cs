/*
 * Edits the blend shape weight list of the SkinnedMeshRenderer nearest above the edited list,
 * labelling each row with that renderer's blend shape name. It hides the reorder and remove
 * buttons and does nothing on reindex. On the authority it also clears the inherited setup flag
 * whenever the renderer's mesh asset changes.
 */
using System.Reflection;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class BlendshapeWeightListEditor : ListEditor
{
	// Static, so it is shared by every instance. It stays null and is looked up again on each
	// access until a renderer target exists.
	private static FieldInfo _cachedFieldInfo;
	protected readonly RelayRef<SkinnedMeshRenderer> _targetSkin;
	private Mesh _setupMesh;

	protected override float LabelSize => 0.3f;

	protected override bool ReorderButtons => false;

	protected override bool RemoveButton => false;

	protected override FieldInfo FieldInfo
	{
		get
		{
			if (_cachedFieldInfo == null)
			{
				_cachedFieldInfo = _targetSkin.Target?.GetSyncMemberFieldInfo("BlendShapeWeights");
			}
			return _cachedFieldInfo;
		}
	}

	protected override void OnChanges()
	{
		if (base.World.IsAuthority)
		{
			Mesh asset = _targetSkin.Target?.Mesh?.Asset;
			// Compares against the asset recorded on the previous change, so a mesh swap resets
			// setup only once. The current asset is then stored for the next comparison.
			if (asset != _setupMesh)
			{
				setup = false;
			}
			_setupMesh = asset;
		}
		base.OnChanges();
	}

	public override void Setup(ISyncList target, Button button)
	{
		base.Setup(target, button);
		_targetSkin.Target = target.FindNearestParent<SkinnedMeshRenderer>();
	}

	protected override string GetElementName(ISyncList list, int index)
	{
		if (_targetSkin.Target == null)
		{
			return "N/A";
		}
		// Falls back to "N/A" both when no renderer is linked and when the renderer returns no
		// name for this index.
		return _targetSkin.Target.BlendShapeName(index) ?? "N/A";
	}

	protected override void OnDispose()
	{
		_setupMesh = null;
		base.OnDispose();
	}

	protected override void Reindex()
	{
	}
}
