/*
 * Drives interactive tools and gizmos directly in a test world: glue, color, material, line brush,
 * light gizmo, plane slicer, shape and object slicer. Each test places boxes or other targets,
 * attaches the tool, and calls world.Update so the tool sets itself up. It then calls the press,
 * hold and release handlers by hand and checks the scene, often following with world.Undo to check
 * the action is reversed. A tool at the origin reaches targets at z 1 in front of it; a target at
 * z -1 is reached only after turning the tool 180° about up.
 */
using Elements.Core;
using FenrefenEngine.Undo;
using FenrefenEngine;
using Renderite.Shared;
using Xunit;

namespace FenrefenEngine.Tests;

public class ToolsTests
{
	/// <summary>
	/// A box with an unlit material of the color, its collider 0.1 wide, at the position.
	/// </summary>
	private static MeshRenderer AddBox(World world, float3 position, colorX color)
	{
		Slot slot = world.AddSlot("Box");
		slot.LocalPosition = position;
		UnlitMaterial material = slot.AttachComponent<UnlitMaterial>();
		material.TintColor.Value = color;
		slot.AttachMesh<BoxMesh>(material);
		slot.AttachComponent<BoxCollider>().Size.Value = float3.One * 0.1f;
		// The renderer is fetched after AttachMesh, which is what adds it to the slot.
		return slot.GetComponent<MeshRenderer>();
	}

	/// <summary>
	/// Two boxes 0.1 wide at x -0.05 and 0.05 meet at x 0 on z 1, the seam in front of the tool.
	/// </summary>
	[Fact]
	public void GlueTool_DropDriedJoinsTheTwoObjectsItTouches()
	{
		World world = TestEngine.NewWorld();
		MeshRenderer a = AddBox(world, new float3(-0.05f, 0f, 1f), colorX.White);
		MeshRenderer b = AddBox(world, new float3(0.05f, 0f, 1f), colorX.White);
		GlueTool tool = world.AddSlot("Glue Tool").AttachComponent<GlueTool>();
		tool.GlueMode.Value = Glue.Mode.ParentObjects;
		// One update lets the tool set itself up before its handlers are called.
		world.Update();
		// The laser hits the seam between the boxes: the drop lands there and sets on release.
		tool.OnPrimaryPress();
		tool.OnPrimaryRelease();
		// The drop is a Glue component on a root slot named Glue; it is active but has joined
		// nothing yet, so b is still under root.
		Glue glue = world.RootSlot.FindChild("Glue").GetComponent<Glue>();
		Assert.True(glue.Active.Value);
		Assert.Same(world.RootSlot, b.Slot.Parent);
		// Secondary press makes one box the parent of the other and removes the Glue, and b keeps
		// its global position.
		tool.OnSecondaryPress();
		Assert.True(b.Slot.Parent == a.Slot || a.Slot.Parent == b.Slot);
		Assert.True(glue.IsRemoved);
		Assert.True(MathX.Approximately(b.Slot.GlobalPosition, new float3(0.05f, 0f, 1f), 0.0001f));
	}

	[Fact]
	public void ColorTool_TintsThePointedMaterialAndPicksAColor()
	{
		World world = TestEngine.NewWorld();
		MeshRenderer gray = AddBox(world, new float3(0f, 0f, 1f), new colorX(0.4f, 0.4f, 0.4f, 0.5f));
		// The gray box is in front of the tool at z 1; the blue one is behind it at z -1.
		AddBox(world, new float3(0f, 0f, -1f), new colorX(0f, 0f, 1f));
		ColorTool tool = world.AddSlot("Color Tool").AttachComponent<ColorTool>();
		tool.Color.Value = colorX.Red;
		world.Update();
		tool.OnPrimaryPress();
		// Hue and saturation from the tool, value halfway between (0.4 and 1), alpha 1.
		colorX tint = ((UnlitMaterial)gray.Material.Target).TintColor.Value;
		// So the expected rgba is (0.7, 0, 0, 1): at full saturation of red, the value 0.7 sits
		// entirely in the red channel.
		Assert.True(MathX.Approximately(tint.rgba, new float4(0.7f, 0f, 0f, 1f), 0.0001f), tint.ToString());
		// Undo brings the red channel back to its original 0.4.
		world.Undo();
		Assert.Equal(0.4f, ((UnlitMaterial)gray.Material.Target).TintColor.Value.r, 4);
		// A 180° turn about up faces the tool toward the blue box, and a secondary hold followed
		// by an update picks that color into the tool.
		tool.Slot.LocalRotation = floatQ.AxisAngle(float3.Up, 180f);
		tool.OnSecondaryHold();
		world.Update();
		Assert.Equal(new colorX(0f, 0f, 1f), tool.Color.Value);
	}

