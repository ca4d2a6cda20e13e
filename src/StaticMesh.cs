/*
 * A mesh asset component that offers mesh-editing operations both as public task-returning methods
 * and as inspector buttons, and also builds bone reports. Each editing operation goes through
 * Process, which wraps a MeshX transform in a global task running ProcessAsync. ProcessAsync
 * builds a MeshX from the current asset data and applies the transform on a background thread. It
 * then saves the result to the local database with LZ4 encoding and, back on the world thread,
 * restores the button and points URL at the saved asset, optionally as one undo step. The Readable
 * flag decides when a new variant descriptor is needed.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category("Assets")]
public class StaticMesh : StaticAssetProvider<Mesh, MeshMetadata, MeshVariantDescriptor>
{
	/// <summary>
	/// Synced flag copied into each variant descriptor; changing it makes UpdateVariantDescriptor
	/// hand back a new descriptor.
	/// </summary>
	public readonly Sync<bool> Readable;

	public override EngineAssetClass AssetClass => EngineAssetClass.Mesh;

	public override Type GizmoType => typeof(MeshGizmo);

	protected override async ValueTask<MeshVariantDescriptor> UpdateVariantDescriptor(MeshMetadata metadata,
		MeshVariantDescriptor currentVariant)
	{
		// A fresh descriptor is built when no variant exists yet or its Readable differs from the
		// synced value; a matching variant yields null instead.
		if (currentVariant is null || currentVariant.Readable != Readable.Value)
			return new MeshVariantDescriptor(Readable);
		return null;
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);

		ui.Text("Inspector.Mesh.StatsHeader".AsLocaleKey());
		// This component is attached to the inspector root and targeted at this asset; its counts
		// and channel flags feed the stat texts below.
		var meshMetadata = ui.Root.AttachComponent<MeshAssetMetadata>();
		meshMetadata.Mesh.Target = this;

		// Four int fields holding 1 to 4 supply the numbers shown in the labels of the four
		// bone-trim buttons further down.
		var boneTrimSlot0 = ui.Root.AttachComponent<ValueField<int>>();
		var boneTrimSlot1 = ui.Root.AttachComponent<ValueField<int>>();
		var boneTrimSlot2 = ui.Root.AttachComponent<ValueField<int>>();
		var boneTrimSlot3 = ui.Root.AttachComponent<ValueField<int>>();

		boneTrimSlot0.Value.Value = 1;
		boneTrimSlot1.Value.Value = 2;
		boneTrimSlot2.Value.Value = 3;
		boneTrimSlot3.Value.Value = 4;

		ui.Text("Inspector.Mesh.VertexCount".AsLocaleKey("n", meshMetadata.VertexCount));
		ui.Text("Inspector.Mesh.TriangleCount".AsLocaleKey("n", meshMetadata.TriangleCount));
		ui.Text("Inspector.Mesh.PointCount".AsLocaleKey("n", meshMetadata.PointCount));
		ui.Text("Inspector.Mesh.SubmeshCount".AsLocaleKey("n", meshMetadata.SubmeshCount));
		ui.Text("Inspector.Mesh.BoneCount".AsLocaleKey("n", meshMetadata.BoneCount));
		ui.Text("Inspector.Mesh.BlendshapeCount".AsLocaleKey("n", meshMetadata.BlendshapeCount));
		// Row height is doubled only for the multi-value channel summary and halved right after
		// it, so later rows keep their normal height.
		ui.Style.MinHeight *= 2;
		ui.Text(
			"Inspector.Mesh.ChannelStats".AsLocaleKey(("normals", (object)meshMetadata.HasNormals),
				("tangents", (object)meshMetadata.HasTangents),
				("colors", (object)meshMetadata.HasVertexColors), ("uv0", (object)meshMetadata.HasUV0s),
				("uv1", (object)meshMetadata.HasUV1s),
				("uv2", (object)meshMetadata.HasUV2s), ("uv3", (object)meshMetadata.HasUV3s)));
		ui.Style.MinHeight /= 2;

		ui.Button("Inspector.Mesh.ResaveMesh".AsLocaleKey(), ResaveMesh);

		ui.Button("Inspector.Mesh.RecalculateNormals".AsLocaleKey(), RecalculateNormals);
		ui.Button("Inspector.Mesh.RecalculateNormalsSmooth".AsLocaleKey(), RecalculateNormalsMerged);
		ui.Button("Inspector.Mesh.RecalculateTangentsMikkt".AsLocaleKey(), RecalculateTangentsMikk);
		ui.Button("Inspector.Mesh.RecalculateTangentsSimple".AsLocaleKey(), RecalculateTangentsSimple);

		ui.Button("Inspector.Mesh.RecalculateBlendshapeNormals".AsLocaleKey(), RecalculateBlendshapeNormals);
		ui.Button("Inspector.Mesh.RecalculateBlendshapeNormalsSmooth".AsLocaleKey(), RecalculateBlendshapeNormalsMerged);
		ui.Button("Inspector.Mesh.RecalculateBlendshapeTangentsMikkt".AsLocaleKey(), RecalculateBlendshapeTangentsMikk);
		ui.Button("Inspector.Mesh.FlipNormals".AsLocaleKey(), FlipNormals);

		ui.Button("Inspector.Mesh.ReverseWinding".AsLocaleKey(), ReverseWinding);
		ui.Button("Inspector.Mesh.MakeDualSided".AsLocaleKey(), MakeDualSided);

		ui.Button("Inspector.Mesh.ConvertToFlatShading".AsLocaleKey(), ConvertToFlatShading);
		ui.Button("Inspector.Mesh.ConvertToConvexHull".AsLocaleKey(), ConvertToConvexHull);
		ui.Button("Inspector.Mesh.ConvertToPointCloud".AsLocaleKey(), ConvertToPointCloud);

		ui.Button("Inspector.Mesh.MergeDoubles".AsLocaleKey(), MergeDoubles);
		ui.Button("Inspector.Mesh.StripEmptyBlendshapes".AsLocaleKey(), StripEmptyBlendshapes);
		ui.Button("Inspector.Mesh.MergeBlendshapes".AsLocaleKey(), MergeBlendshapes);
		// Puts the two strip buttons side by side; NestOut then returns to the vertical layout.
		ui.HorizontalLayout();
		ui.Button("Inspector.Mesh.StripBlendshapeNormals".AsLocaleKey(), StripBlendshapeNormals);
		ui.Button("Inspector.Mesh.StripBlendshapeTangents".AsLocaleKey(), StripBlendshapeTangents);
		ui.NestOut();

		ui.Button("Inspector.Mesh.GetBoneList".AsLocaleKey(), GetBoneList);
		ui.Button("Inspector.Mesh.GetBoneData".AsLocaleKey(), GetBoneData);
		ui.Text("Inspector.Mesh.TrimVertexBoneWeightsTo".AsLocaleKey());
		ui.HorizontalLayout();
		// Each trim button passes its fixed count (1 to 4) as the extra argument to
		// TrimBoneWeightCount.
		ui.Button("Inspector.Mesh.BoneTrimCount".AsLocaleKey("n", boneTrimSlot0.Value), TrimBoneWeightCount, 1);
		ui.Button("Inspector.Mesh.BoneTrimCount".AsLocaleKey("n", boneTrimSlot1.Value), TrimBoneWeightCount, 2);
		ui.Button("Inspector.Mesh.BoneTrimCount".AsLocaleKey("n", boneTrimSlot2.Value), TrimBoneWeightCount, 3);
		ui.Button("Inspector.Mesh.BoneTrimCount".AsLocaleKey("n", boneTrimSlot3.Value), TrimBoneWeightCount, 4);
		ui.NestOut();

		ui.HorizontalLayout();
		ui.Text("Inspector.Mesh.UV_Multiplicator".AsLocaleKey());
		var uvMultField = ui.FloatField(float.MinValue, float.MaxValue, 4);
		// Starts at 1 so that pressing the scale button without editing leaves UVs unchanged.
		uvMultField.ParsedValue.Value = 1f;
		// The field itself is passed to ScaleUVs, which reads its parsed value at click time.
		ui.ButtonRef("Inspector.Mesh.ScaleUVs".AsLocaleKey(), null, ScaleUVs, uvMultField);
		ui.NestOut();
	}

	/// <summary>
	/// The public variants pass no button, so there is no label feedback and the undo batch gets a
	/// null description; the change stays undoable by default.
	/// </summary>
	[SyncMethod]
	public Task<bool> RecalculateNormals()
	{
		return Process(m => { m.RecalculateNormals(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateNormalsMerged()
	{
		return Process(m => { m.RecalculateNormalsMerged(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateTangentsSimple()
	{
		return Process(m => { m.RecalculateTangents(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateTangentsMikktspace()
	{
		return Process(m => { m.RecalculateTangentsMikktspace(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateBlendshapeNormals()
	{
		return Process(m => { m.RecalculateBlendshapeNormals(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateBlendshapeNormalsMerged()
	{
		return Process(m => { m.RecalculateBlendshapeNormalsMerged(); }, null);
	}

	[SyncMethod]
	public Task<bool> RecalculateBlendshapeTangentsMikktspace()
	{
		return Process(m => { m.RecalculateBlendshapeTangentsMikktspace(); }, null);
	}

	[SyncMethod]
	public Task<bool> FlipNormals()
	{
		return Process(m => { m.FlipNormals(); }, null);
	}

	[SyncMethod]
	public Task<bool> ReverseWinding()
	{
		return Process(m => { m.ReverseWinding(); }, null);
	}

	[SyncMethod]
	public Task<bool> MakeDualSided()
	{
		return Process(m => { m.MakeDualSided(); }, null);
	}

	[SyncMethod]
	public Task<bool> ConvertToFlatShading()
	{
		return Process(m => { m.ConvertToFlatShading(); }, null);
	}

	[SyncMethod]
	public Task<bool> MergeDoubles()
	{
		return Process(m =>
		{
			// GetMergedDoubles yields a separate mesh, so this lambda returns it and uses the Func
			// overload rather than editing in place; normals are rebuilt on the merged result.
			m = m.GetMergedDoubles();
			m.RecalculateNormals();
			return m;
		}, null);
	}

	[SyncMethod]
	public Task<bool> StripEmptyBlendshapes()
	{
		return Process(m => { m.StripEmptyBlendshapes(); }, null);
	}

	[SyncMethod]
	public Task<bool> MergeBlendshapes()
	{
		return Process(m => { m.MergeBlendshapes(null); }, null);
	}

	[SyncMethod]
	public Task<bool> StripBlendshapeNormals()
	{
		return Process(m => { m.StripBlendshapeNormals(); }, null);
	}

	[SyncMethod]
	public Task<bool> StripBlendshapeTangents()
	{
		return Process(m => { m.StripBlendshapeTangents(); }, null);
	}

	[SyncMethod]
	public Task<bool> TrimBoneWeightCount(int maxBoneCount)
	{
		return Process(m => { m.SortTrimAndNormalizeBoneWeights(0.0001f, maxBoneCount); }, null);
	}

	[SyncMethod]
	public Task<bool> ConvertToConvexHull()
	{
		// GetConvexHull returns a new mesh, which replaces the processed one via the Func
		// overload.
		return Process(m => m.GetConvexHull(), null);
	}

	[SyncMethod]
	public Task<bool> ConvertToPointCloud()
	{
		return Process(m => { m.ConvertToPointCloud(); }, null);
	}

	[SyncMethod]
	public Task<bool> TranslateUVs(float4 offset, float4 scale)
	{
		// Offset is added before scaling: uv (0.5, 0.5, 0, 0) with offset (0.5, 0, 0, 0) and scale
		// (2, 2, 1, 1) becomes (2, 1, 0, 0).
		return Process(m => { m.ForEachUV(uv => ((float4)uv + offset) * scale); }, null);
	}

	[SyncMethod]
	private void ResaveMesh(IButton button, ButtonEventData eventData)
	{
		// The identity transform still goes through the save path, so the unchanged data is
		// written again with LZ4 encoding and URL is repointed at the new copy.
		Process(mesh => mesh, button);
	}

	[SyncMethod]
	private void RecalculateNormals(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateNormals(); }, button);
	}

	[SyncMethod]
	private void RecalculateNormalsMerged(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateNormalsMerged(); }, button);
	}

	[SyncMethod]
	private void RecalculateTangentsSimple(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateTangents(); }, button);
	}

	[SyncMethod]
	private void RecalculateTangentsMikk(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateTangentsMikktspace(); }, button);
	}

	[SyncMethod]
	private void RecalculateBlendshapeNormals(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateBlendshapeNormals(); }, button);
	}

	[SyncMethod]
	private void RecalculateBlendshapeNormalsMerged(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateBlendshapeNormalsMerged(); }, button);
	}

	[SyncMethod]
	private void RecalculateBlendshapeTangentsMikk(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.RecalculateBlendshapeTangentsMikktspace(); }, button);
	}


	[SyncMethod]
	private void FlipNormals(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.FlipNormals(); }, button);
	}

	[SyncMethod]
	private void ReverseWinding(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.ReverseWinding(); }, button);
	}

	[SyncMethod]
	private void MakeDualSided(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.MakeDualSided(); }, button);
	}

	[SyncMethod]
	private void ConvertToFlatShading(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.ConvertToFlatShading(); }, button);
	}

	[SyncMethod]
	private void MergeDoubles(IButton button, ButtonEventData eventData)
	{
		Process(mesh =>
		{
			var fusedMesh = mesh.GetMergedDoubles();
			fusedMesh.RecalculateNormals();
			return fusedMesh;
		}, button);
	}

	[SyncMethod]
	private void StripEmptyBlendshapes(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.StripEmptyBlendshapes(); }, button);
	}

	[SyncMethod]
	private void MergeBlendshapes(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.MergeBlendshapes(null); }, button);
	}

	[SyncMethod]
	private void StripBlendshapeNormals(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.StripBlendshapeNormals(); }, button);
	}

	[SyncMethod]
	private void StripBlendshapeTangents(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.StripBlendshapeTangents(); }, button);
	}

	[SyncMethod]
	private void TrimBoneWeightCount(IButton button, ButtonEventData eventData, int count)
	{
		Process(mesh => { mesh.SortTrimAndNormalizeBoneWeights(0.0001f, count); }, button);
	}

	[SyncMethod]
	private void ConvertToConvexHull(IButton button, ButtonEventData eventData)
	{
		Process(mesh => mesh.GetConvexHull(), button);
	}

	[SyncMethod]
	private void ConvertToPointCloud(IButton button, ButtonEventData eventData)
	{
		Process(mesh => { mesh.ConvertToPointCloud(); }, button);
	}


	/// <summary>
	/// Adds one bone named "Bone" with an identity bind pose and rewrites every raw binding to
	/// weight 1 on bone index 0, with the other three slots set to index -1 and weight 0.
	/// </summary>
	private void AddFauxBone(IButton button, ButtonEventData eventData)
	{
		Process(mesh =>
		{
			var bone = mesh.AddBone("Bone");
			bone.BindPose = float4x4.Identity;
			mesh.HasBoneBindings = true;
			for (int i = 0; i < mesh.RawBoneBindings.Length; i++)
			{
				mesh.RawBoneBindings[i].boneIndex0 = 0;
				mesh.RawBoneBindings[i].boneIndex1 = -1;
				mesh.RawBoneBindings[i].boneIndex2 = -1;
				mesh.RawBoneBindings[i].boneIndex3 = -1;
				mesh.RawBoneBindings[i].weight0 = 1f;
				mesh.RawBoneBindings[i].weight1 = 0f;
				mesh.RawBoneBindings[i].weight2 = 0f;
				mesh.RawBoneBindings[i].weight3 = 0f;
			}
		}, button);
	}

	[SyncMethod]
	private void GetBoneList(IButton button, ButtonEventData eventData)
	{
		// Without loaded data no report is produced.
		if (Asset?.Data is null)
			return;
		var boneReport = new StringBuilder();
		var readBoneMd = Asset.BoneMetadata;
		for (int i = 0; i < Asset.Data.BoneCount; i++)
		{
			var bone = Asset.Data.GetBone(i);
			// Bones whose metadata reports zero vertices are wrapped in red color tags; metadata
			// is indexed with the same bone index as GetBone.
			if (readBoneMd[i].TotalVertexCount == 0)
				boneReport.Append("<color=#f00>");
			boneReport.Append($"{bone.Index}: {bone.Name} - {readBoneMd[i]}\n{bone.BindPose}");
			if (readBoneMd[i].TotalVertexCount == 0)
				boneReport.Append("</color>");
			boneReport.AppendLine("\n-----------------------");
		}

		// The report is spawned as text in the local user space and placed in front of the user.
		var boneReportSlot = LocalUserSpace.AddSlot("Bone List");
		UniversalImporter.SpawnText(boneReportSlot, "Bone List Report", boneReport.ToString());
		SlotPositioning.PositionInFrontOfUser(boneReportSlot, float3.Backward);
	}

	[SyncMethod]
	private void GetBoneData(IButton button, ButtonEventData eventData)
	{
		if (Asset?.Data is null)
			return;
		var boneReport = new StringBuilder();
		foreach (var bone in Asset.Data.Bones)
			boneReport.AppendLine($"{bone.Index}: {bone.Name}\n{bone.BindPose:F4}");
		boneReport.AppendLine();
		// One line per vertex, showing its raw bone binding, after the list of bones and bind
		// poses.
		for (int i = 0; i < Asset.Data.VertexCount; i++)
			boneReport.AppendLine($"{i}:\t{Asset.Data.RawBoneBindings[i]}");

		var boneReportSlot = LocalUserSpace.AddSlot("Bone Data");
		UniversalImporter.SpawnText(boneReportSlot, "Raw Bone Data", boneReport.ToString());
		SlotPositioning.PositionInFrontOfUser(boneReportSlot, float3.Backward);
	}

	[SyncMethod]
	private void ScaleUVs(IButton button, ButtonEventData eventData, FloatTextEditorParser field)
	{
		// The scale is read once here, so edits to the field after the click do not affect the
		// running task.
		var _scale = field.ParsedValue.Value;
		Process(mesh => { mesh.ForEachUV(uv => uv * _scale); }, button);
	}

	/// <summary>
	/// The Action overload adapts an in-place edit to the Func form by returning the same instance,
	/// so both kinds of operation share ProcessAsync.
	/// </summary>
	public Task<bool> Process(Action<MeshX> processFunc, IButton button, bool undoable = true)
		=> StartGlobalTask(async () => await ProcessAsync(m =>
		{
			processFunc(m);
			return m;
		}, button, undoable));

	public Task<bool> Process(Func<MeshX, MeshX> processFunc, IButton button, bool undoable = true)
		=> StartGlobalTask(async () => await ProcessAsync(processFunc, button, undoable));

	private async Task<bool> ProcessAsync(Func<MeshX, MeshX> processFunc, IButton button, bool undoable)
	{
		// Returns false without touching the button when there is no data to process.
		if (Asset?.Data is null)
			return false;

		// The original label is kept so it can be restored afterward; it also names the undo
		// batch, and it is null when no button is given.
		string _description = button?.LabelText;
		if (button != null)
		{
			// The button is disabled while the work runs, so it cannot be clicked again until
			// processing finishes.
			button.LabelText = LocaleHelper.GetLocalized(this, "General.Processing");
			button.Enabled = false;
		}

		// Everything after this runs off the world thread, so the mesh work and the save do not
		// block it.
		await default(ToBackground);

		Uri savedMeshUri = null;
		try
		{
			var mesh = new MeshX(Asset.Data);
			mesh = processFunc(mesh);
			// A null result from the save leads to the false return further down, with URL left
			// unchanged.
			savedMeshUri = await Engine.LocalDB.SaveAssetAsync(mesh, MeshX.Encoding.LZ4).ConfigureAwait(false);
		}
		catch (Exception e)
		{
			// On failure the error is logged with the current URL, and control returns to the
			// world thread before the label is touched. The exception is rethrown, and the button
			// stays disabled with the error text.
			UniLog.Error($"Exception processing mesh {URL.Value}:\n" + e);
			await default(ToWorld);
			if (button != null && !button.IsDestroyed)
				button.LabelText = $"<color=#f00>Error! Check log.</color>";
			throw;
		}

		await default(ToWorld);
		// The inspector may have been closed during processing, so a destroyed button is left
		// alone.
		if (button != null && !button.IsDestroyed)
		{
			button.LabelText = _description;
			button.Enabled = true;
		}

		if (savedMeshUri is null)
			return false;

		if (undoable)
		{
			// Wrapping the URL change in a batch named after the button label makes the edit
			// revertible as a single undo step.
			World.BeginUndoBatch(_description);
			URL.UndoableSet(savedMeshUri);
			World.EndUndoBatch();
		}
		else
		{
			// The non-undoable path assigns URL directly and records no history.
			URL.Value = savedMeshUri;
		}

		return true;
	}
}
