/*
 * Draws strokes as multi-line meshes, one mesh line per configured line style, with point sizes
 * that can follow pen pressure. BeginStrokeGroup makes the group slot, and BeginStroke adds a
 * stroke slot whose MultiLineMesh gets one line per entry of LineStyles, cached by index in
 * _lines. For each sample, AddNewPoint appends a blank entry to the per-point arrays, and
 * UpdatePoint then fills the newest entry from tip position, pressure and style. EndStroke clears
 * the cached lines, and EndStrokeGroup gives every stroke mesh in the group a MeshCollider.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.GeometryLineBrushTip")]
public partial class GeometryLineBrushTool : BrushTool
{
	public class Line : SyncObject
	{
		public readonly Sync<SegmentedBuilder.Topology> Topology;

		public readonly Sync<SegmentedBuilder.Ends> Ends;

		public readonly Sync<SegmentedBuilder.Shading> Shading;

		public readonly Sync<int> Points;

		public readonly Sync<bool> DualSided;

		public readonly Sync<bool> AbsolutePointOffsets;

		public readonly Sync<float2> UVScale;

		public readonly Sync<bool> ScaleUVByCircumference;

		public readonly Sync<bool> PreciseUV;

		public readonly SyncArray<float3> PointOffsets;

		public readonly Sync<LineColorMode> ColorMode;

		public readonly Sync<color> Color;

		public readonly Sync<bool> UseTipRotation;

		public readonly Sync<float> MaxSize;

		public readonly SyncRef<Slot> OverrideTip;

		public readonly SyncRef<Slot> OverrideTipRotation;

		/// <summary>
		/// OnAwake sets both spaces to the local space of this style's own slot by default.
		/// </summary>
		public readonly RootSpace OffsetSpace;

		public readonly RootSpace RotationSpace;

		protected override void OnAwake()
		{
			OffsetSpace.UseLocalSpaceOf(Slot);
			RotationSpace.UseLocalSpaceOf(Slot);
			Topology.Value = SegmentedBuilder.Topology.Polyline;
			Ends.Value = SegmentedBuilder.Ends.Both;
			Shading.Value = SegmentedBuilder.Shading.Normal;
			Points.Value = 6;
			DualSided.Value = false;
			UVScale.Value = float2.One;
			ScaleUVByCircumference.Value = true;
			ColorMode.Value = LineColorMode.MaterialOnly;
			MaxSize.Value = 0.02f;
			Color.Value = global::Elements.Core.color.White;
		}
	}

	public readonly SyncRef<Slot> TipAnchor;

	public readonly SyncList<Line> LineStyles;

	public readonly Sync<ColorProfile> Profile;

	public readonly Sync<bool> UseRelativeMinimumPointDistance;

	public readonly Sync<float> RelativeMinimumPointDistanceRatio;

	public readonly Sync<bool> PressureAffectsSize;

	public readonly SyncRefList<MeshRenderer> MaterialPreviews;

	protected readonly DriveRef<MultiLineMesh> _previewMesh;

	protected readonly FieldDrive<float3> _previewMeshOffset;

	protected readonly SyncRef<Slot> _sizeKnob;

	private float _lastSize;

	private Slot _strokeGroup;

	private Slot _stroke;

	private MultiLineMesh _strokeMesh;

	private MultiLineMesh.Line[] _lines;

	public override int Version => 2;

	protected override float3 DefaultLocalTip
	{
		get
		{
			if (TipAnchor.Target == null)
			{
				return float3.Zero;
			}
			return Slot.GlobalPointToLocal(TipAnchor.Target.GlobalPosition);
		}
	}

	public override floatQ LocalTipRotation
	{
		get
		{
			if (TipAnchor.Target == null)
			{
				return floatQ.Identity;
			}
			return Slot.GlobalRotationToLocal(TipAnchor.Target.GlobalRotation);
		}
	}

	public Line LineStyle
	{
		get
		{
			if (LineStyles.Count == 0)
			{
				// Reading this property adds a default style when the list is empty, so the getter
				// can change synced state.
				LineStyles.Add();
			}
			return LineStyles[0];
		}
	}

	public override float MinimumPointDistance
	{
		get
		{
			if (!UseRelativeMinimumPointDistance.Value)
			{
				return FixedMinimumPointDistance;
			}
			// The distance follows the size of the last written point. With MaxSize 0.02, full
			// pressure and ratio 0.35 it is 0.007, and until a point has been updated _lastSize is
			// 0, so the distance is 0.
			return _lastSize * RelativeMinimumPointDistanceRatio;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		UseRelativeMinimumPointDistance.Value = true;
		RelativeMinimumPointDistanceRatio.Value = 0.35f;
		PressureAffectsSize.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		var debugVisual = ConstructDebugVisual<PBS_Metallic>();
		// Starts the tool with one default style.
		LineStyles.Add();
		MaterialPreviews.Add(debugVisual.visual.GetComponentInChildren<MeshRenderer>());
		Slot tip = debugVisual.tip;
		tip.GlobalPosition = debugVisual.cone.TopPoint;
		TipAnchor.Target = tip;
		Slot slot = Slot.AddSlot("Stroke Preview");
		_previewMeshOffset.Target = slot.Position_Field;
		MultiLineMesh mesh = SlotMeshes.AttachMesh<MultiLineMesh>(slot, CurrentMaterial.Target);
		_previewMesh.Target = mesh;
		HideOnStroke(_previewMesh.Target.Slot);
		MaterialPreviews.Add(mesh.Slot.GetComponent<MeshRenderer>());
		// The ring control's callback drives ChangeSize, so dragging it rescales every style.
		SpawnRingControl().Callback.Target = ChangeSize;
	}

	protected override void ChangeSize(float delta)
	{
		// A delta of 0.1 gives a factor of 1.1, which turns MaxSize 0.02 into 0.022. Points
		// already finished keep the scale they were written with.
		float scaleFactor = 1f + delta;
		foreach (Line lineStyle in LineStyles)
		{
			lineStyle.MaxSize.Value *= scaleFactor;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		foreach (MeshRenderer materialPreview in MaterialPreviews)
		{
			if (materialPreview != null)
			{
				materialPreview.Material.Target = CurrentMaterial.Target;
			}
		}
	}

	protected override Slot BeginStrokeGroup()
	{
		_strokeGroup = CreateStrokeGroupHolder("Brush Strokes");
		return _strokeGroup;
	}

	protected override Slot BeginStroke()
	{
		// With no open group, no stroke is made and null is returned.
		if (_strokeGroup == null)
		{
			return null;
		}
		_stroke = _strokeGroup.AddSlot("Stroke");
		_stroke.GlobalPosition = Tip;
		_strokeMesh = AttachStrokeMesh<MultiLineMesh>(_stroke);
		_strokeMesh.HighPriorityIntegration.Value = true;
		// _lines is sized to match LineStyles, so index i in AddNewPoint and UpdatePoint refers to
		// the mesh line built from style i.
		_lines = _lines.EnsureExactSize(LineStyles.Count);
		for (int i = 0; i < LineStyles.Count; i++)
		{
			MultiLineMesh.Line line = _strokeMesh.Lines.Add();
			Line style = LineStyles[i];
			AssignStyle(style, line);
			_lines[i] = line;
		}
		return _stroke;
	}

	private void AssignStyle(Line style, MultiLineMesh.Line line)
	{
		line.Topology.Value = style.Topology;
		line.Ends.Value = style.Ends;
		line.Shading.Value = style.Shading;
		line.UVScale.Value = style.UVScale;
		line.ScaleUVByCircumference.Value = style.ScaleUVByCircumference;
		line.PreciseUV.Value = style.PreciseUV;
		line.Points.Value = style.Points;
		line.DualSided.Value = style.DualSided;
		line.AbsolutePointOffets.Value = style.AbsolutePointOffsets;
		// Only SingleVertexColor sets one color for the whole line here. ContinuousVertexColor
		// writes per-point colors in UpdatePoint, and MaterialOnly sets none.
		if (style.ColorMode.Value == LineColorMode.SingleVertexColor)
		{
			line.Color.Value = style.Color.Value;
		}
	}

	protected override void AddNewPoint()
	{
		for (int i = 0; i < LineStyles.Count; i++)
		{
			MultiLineMesh.Line line = _lines[i];
			// A missing or disposed line ends the loop, so styles after it get no point either.
			// After EndStroke every entry is null, and the loop stops at once.
			if (line == null || line.IsDisposed)
			{
				break;
			}
			Line lineStyle = LineStyles[i];
			// Positions and Scales grow together. Colors and Orientations grow only under the same
			// style checks that UpdatePoint uses, which keeps the last index of each array in
			// step.
			line.Positions.Append(default(float3));
			line.Scales.Append(0f);
			if (lineStyle.ColorMode.Value == LineColorMode.ContinuousVertexColor)
			{
				line.Colors.Append(default(color));
			}
			if (lineStyle.UseTipRotation.Value)
			{
				line.Orientations.Append(default(floatQ));
			}
		}
	}

	protected override void ParentStroke(Slot target)
	{
		if (_strokeGroup != null)
		{
			_strokeGroup.Parent = target;
		}
	}

	private floatQ StyleGlobalRotation(Line style)
	{
		// An override slot's world rotation takes the place of the tool's tip rotation for this
		// style.
		if (style.OverrideTipRotation.Target != null)
		{
			return style.OverrideTipRotation.Target.GlobalRotation;
		}
		return TipRotation;
	}

	protected override void UpdatePoint()
	{
		for (int i = 0; i < LineStyles.Count; i++)
		{
			MultiLineMesh.Line line = _lines[i];
			if (line == null || line.IsDisposed)
			{
				break;
			}
			Line lineStyle = LineStyles[i];
			// Only the newest entry is rewritten, so AddNewPoint must already have appended the
			// entry for this point.
			int index = line.Positions.Count - 1;
			// With pressure on, half pressure and MaxSize 0.02 give a size of 0.01. With it off,
			// the size equals MaxSize.
			float pointSize = ((!PressureAffectsSize.Value) ? 1f : Pressure.Value) * lineStyle.MaxSize.Value;
			line.Positions[index] = _stroke.GlobalPointToLocal(ComputeGlobalPoint(lineStyle, Position.Value));
			line.Scales[index] = pointSize;
			if (lineStyle.ColorMode.Value == LineColorMode.ContinuousVertexColor)
			{
				line.Colors[index] = lineStyle.Color.Value;
			}
			if (lineStyle.UseTipRotation.Value)
			{
				floatQ globalRotation = StyleGlobalRotation(lineStyle);
				line.Orientations[index] = _stroke.GlobalRotationToLocal(in globalRotation);
			}
			// This is overwritten on each iteration, so after the loop it holds the size for the
			// last style processed, which MinimumPointDistance reads.
			_lastSize = pointSize;
		}
	}

	protected override void EndStroke()
	{
		_strokeMesh.HighPriorityIntegration.Value = false;
		_stroke = null;
		_strokeMesh = null;
		// The entries are cleared but the array is kept, so the next BeginStroke can reuse it, and
		// the loops in AddNewPoint and UpdatePoint see null and stop.
		Array.Clear(_lines, 0, _lines.Length);
	}

	protected override void EndStrokeGroup()
	{
		// Colliders are added only when the group slot still exists and has not been removed.
		if (!(_strokeGroup == null) && !_strokeGroup.IsRemoved)
		{
			List<MultiLineMesh> strokeMeshes = _strokeGroup.GetComponentsInChildren<MultiLineMesh>();
			foreach (MultiLineMesh multiLineMesh in strokeMeshes)
			{
				multiLineMesh.Slot.AttachComponent<MeshCollider>().Mesh.Target = multiLineMesh;
			}
			_strokeGroup = null;
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved at type version 0 (Version is now 2) goes through RunSynchronously. There its
		// size knob and preview mesh slot are passed to HideOnStroke and the size knob reference
		// is cleared.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			RunSynchronously(delegate
			{
				HideOnStroke(_sizeKnob.Target);
				_sizeKnob.Target = null;
				HideOnStroke(_previewMesh.Target.Slot);
			});
		}
	}
}