	/// <summary>
	/// Builds a material tool with a tip 0.1 ahead and a material orb for the given material 0.5
	/// behind. TipReference is set in the callback passed to AttachComponent, and one update runs
	/// before the tool is returned.
	/// </summary>
	private static MaterialTool AddMaterialTool(World world, IAssetProvider<Material> material)
	{
		Slot slot = world.AddSlot("Material Tool");
		Slot tip = slot.AddSlot("Tip");
		tip.LocalPosition = new float3(0f, 0f, 0.1f);
		Slot orbSlot = slot.AddSlot("OrbSlot");
		orbSlot.LocalPosition = new float3(0f, 0f, -0.5f);
		MaterialOrb.ConstructMaterialOrb(material, orbSlot.AddSlot("Orb"));
		MaterialTool tool = slot.AttachComponent<MaterialTool>(true, (MaterialTool t) => t.TipReference.Target = tip);
		world.Update();
		return tool;
	}

	[Fact]
	public void MaterialTool_AppliesTheOrbsMaterialToThePointedRenderer()
	{
		World world = TestEngine.NewWorld();
		MeshRenderer box = AddBox(world, new float3(0f, 0f, 1f), colorX.White);
		IAssetProvider<Material> old = box.Material.Target;
		UnlitMaterial material = world.AddSlot("Material").AttachComponent<UnlitMaterial>();
		MaterialTool tool = AddMaterialTool(world, material);
		// Primary press swaps the pointed box's material for the orb's one; Undo puts the old
		// provider back.
		tool.OnPrimaryPress();
		Assert.Same(material, box.Material.Target);
		world.Undo();
		Assert.Same(old, box.Material.Target);
	}

	[Fact]
	public void MaterialTool_TurningTheAreaRingChangesTheRadiusWithinItsRange()
	{
		World world = TestEngine.NewWorld();
		MaterialTool tool = AddMaterialTool(world, world.AddSlot("Material").AttachComponent<UnlitMaterial>());
		tool.ReplacementMode.Value = AssetToolReplacementMode.Area;
		// Two updates after switching to Area mode let the tip gain its ring control before the
		// test looks it up.
		world.Update();
		world.Update();
		Slot ring = tool.TipReference.Target.FindChild("Ring Control").FindChild("Ring");
		// A quarter turn is a quarter of the rate (0.1).
		ring.LocalRotation = floatQ.AxisAngle(float3.Forward, 90f);
		world.Update();
		// 0.045 is a starting radius of 0.02 plus a quarter of 0.1.
		Assert.Equal(0.045f, tool.AreaRadius.Value, 4);
		// Turned back past the start, it stops at the minimum.
		ring.LocalRotation = floatQ.AxisAngle(float3.Forward, -90f);
		world.Update();
		// 0.02 less 0.025 would be negative, so the radius stops at its minimum of 0.005.
		Assert.Equal(0.005f, tool.AreaRadius.Value, 4);
	}

	[Fact]
	public void MaterialTool_AttachedWithoutATip_SetsUpItsAreaIndicatorOnceGivenOne()
	{
		World world = TestEngine.NewWorld();
		MaterialTool tool = world.AddSlot("Material Tool").AttachComponent<MaterialTool>();
		world.Update();
		// Attached with no tip, the tool has no area indicator; once TipReference is set, the next
		// update creates one under the tip.
		tool.TipReference.Target = tool.Slot.AddSlot("Tip");
		world.Update();
		Assert.NotNull(tool.TipReference.Target.FindChild("Area Indicator"));
	}

