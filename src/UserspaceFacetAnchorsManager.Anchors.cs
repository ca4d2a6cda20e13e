using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The anchors' part: one entry per point with its root and workspace, the grids of facets the
/// workspaces start with, and the update that puts each root where the user's avatar holds the
/// point, opening and closing them with an animation.
/// </summary>
public partial class UserspaceFacetAnchorsManager
{
	/// <summary>
	/// Canvas units to meters at a scale of 1: a forearm grid of 42 by 16 cells is about 27 cm long.
	/// </summary>
	private const float CANVAS_SCALE = 0.0002f;

	/// <summary>
	/// One entry per point, in the order of the point's values.
	/// </summary>
	private readonly SyncList<Data> Anchors;

	private static void InitializeHand(Slot slot, FacetAnchorPoint point)
	{
		UserspaceFacetAnchor info = InitFacetAnchor(slot, point);
		InitializeGridContainer(slot, new int2(24, 16), ui => InitFacetBackground(slot, ui, info));
	}

	/// <summary>
	/// A background image under the grid, of the anchor's own material, drawn over whatever is
	/// behind it (the hand or arm the grid lies on).
	/// </summary>
	private static void InitFacetBackground(Slot slot, UIBuilder ui, UserspaceFacetAnchor info)
	{
		UI_UnlitMaterial material = slot.AttachComponent<UI_UnlitMaterial>();
		material.ZTest.Value = ZTest.Always;
		Image image = ui.Image(UserspaceRadiantDash.DEFAULT_BACKGROUND);
		image.Material.Target = material;
		info.BackgroundMaterial.Target = material;
		info.BackgroundImage.Target = image;
	}

	/// <summary>
	/// A canvas on the slot, cells of CELL_SIZE with PADDING around them (none on the view points,
	/// whose grid fills the canvas), built by setup and then filled by a grid of facets. The canvas
	/// lies on the anchor as its point wants it: flat on the top or the bottom of the hand or the
	/// forearm, or facing the user for the view points. With laserPriority the user's laser takes
	/// it before what is behind it.
	/// </summary>
	private static void InitializeGridContainer(Slot slot, int2 cells, Action<UIBuilder> setup, float scale = 1f, bool laserPriority = true)
	{
		FacetAnchorPoint point = slot.GetComponent<UserspaceFacetAnchor>().Point.Value;
		float padding = point.IsView() ? 0f : PADDING;
		float2 size = (float2)cells * CELL_SIZE + new float2(padding * 2f, padding * 2f);
		Slot canvasSlot = slot.AddSlot("Canvas");
		UIBuilder ui = new UIBuilder(canvasSlot, size.x, size.y, CANVAS_SCALE * scale);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		setup(ui);
		PlaceCanvas(canvasSlot, point);
		Slot gridSlot = canvasSlot.AddSlot("Grid");
		gridSlot.AttachComponent<RectTransform>().AddFixedPadding(padding);
		GridContainer grid = gridSlot.AttachComponent<GridContainer>();
		grid.CellCount.Value = cells;
		grid.FacetsRoot.Target = gridSlot.AddSlot("Facets");
		if (laserPriority)
		{
			canvasSlot.AttachComponent<UserspaceLaserPriority>();
		}
	}

	private static void PlaceCanvas(Slot canvasSlot, FacetAnchorPoint point)
	{
		if (point.IsView())
		{
			return;
		}
		bool forearm = point is FacetAnchorPoint.LeftForearmTop or FacetAnchorPoint.LeftForearmBottom or FacetAnchorPoint.RightForearmTop or FacetAnchorPoint.RightForearmBottom;
		bool bottom = point is FacetAnchorPoint.LeftHandBottom or FacetAnchorPoint.RightHandBottom or FacetAnchorPoint.LeftForearmBottom or FacetAnchorPoint.RightForearmBottom;
		floatQ rotation = CANVAS_OFFSET;
		if (forearm)
		{
			rotation = (point is FacetAnchorPoint.LeftForearmTop or FacetAnchorPoint.LeftForearmBottom ? FOREARM_ROTATE_LEFT : FOREARM_ROTATE_RIGHT) * rotation;
		}
		float offset = forearm ? ELBOW_FACET_OFFSET : (bottom ? HAND_BOTTOM_FACET_OFFSET : HAND_TOP_FACET_OFFSET);
		if (bottom)
		{
			rotation = BOTTOM_OFFSET * rotation;
			offset = -offset;
		}
		canvasSlot.LocalRotation = rotation;
		canvasSlot.LocalPosition = float3.Up * offset;
	}

	/// <summary>
	/// Each root goes to the pose the user's avatar gives its point, relative to the local user's
	/// root in the avatar's world, carried over into this world. A point is open while the anchors
	/// are used, it has a pose and its override state (else Open) says so; opening and closing
	/// scale it over 1/AnimSpeed seconds. Points without a pose stay hidden, one losing it where it was.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		float step = Time.Delta * AnimSpeed.Value;
		foreach (Data data in Anchors)
		{
			Slot root = data.Root.Target;
			if (root == null)
			{
				continue;
			}
			FacetAnchorPoint point = data.Point.Value;
			(float3 position, floatQ rotation, float scale, bool? overrideState, World world) pose;
			bool hasPose;
			lock (Userspace.FacetAnchorPoses)
			{
				hasPose = Userspace.FacetAnchorPoses.TryGetValue(point, out pose);
			}
			Slot userRoot = hasPose ? pose.world.LocalUser?.Root?.Slot : null;
			bool open = UseFacetAnchors.Value && userRoot != null && (pose.overrideState ?? Open.Value);
			int index = (int)point;
			_openLerp[index] = MathX.Clamp01(_openLerp[index] + (open ? step : -step));
			root.ActiveSelf = _openLerp[index] > 0f;
			if (!root.ActiveSelf || userRoot == null)
			{
				continue;
			}
			root.GlobalPosition = WorldManager.TransferPoint(userRoot.LocalPointToGlobal(in pose.position), pose.world, World);
			root.GlobalRotation = WorldManager.TransferRotation(userRoot.LocalRotationToGlobal(in pose.rotation), pose.world, World);
			root.GlobalScale = WorldManager.TransferScale(userRoot.LocalScaleToGlobal(float3.One * (pose.scale * MathX.SmoothStep(_openLerp[index]))), pose.world, World);
		}
	}
}