	[Fact]
	public void GeometryLineBrush_SizeRingScalesTheLineItDraws()
	{
		World world = TestEngine.NewWorld();
		GeometryLineBrushTool brush = world.AddSlot("Brush").AttachComponent<GeometryLineBrushTool>();
		world.Update();
		// A quarter turn of the size ring grows the line by a quarter.
		Slot ring = brush.Slot.FindChild("Ring Control").FindChild("Ring");
		ring.LocalRotation = floatQ.AxisAngle(float3.Forward, 90f);
		world.Update();
		Assert.Equal(0.025f, brush.LineStyle.MaxSize.Value, 4);
		// Press, move 0.1 along x, hold and release draw one stroke of two points, the second at
		// the new size.
		brush.OnPrimaryPress();
		brush.Slot.LocalPosition = new float3(0.1f, 0f, 0f);
		brush.OnPrimaryHold();
		brush.OnPrimaryRelease();
		// Strokes go under a slot named Brush Strokes, found anywhere below root with the
		// predicate overload.
		MultiLineMesh mesh = world.RootSlot.FindChild((Slot s) => s.Name == "Brush Strokes").GetComponentInChildren<MultiLineMesh>();
		Assert.Equal(2, mesh.Lines[0].Positions.Count);
		Assert.Equal(0.025f, mesh.Lines[0].Scales[1], 4);
	}

	[Fact]
	public void GeometryLineBrush_ContinuousVertexColorGivesEveryPointTheStyleColor()
	{
		World world = TestEngine.NewWorld();
		GeometryLineBrushTool brush = world.AddSlot("Brush").AttachComponent<GeometryLineBrushTool>();
		// No update runs before the press, so the brush draws straight from its first style as set
		// here.
		brush.LineStyles[0].ColorMode.Value = LineColorMode.ContinuousVertexColor;
		brush.LineStyles[0].Color.Value = color.Red;
		brush.OnPrimaryPress();
		brush.Slot.LocalPosition = new float3(0.1f, 0f, 0f);
		brush.OnPrimaryHold();
		brush.OnPrimaryRelease();
		MultiLineMesh mesh = world.RootSlot.FindChild((Slot s) => s.Name == "Brush Strokes").GetComponentInChildren<MultiLineMesh>();
		// ContinuousVertexColor gives each of the stroke's two points the style's color.
		Assert.Equal(2, mesh.Lines[0].Colors.Count);
		Assert.Equal(color.Red, mesh.Lines[0].Colors[0]);
		Assert.Equal(color.Red, mesh.Lines[0].Colors[1]);
	}

	[Fact]
	public void LightGizmo_ShowsTheLightsTypeAndItsRimSetsTheSpotAngle()
	{
		World world = TestEngine.NewWorld();
		Light light = world.AddSlot("Light").AttachComponent<Light>();
		light.Slot.LocalPosition = new float3(1f, 0f, 0f);
		// The gizmo sits on the light's position and shows only the icon for the light's current
		// type.
		LightGizmo gizmo = (LightGizmo)light.GetGizmo();
		world.Update();
		Assert.True(gizmo.Slot.FindChild("PointIcon").ActiveSelf);
		Assert.False(gizmo.Slot.FindChild("SpotIcon").ActiveSelf);
		light.LightType.Value = LightType.Spot;
		world.Update();
		Assert.False(gizmo.Slot.FindChild("PointIcon").ActiveSelf);
		Assert.True(gizmo.Slot.FindChild("SpotIcon").ActiveSelf);
		Assert.Equal(new float3(1f, 0f, 0f), gizmo.Slot.GlobalPosition);
		// The rim handle moved to 1 across at 1 along the light's forward opens the cone to 90.
		ConeGizmo cone = gizmo.Slot.FindChild("SpotGizmo").GetComponent<ConeGizmo>();
		Slot rim = cone.Slot.FindChild("Rim");
		// Converting through the rim's parent places the rim at global (2,0,1), which is 1 across
		// and 1 along from the light at (1,0,0); the spot angle is read with no update in between.
		rim.LocalPosition = rim.Parent.GlobalPointToLocal(new float3(2f, 0f, 1f));
		Assert.Equal(90f, light.SpotAngle.Value, 3);
	}

	[Fact]
	public void VolumePlaneSlicer_TurnedOnJoinsTheVisualizersNearbyOnce()
	{
		World world = TestEngine.NewWorld();
		Slot volume = world.AddSlot("Volume");
		SlicingVolumeVisualizer visualizer = volume.AttachComponent<SlicingVolumeVisualizer>();
		volume.AddSlot("A").AttachComponent<BoxCollider>();
		volume.AddSlot("B").AttachComponent<BoxCollider>();
		// A second visualizer with a collider sits 5 away, so it should not gain the slicer.
		world.AddSlot("Far").AttachComponent<SlicingVolumeVisualizer>().Slot.AttachComponent<BoxCollider>().Slot.LocalPosition = new float3(5f, 0f, 0f);
		VolumePlaneSlicer slicer = world.AddSlot("Plane").AttachComponent<VolumePlaneSlicer>();
		world.Update();
		// Turned on, the plane joins what is near it.
		slicer.Mode.Value = VolumePlaneMode.Slice;
		// Switching the mode alone registers the slicer with the near visualizer, with no update
		// in between.
		Assert.Equal(1, visualizer.Slicers.Count);
		// Registering again leaves a single entry, so repeated registration adds no duplicates.
		slicer.RegisterWithNearbyVisualizers();
		Assert.Equal(1, visualizer.Slicers.Count);
		Assert.Same(slicer, visualizer.Slicers[0]);
	}

	[Fact]
	public void ShapeTool_PressSpawnsTheActiveShapeAtTheTip_SecondaryCyclesTheShape()
	{
		World world = TestEngine.NewWorld();
		ShapeTool tool = world.AddSlot("Shape Tool").AttachComponent<ShapeTool>();
		tool.Slot.LocalPosition = new float3(1f, 0f, 0f);
		world.Update();
		tool.OnPrimaryPress();
		tool.OnPrimaryRelease();
		Slot cube = world.RootSlot.FindChild("Cube");
		// The cube appears at the tool's tip, its mesh and collider sizes match, and it is
		// grabbable and scalable.
		Assert.True(MathX.Approximately(cube.GlobalPosition, tool.Tip, 0.0001f));
		Assert.Equal(cube.GetComponent<BoxMesh>().Size.Value, cube.GetComponent<BoxCollider>().Size.Value);
		Assert.True(cube.GetComponent<Grabbable>().Scalable.Value);
		// Undo removes the spawned cube.
		world.Undo();
		Assert.True(cube.IsRemoved);
		// The saved tool holds a preview per shape (protected list): only the active one shows.
		SyncList<SyncRef<Slot>> previews = (SyncList<SyncRef<Slot>>)typeof(ShapeTool).GetField("shapes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tool);
		foreach (ShapeTool.Shape shape in System.Enum.GetValues<ShapeTool.Shape>())
		{
			// One preview slot per enum value, added in enum order, so index 1 holds the second
			// shape's preview.
			previews.Add().Target = tool.Slot.AddSlot(shape.ToString());
		}
		// Secondary press moves on to Sphere and shows only that shape's preview.
		tool.OnSecondaryPress();
		Assert.Equal(ShapeTool.Shape.Sphere, tool.ActiveShape);
		Assert.True(previews[1].Target.ActiveSelf);
		Assert.False(previews[0].Target.ActiveSelf);
	}

	[Fact]
	public void ObjectSlicerTool_PressMakesThePointedMaterialsSliceMaterialsThatASlicerCuts()
	{
		World world = TestEngine.NewWorld();
		Slot box = world.AddSlot("Box");
		box.LocalPosition = new float3(0f, 0f, 1f);
		PBS_Metallic metallic = box.AttachComponent<PBS_Metallic>();
		metallic.AlbedoColor.Value = colorX.Green;
		box.AttachMesh<BoxMesh>(metallic);
		MeshRenderer renderer = box.GetComponent<MeshRenderer>();
		box.AttachComponent<BoxCollider>().Size.Value = float3.One * 0.1f;
		// The slicer tool sits at the origin facing the PBS_Metallic box at z 1.
		ObjectSlicerTool tool = world.AddSlot("Slicer Tool").AttachComponent<ObjectSlicerTool>();
		world.Update();
		tool.OnPrimaryPress();
		// The press replaces the renderer's material with a PBS_SliceMetallic that keeps the green
		// albedo, and adds a root slot named Slicer.
		PBS_SliceMetallic slice = Assert.IsType<PBS_SliceMetallic>(renderer.Material.Target);
		Assert.Equal(colorX.Green, slice.AlbedoColor.Value);
		Slot slicer = world.RootSlot.FindChild("Slicer");
		slicer.LocalPosition = new float3(0f, 0.02f, 1f);
		// After the slicer moves, an update carries its position and forward into the slice
		// material's single slicer entry.
		world.Update();
		Assert.Equal(1, slice.Slicers.Count);
		Assert.True(MathX.Approximately(slice.Slicers[0].Position.Value, new float3(0f, 0.02f, 1f), 0.0001f));
		Assert.True(MathX.Approximately(slice.Slicers[0].Normal.Value, slicer.Forward, 0.0001f));
	}
}
