/*
 * Builds a developer "create new" menu from a static category tree of named spawn actions, filled
 * once by the static constructor. That tree includes material entries mirrored from the component
 * library's Assets/Materials subtree. OpenCategory rebuilds the UI under _contentRoot with one
 * button per subcategory and per action, and each button carries a path string as its argument.
 * RunAction splits a "category/index" argument and creates a slot in local user space at the
 * dialog's position, inside one undo batch. It runs the chosen action on that slot, raises
 * OnCreated and destroys the dialog's own slot. The Spawn helpers attach components, gizmos and
 * grabbables, and place the result relative to the user.
 */
using System;
using System.IO;
using Elements.Core;
using Elements.Assets;
using SkyFrost.Base;
using Renderite.Shared;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using RenderingMesh = FenrefenEngine.Mesh;
using RenderingBlendMode = FenrefenEngine.BlendMode;

namespace FenrefenEngine;

[Category("UI/Dialogs")]
public partial class DevCreateNewForm : Component, IDeveloperInterface
{
	/// <summary>
	/// One menu entry, either a display name with the action that fills a freshly created slot, or
	/// a spacer.
	/// </summary>
	private struct CategoryItem
	{
		public readonly string name;

		public readonly Action<Slot> action;

		/// <summary>
		/// default(CategoryItem), as added by AddSpacer, has a null name. OpenCategory skips
		/// spacers when drawing, but they still take an element index, so the indices of later
		/// items keep matching GetElement.
		/// </summary>
		public bool IsSpacer => name == null;

		public CategoryItem(string name, Action<Slot> action)
		{
			this.name = name;
			this.action = action;
		}
	}

	/// <summary>
	/// Filler text shown inside the scroll area of the sample UIX canvas.
	/// </summary>
	public const string IPSUM = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Donec fermentum magna sapien. Vestibulum tempus tortor a ante pretium ultricies. In ligula lorem, varius quis malesuada ut, tincidunt at mi. Aenean non ante id ex faucibus convallis ac vitae mauris. Integer ante ex, porta ut sapien et, suscipit semper lorem. Vivamus elementum dui vitae risus gravida fermentum. Quisque aliquet rhoncus nunc, ac sagittis turpis mattis a. Cras rhoncus nunc a tortor egestas, eget posuere elit finibus. In hac habitasse platea dictumst. Maecenas lobortis elit sed neque porta, a mattis mauris mollis. Nunc condimentum augue ullamcorper pretium molestie. Praesent lacus tellus, sagittis eu imperdiet sagittis, tincidunt nec quam. Donec in lorem ac nisl suscipit consectetur at at enim.\n\nMaecenas vitae magna id nunc ultrices interdum finibus commodo nunc. In lorem mi, vehicula molestie tortor luctus, molestie congue nunc. Praesent aliquet mollis rhoncus. Cras rutrum nec augue ac lobortis. Sed viverra justo a laoreet imperdiet. Nam egestas fermentum magna, et varius lectus tempus ac. Vestibulum sed libero nunc. Donec tempus euismod urna vel dapibus. Vivamus nec enim nisi. In feugiat, lectus sed mattis vulputate, augue nisi efficitur turpis, ac vestibulum justo risus nec arcu. Nulla et lorem id nibh consectetur congue. Fusce vel turpis eget magna consectetur semper. Duis suscipit, dui eu suscipit accumsan, nisl mi ullamcorper elit, vitae congue est nunc a libero. Integer eget mi dui. Phasellus vel elit scelerisque, consectetur quam cursus, tincidunt tortor.\n\nOrci varius natoque penatibus et magnis dis parturient montes, nascetur ridiculus mus. Phasellus tempor gravida purus quis volutpat. Suspendisse tortor felis, consequat nec porta in, imperdiet id arcu. Curabitur ut sagittis ligula, eget lacinia nisl. Vestibulum vulputate dui nec metus tincidunt, sed efficitur sapien tempor. Nunc libero nulla, dictum tempor euismod quis, posuere non metus. Aenean enim ligula, luctus sed turpis eget, dapibus tincidunt dolor.\n\nDuis lorem mi, aliquam at maximus vel, scelerisque sit amet ex. Sed quis congue nulla. Sed eu maximus lacus, sed convallis ante. Aliquam ligula lectus, vulputate id est non, semper accumsan arcu. Nam elementum massa velit, sodales dapibus felis porta vel. Fusce a nibh id nibh molestie venenatis. Cras ac tincidunt nisi. Cras gravida molestie risus, in pharetra turpis blandit vitae. Phasellus enim felis, vestibulum in lacus ut, vestibulum lacinia velit.\n\nNullam nec rutrum nisi. Nullam feugiat dui at sollicitudin iaculis. Nulla facilisi. Aenean non fermentum lectus, ac mollis sem. Class aptent taciti sociosqu ad litora torquent per conubia nostra, per inceptos himenaeos. Class aptent taciti sociosqu ad litora torquent per conubia nostra, per inceptos himenaeos. Integer elit enim, euismod non eleifend eu, dignissim sit amet nunc. Nulla eget lacinia turpis.";

	/// <summary>
	/// Shared by every instance of the form and filled by the static constructor; AddAction and
	/// AddSpacer are public, so other code can append entries to it.
	/// </summary>
	private static CategoryNode<CategoryItem> root;

	/// <summary>
	/// Invoked with this form and the new slot after the action has run and the undo batch is
	/// closed.
	/// </summary>
	public readonly SyncDelegate<ItemCreated> OnCreated;

	/// <summary>
	/// OpenCategory hides the Back button when the path it is showing equals this value, so it
	/// marks how far up the user can navigate.
	/// </summary>
	public readonly Sync<string> CategoryRoot;

	/// <summary>
	/// Every child of this slot is destroyed and rebuilt on each OpenCategory call.
	/// </summary>
	protected readonly SyncRef<Slot> _contentRoot;

	/// <summary>
	/// Appends the entry at the end of the subcategory; that position becomes the index the menu
	/// button later sends to RunAction.
	/// </summary>
	public static void AddAction(string path, string name, Action<Slot> action)
	{
		root.GetSubcategory(path).AddElement(new CategoryItem(name, action));
	}

	public static void AddSpacer(string path)
	{
		root.GetSubcategory(path).AddElement(default(CategoryItem));
	}

	/// <summary>
	/// The order of calls within one category sets both button order and element indices; an empty
	/// path places the entry at the root.
	/// </summary>
	static DevCreateNewForm()
	{
		root = new CategoryNode<CategoryItem>((CategoryItem i) => i.name);
		AddAction("", "EmptyObject", SpawnEmpty);
		AddAction("", "ParticleSystem", SpawnParticleSystem);
		AddAction("Text", "Basic", SpawnText);
		AddAction("Text", "Outline", SpawnTextOutLine);
		AddAction("Object", "AvatarCreator", SpawnAvatarCreator);
		AddAction("Object", "Camera", SpawnCamera);
		// Mirror and Portal share SpawnCameraPortal and differ only in the mode passed.
		AddAction("Object", "Mirror", delegate(Slot s)
		{
			SpawnCameraPortal(s, CameraPortal.Mode.Mirror);
		});
		AddAction("Object", "Portal", delegate(Slot s)
		{
			SpawnCameraPortal(s, CameraPortal.Mode.Portal);
		});
		AddAction("Object", "SpawnArea", SpawnSpawnArea);
		AddAction("Object", "SpawnPoint", SpawnSpawnPoint);
		AddAction("Object", "UIXCanvasBlank", SpawnUIXCanvasBlank);
		AddAction("Object", "UIXCanvasSample", SpawnUIXCanvasSample);
		AddAction("Object", "Facet", SpawnFacet);
		AddAction("Object", "ReverbZone", SpawnReverbZone);
		// Passing null leaves the fog material at its defaults, which is the Additive variant.
		AddAction("Object\\FogVolume", "Additive", delegate(Slot s)
		{
			SpawnFogVolume(s, null);
		});
		AddAction("Object\\FogVolume", "Alpha", delegate(Slot s)
		{
			SpawnFogVolume(s, delegate(FogBoxVolumeMaterial fog)
			{
				fog.BlendMode.Value = RenderingBlendMode.Alpha;
				fog.BaseColor.Value = new colorX(0.25f, 1f, 0.75f, 0f);
				fog.AccumulationColor.Value = new colorX(0f, 0f, 0f, 1f);
				fog.SaturationMode.Value = FogBoxVolumeMaterial.Saturation.SaturateAlpha;
			});
		});
		AddAction("Object\\FogVolume", "Multiplicative", delegate(Slot s)
		{
			SpawnFogVolume(s, delegate(FogBoxVolumeMaterial fog)
			{
				fog.BlendMode.Value = RenderingBlendMode.Multiply;
				fog.BaseColor.Value = new colorX(1f, 1f, 1f);
				fog.AccumulationColor.Value = new colorX(-1f, -1f, -1f);
				fog.SaturationMode.Value = FogBoxVolumeMaterial.Saturation.SaturateColor;
				fog.AccumulationRate.Value = 1.5f;
			});
		});
		AddAction("Object\\FogVolume", "Gradient", delegate(Slot s)
		{
			SpawnFogVolume(s, delegate(FogBoxVolumeMaterial fog)
			{
				fog.BlendMode.Value = RenderingBlendMode.Additive;
				fog.ColorMode.Value = FogBoxVolumeMaterial.Color.VerticalGradient;
				fog.BaseColor.Value = colorX.Black;
				fog.AccumulationColorBottom.Value = new colorX(1f, 0f, 0f);
				fog.AccumulationColorTop.Value = new colorX(0f, 1f, 0f);
				fog.SaturationMode.Value = FogBoxVolumeMaterial.Saturation.SaturateColor;
			});
		});
		AddAction("Object", "ReflectionProbe", delegate(Slot s)
		{
			SpawnReflectionProbe(s);
		});
		AddAction("Editor", "UserInspector", delegate(Slot s)
		{
			AttachAndPosition<UserInspector>(s);
		});
		AddAction("Editor", "LightSourcesWizard", delegate(Slot s)
		{
			AttachAndPosition<WorldLightSourcesWizard>(s);
		});
		AddAction("Editor", "TextRendererWizard", delegate(Slot s)
		{
			AttachAndPosition<WorldTextRendererWizard>(s);
		});
		AddAction("Editor", "AssetOptimizationWizard", delegate(Slot s)
		{
			AttachAndPosition<AssetOptimizationWizard>(s);
		});
		AddAction("Editor", "ReflectionProbes", delegate(Slot s)
		{
			AttachAndPosition<ReflectionProbeWizard>(s);
		});
		AddAction("Editor", "CubemapCreator", delegate(Slot s)
		{
			AttachAndPosition<CubemapCreator>(s);
		});
		// These two wizards first try an inventory entity and fall back to attaching the bare
		// component.
		AddAction("Editor", "TexturePackingWizard", delegate(Slot s)
		{
			SpawnEntityOrComponent<TexturePackingWizard>(s, "PlatformUI/TexturePackingWizard");
		});
		AddAction("Editor", "TextureUnpackingWizard", delegate(Slot s)
		{
			SpawnEntityOrComponent<TextureUnpackingWizard>(s, "PlatformUI/TextureUnpackingWizard");
		});
		AddAction("Object\\Legacy UI", "Panel", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyCanvasPanel>(s);
		});
		AddAction("Object\\Legacy UI", "Button", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyButton>(s);
		});
		AddAction("Object\\Legacy UI", "Checkbox", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyCheckbox>(s);
		});
		AddAction("Object\\Legacy UI", "Numeric UpDown", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyNumericUpDown>(s);
		});
		AddAction("Object\\Legacy UI", "Progress Bar", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyProgressBar>(s);
		});
		AddAction("Object\\Legacy UI", "Radio", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyRadio>(s);
		});
		AddAction("Object\\Legacy UI", "Slider", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacySlider>(s);
		});
		AddAction("Object\\Legacy UI", "Text Field", delegate(Slot s)
		{
			AttachComponentWithGrabbable<LegacyTextField>(s);
		});
		AddAction("Object\\Legacy UI", "Horizontal Choice Bar", delegate(Slot s)
		{
			// The choice bar is seeded with three labelled options so it is usable right away.
			LegacyHorizontalChoiceBar legacyHorizontalChoiceBar = AttachComponentWithGrabbable<LegacyHorizontalChoiceBar>(s);
			legacyHorizontalChoiceBar.AddItem().Text.Text.Value = "Option 0";
			legacyHorizontalChoiceBar.AddItem().Text.Text.Value = "Option 1";
			legacyHorizontalChoiceBar.AddItem().Text.Text.Value = "Option 2";
		});
		AddAction("Object\\Legacy UI\\Color Dialog", "RGB", delegate(Slot s)
		{
			AttachColorDialog(s, alpha: false, hdr: false);
		});
		AddAction("Object\\Legacy UI\\Color Dialog", "RGB + Alpha", delegate(Slot s)
		{
			AttachColorDialog(s, alpha: true, hdr: false);
		});
		AddAction("Object\\Legacy UI\\Color Dialog", "HDR", delegate(Slot s)
		{
			AttachColorDialog(s, alpha: false, hdr: true);
		});
		AddAction("Object\\Legacy UI\\Color Dialog", "HDR + Alpha", delegate(Slot s)
		{
			AttachColorDialog(s, alpha: true, hdr: true);
		});
		AddAction("3DModel", "Triangle", delegate(Slot s)
		{
			SpawnMesh(s, typeof(TriangleMesh));
		});
		AddAction("3DModel", "Box", delegate(Slot s)
		{
			SpawnMesh(s, typeof(BoxMesh));
		});
		AddAction("3DModel", "Sphere", delegate(Slot s)
		{
			SpawnMesh(s, typeof(SphereMesh));
		});
		AddAction("3DModel", "Capsule", delegate(Slot s)
		{
			SpawnMesh(s, typeof(CapsuleMesh));
		});
		AddAction("3DModel", "Cone", delegate(Slot s)
		{
			SpawnMesh(s, typeof(ConeMesh));
		});
		AddAction("3DModel", "Cylinder", delegate(Slot s)
		{
			SpawnMesh(s, typeof(CylinderMesh));
		});
		AddAction("3DModel", "Quad", delegate(Slot s)
		{
			SpawnMesh(s, typeof(QuadMesh));
		});
		AddAction("3DModel", "Grid", delegate(Slot s)
		{
			SpawnMesh(s, typeof(GridMesh));
		});
		AddAction("3DModel", "Torus", delegate(Slot s)
		{
			SpawnMesh(s, typeof(TorusMesh));
		});
		AddAction("Collider", "Box", delegate(Slot s)
		{
			SpawnCollider(s, typeof(BoxCollider));
		});
		AddAction("Collider", "Sphere", delegate(Slot s)
		{
			SpawnCollider(s, typeof(SphereCollider));
		});
		AddAction("Collider", "Capsule", delegate(Slot s)
		{
			SpawnCollider(s, typeof(CapsuleCollider));
		});
		AddAction("Collider", "Cylinder", delegate(Slot s)
		{
			SpawnCollider(s, typeof(CylinderCollider));
		});
		AddAction("Collider", "Cone", delegate(Slot s)
		{
			SpawnCollider(s, typeof(ConeCollider));
		});
		AddAction("Collider", "Mesh", delegate(Slot s)
		{
			SpawnCollider(s, typeof(MeshCollider));
		});
		AddAction("Light", "Point", delegate(Slot s)
		{
			SpawnLight(s, LightType.Point);
		});
		AddAction("Light", "Spot", delegate(Slot s)
		{
			SpawnLight(s, LightType.Spot);
		});
		AddAction("Light", "Directional", delegate(Slot s)
		{
			SpawnLight(s, LightType.Directional);
		});
		// Registered last, after every hand-written entry, under the "Materials" category.
		CategoryNode<Type> subcategory = WorkerInitializer.ComponentLibrary.GetSubcategory("Assets/Materials");
		GenerateMaterialCategory(subcategory, "Materials");
	}

	/// <summary>
	/// Spawns the favourite colour picker entity onto the slot inside a task started on it.
	/// </summary>
	private static void AttachColorDialog(Slot s, bool alpha, bool hdr)
	{
		s.StartTask(async delegate
		{
			return await s.SpawnEntity<ColorDialogInterface>(FavoriteEntity.ColorPicker, null);
		});
	}

	/// <summary>
	/// The scalable Grabbable goes on the same slot first; the new component is returned so callers
	/// such as the choice-bar entry can configure it.
	/// </summary>
	private static T AttachComponentWithGrabbable<T>(Slot s) where T : Component, new()
	{
		s.AttachComponent<Grabbable>().Scalable.Value = true;
		return s.AttachComponent<T>();
	}

	/// <summary>
	/// Recurses depth-first: nested categories are registered before this level's elements, and
	/// each level's path gains a backslash and the subcategory name (a library node "Unlit" under
	/// the root becomes "Materials\Unlit"). Each lambda captures its own loop variable, so every
	/// entry spawns its own material type.
	/// </summary>
	private static void GenerateMaterialCategory(CategoryNode<Type> node, string path)
	{
		foreach (CategoryNode<Type> subcategory in node.Subcategories)
		{
			GenerateMaterialCategory(subcategory, path + "\\" + subcategory.Name);
		}
		foreach (Type mat in node.Elements)
		{
			AddAction(path, BeautifyMaterialName(mat.Name), delegate(Slot s)
			{
				SpawnMaterial(s, mat);
			});
		}
	}

	/// <summary>
	/// After BeautifyName, every occurrence of "Material" is removed and outer whitespace trimmed,
	/// so a trailing " Material" disappears from the label.
	/// </summary>
	private static string BeautifyMaterialName(string name)
	{
		return StringHelper.BeautifyName(name).Replace("Material", "").Trim();
	}

	/// <summary>
	/// RunAction has already created and placed the slot, so the empty object only needs the
	/// inspector opened on it.
	/// </summary>
	public static void SpawnEmpty(Slot slot)
	{
		OpenInspector(slot);
	}

	/// <summary>
	/// Awaits the load inside a task on the slot; only a null result from LoadEntity triggers the
	/// fallback component and its placement in front of the user.
	/// </summary>
	private static async void SpawnEntityOrComponent<C>(Slot slot, string path) where C : Component, new()
	{
		await slot.StartTask(async delegate
		{
			if ((await EntityHelper.LoadEntity<C>(slot, slot.Engine.Cloud.Platform.GetInventoryItemUri(path))) == null)
			{
				slot.AttachComponent<C>();
				SlotPositioning.PositionInFrontOfUser(slot, float3.Backward);
			}
		});
	}

	private static void SpawnComponent<T>(Slot slot) where T : Component, new()
	{
		slot.AttachComponent<T>();
	}

	/// <summary>
	/// The gizmo is created with autoDestroy, and the scalable Grabbable makes the text movable and
	/// resizable.
	/// </summary>
	public static void SpawnText(Slot slot)
	{
		TextRenderer textRenderer = slot.AttachComponent<TextRenderer>();
		textRenderer.Text.Value = "Text";
		GizmoHelper.GetGizmo(textRenderer, autoDestroy: true);
		textRenderer.SetupBoxCollider();
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	/// <summary>
	/// The outline material lives on the same slot and is assigned to the renderer before the gizmo
	/// and collider are set up.
	/// </summary>
	public static void SpawnTextOutLine(Slot slot)
	{
		TextRenderer textRenderer = slot.AttachComponent<TextRenderer>();
		TextUnlitMaterial textUnlitMaterial = slot.AttachComponent<TextUnlitMaterial>();
		textUnlitMaterial.OutlineColor.Value = colorX.Black;
		textUnlitMaterial.OutlineThickness.Value = 0.1f;
		textUnlitMaterial.FaceDilate.Value = 0.1f;
		textRenderer.Text.Value = "Text";
		textRenderer.Material.Target = textUnlitMaterial;
		GizmoHelper.GetGizmo(textRenderer, autoDestroy: true);
		textRenderer.SetupBoxCollider();
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	/// <summary>
	/// meshType must implement IAssetProvider of the rendering mesh and derive from ProceduralMesh,
	/// otherwise the casts throw. Every 3DModel entry passes such a type. All of them share one
	/// per-world "DefaultMaterial" created with an empty initializer.
	/// </summary>
	public static void SpawnMesh(Slot slot, Type meshType)
	{
		Component component = slot.AttachComponent(meshType);
		IAssetProvider<RenderingMesh> assetProvider = (IAssetProvider<RenderingMesh>)component;
		PBS_Metallic mat = SharedComponents.GetSharedComponentOrCreate<PBS_Metallic>(slot.World, "DefaultMaterial", delegate
		{
		});
		slot.AttachMesh(assetProvider, mat);
		((ProceduralMesh)component).CreateCollider();
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
		GizmoHelper.GetGizmo(component, autoDestroy: true);
	}

	/// <summary>
	/// The probe is set to Baked with debug visuals on, and the bake runs in a task on the probe
	/// only after four updates have passed.
	/// </summary>
	public static void SpawnReflectionProbe(Slot slot)
	{
		ReflectionProbe probe = slot.AttachComponent<ReflectionProbe>();
		probe.ProbeType.Value = ReflectionProbeType.Baked;
		probe.ShowDebugVisuals.Value = true;
		OpenInspector(slot);
		probe.StartTask(async delegate
		{
			await new Updates(4);
			await probe.BakeAsync();
		});
	}

	/// <summary>
	/// configure runs before AttachMesh, so its settings are in place when the mesh is attached;
	/// both the box and the material get their own gizmo.
	/// </summary>
	public static void SpawnFogVolume(Slot slot, Action<FogBoxVolumeMaterial> configure)
	{
		BoxMesh boxMesh = slot.AttachComponent<BoxMesh>();
		FogBoxVolumeMaterial fogBoxVolumeMaterial = slot.AttachComponent<FogBoxVolumeMaterial>();
		configure?.Invoke(fogBoxVolumeMaterial);
		slot.AttachMesh(boxMesh, fogBoxVolumeMaterial);
		boxMesh.CreateCollider();
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
		GizmoHelper.GetGizmo(boxMesh, autoDestroy: true);
		GizmoHelper.GetGizmo(fogBoxVolumeMaterial, autoDestroy: true);
	}

	/// <summary>
	/// Colliders get only a gizmo, with no visual mesh or Grabbable.
	/// </summary>
	public static void SpawnCollider(Slot slot, Type colliderType)
	{
		Component c = slot.AttachComponent(colliderType);
		GizmoHelper.GetGizmo(c, autoDestroy: true);
	}

	/// <summary>
	/// materialType must implement IAssetProvider of Material for the cast; the material menu
	/// entries pass types from the library's materials category.
	/// </summary>
	public static void SpawnMaterial(Slot slot, Type materialType)
	{
		Component component = slot.AttachComponent(materialType);
		MaterialOrb.ConstructMaterialOrb((IAssetProvider<Material>)component, slot);
		GizmoHelper.GetGizmo(component, autoDestroy: true);
	}

	/// <summary>
	/// The creator is first placed on the floor at the user's root and then turned toward the
	/// user's head.
	/// </summary>
	public static void SpawnAvatarCreator(Slot slot)
	{
		slot.AttachComponent<AvatarCreator>();
		SlotPositioning.FloorAtUserRoot(slot);
		SlotPositioning.PointAtUserHead(slot, float3.Forward);
	}

	/// <summary>
	/// The glow circle on the child "Visual" slot has its radius driven from the generator, so
	/// changing the 4 m radius also resizes the visual.
	/// </summary>
	public static void SpawnSpawnArea(Slot slot)
	{
		CommonSpawnArea commonSpawnArea = slot.AttachComponent<CommonSpawnArea>();
		CirclePointGenerator circlePointGenerator = slot.AttachComponent<CirclePointGenerator>();
		commonSpawnArea.SpawnPointGenerator.Target = circlePointGenerator;
		circlePointGenerator.Radius.Value = 4f;
		Slot visualSlot = slot.AddSlot("Visual");
		LegacyGlowCircle legacyGlowCircle = visualSlot.AttachComponent<LegacyGlowCircle>();
		legacyGlowCircle.Radius.DriveFrom(circlePointGenerator.Radius);
		legacyGlowCircle.Height.Value = 0.2f;
		legacyGlowCircle.Color.Value = new colorX(1f, 0.9f, 0.1f);
		GizmoHelper.GetGizmo(slot);
	}

	/// <summary>
	/// A single-capacity area that places the user at the head node and parents them to it.
	/// </summary>
	public static void SpawnSpawnPoint(Slot slot)
	{
		CommonSpawnArea commonSpawnArea = slot.AttachComponent<CommonSpawnArea>();
		commonSpawnArea.Capacity.Value = 1;
		commonSpawnArea.PositionNode.Value = UserRoot.UserNode.Head;
		commonSpawnArea.ParentUser.Value = true;
		GizmoHelper.GetGizmo(slot);
	}

	/// <summary>
	/// Sets a 1920 by 1080 canvas holding one white panel.
	/// </summary>
	public static void BuildBlankUI(UIBuilder ui)
	{
		ui.Canvas.Size.Value = new float2(1920f, 1080f);
		ui.Panel(colorX.White);
	}

	/// <summary>
	/// Layout trace: a dark backdrop at 0.66 alpha holds a white panel anchored from 0.1 to 0.9,
	/// which is 80% on each axis. A 64-unit header is split 70/30 between a yellow slider section
	/// and a text field. The content is split 30/70 with a 0.05 gap into buttons and scrolling
	/// text.
	/// </summary>
	public static void BuildSampleUI(UIBuilder ui)
	{
		ui.Panel(colorX.Black.SetA(0.66f));
		Image panel = ui.Panel(colorX.White, false);
		panel.RectTransform.AnchorMax.Value = new float2(0.9f, 0.9f);
		panel.RectTransform.AnchorMin.Value = new float2(0.1f, 0.1f);
		ui.HorizontalHeader(64f, out var header, out var content);
		UIBuilder sectionUI = new UIBuilder(header);
		sectionUI.SplitHorizontally(0.7f, out var first, out var second);
		sectionUI = new UIBuilder(first);
		sectionUI.Panel(colorX.Yellow, false);
		sectionUI.Slider(64f, 0.5f);
		sectionUI = new UIBuilder(second);
		sectionUI.TextField("Edit me!");
		sectionUI = new UIBuilder(content);
		sectionUI.Image(new colorX(0.8f, 1f));
		sectionUI.SplitHorizontally(0.3f, out var buttonsArea, out var textArea, 0.05f);
		sectionUI = new UIBuilder(buttonsArea);
		sectionUI.VerticalLayout(8f, 8f);
		for (int i = 0; i < 10; i++)
		{
			// The same builder is reused for every row, so the ten buttons stack in its vertical
			// layout with hues 0, 0.1 up to 0.9.
			UIBuilder rowBuilder = sectionUI;
			string name = $"Button {i}";
			ColorHSV colorHSV = new ColorHSV((float)i * 0.1f, 0.5f, 1f);
			rowBuilder.Button(name, colorHSV.ToRGB());
		}
		sectionUI = new UIBuilder(textArea);
		sectionUI.ScrollArea();
		sectionUI.VerticalLayout(0f, 0f);
		// Minimum-size vertical fitting lets the long text grow past the visible area so the
		// scroll area can scroll it.
		sectionUI.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		sectionUI.Text(IPSUM, 32f);
	}

	/// <summary>
	/// Shares the canvas base with the sample variant and only differs in what is built on top.
	/// </summary>
	public static void SpawnUIXCanvasBlank(Slot slot)
	{
		UIBuilder ui = BuildUIXCanvasBase(slot);
		BuildBlankUI(ui);
	}

	public static void SpawnUIXCanvasSample(Slot slot)
	{
		UIBuilder ui = BuildUIXCanvasBase(slot);
		BuildSampleUI(ui);
	}

	/// <summary>
	/// The tint is halfway between a random hue and white, with alpha 0.73. Nest makes the
	/// placeholder text a child of the padded image.
	/// </summary>
	public static void SpawnFacet(Slot slot)
	{
		Facet facet = slot.AttachComponent<Facet>();
		UIBuilder ui = new UIBuilder(facet.Canvas.Target);
		colorX hue = RandomX.Hue;
		colorX tint = MathX.Lerp(in hue, colorX.White, 0.5f);
		tint = tint.SetA(0.73f);
		ui.Image(in tint).RectTransform.AddFixedPadding(16f);
		ui.Current.Name = "REPLACE THIS";
		ui.Nest();
		LocaleString text = "Replace this with your UI";
		ui.Text(in text, bestFit: true);
	}

	public static void SpawnReverbZone(Slot slot)
	{
		AudioZitaReverb.SetupReverb(slot, 10f, 15f, out var reverb);
		OpenInspector(slot);
	}

	/// <summary>
	/// Places the component's slot in front of the user using a backward facing direction.
	/// </summary>
	public static void AttachAndPosition<C>(Slot slot) where C : Component, new()
	{
		slot.AttachComponent<C>();
		SlotPositioning.PositionInFrontOfUser(slot, float3.Backward);
	}

	/// <summary>
	/// Marks the nearest Canvas above or below this form as a developer canvas.
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();
		Slot.GetComponentInChildrenOrParents<Canvas>()?.MarkDeveloper();
	}

	/// <summary>
	/// Returns early for a destroyed form, because a button press can still arrive after
	/// Slot.Destroy.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void RunAction(IButton button, ButtonEventData eventData, string path)
	{
		if (IsDestroyed)
		{
			UniLog.Warning("Calling RunAction() on a destroyed dialog");
			return;
		}
		// The argument has the form "categoryPath/index": "…/5" gives index 5 from the last
		// segment and the category from the rest. A non-numeric last segment makes int.Parse
		// throw.
		int index = int.Parse(System.IO.Path.GetFileName(path));
		path = PathUtility.GetDirectoryName(path);
		CategoryNode<CategoryItem> subcategory = root.GetSubcategory(path);
		if (subcategory == null)
		{
			return;
		}
		CategoryItem element = subcategory.GetElement(index);
		// The batch opens before the slot is created, so the spawn undo point and everything the
		// action does undo as one step named after the item.
		World.BeginUndoBatch(element.name);
		Slot slot = LocalUserSpace.AddSlot(element.name);
		slot.CreateSpawnUndoPoint();
		// The new slot starts at the dialog's position and faces the user before the action may
		// move it.
		slot.GlobalPosition = Slot.GlobalPosition;
		SlotPositioning.PointAtUserHead(slot, float3.Backward);
		element.action(slot);
		World.EndUndoBatch();
		OnCreated.Target?.Invoke(this, slot);
		// Destroying the form's slot makes the dialog single-use after a successful creation.
		Slot.Destroy();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void ReturnToCategory(IButton button, ButtonEventData eventData, string path)
	{
		// Used by the Back button, whose argument is the parent category's path.
		OpenCategory(path);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void NestIntoCategory(IButton button, ButtonEventData eventData, string path)
	{
		// Used by subcategory buttons, whose argument is that subcategory's own path.
		OpenCategory(path);
	}

	/// <summary>
	/// An unknown path falls back to the root with an empty path. The list then shows Back when
	/// allowed, subcategories in yellow, then items. Item buttons carry categoryPath + "/" + i, and
	/// spacers are skipped without shifting i.
	/// </summary>
	public void OpenCategory(string path)
	{
		CategoryNode<CategoryItem> categoryNode = root.GetSubcategory(path);
		if (categoryNode == null)
		{
			categoryNode = root;
			path = "";
		}
		_contentRoot.Target.DestroyChildren();
		UIBuilder ui = new UIBuilder(_contentRoot.Target);
		RadiantUI_Constants.SetupEditorStyle(ui);
		ui.Style.ButtonTextAlignment = Alignment.MiddleLeft;
		ui.Panel();
		ui.ScrollArea(Alignment.TopCenter);
		ui.VerticalLayout(4f, childAlignment: Alignment.TopCenter).ForceExpandHeight.Value = false;
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		ui.Style.MinHeight = 32f;
		// Compares the requested path, not GetPath, against CategoryRoot.
		if (categoryNode.Parent != null && path != CategoryRoot.Value)
		{
			ui.Button<string>("CreateNew.Back".AsLocaleKey(), RadiantUI_Constants.Sub.RED, ReturnToCategory, categoryNode.Parent.GetPath());
		}
		foreach (CategoryNode<CategoryItem> subcategory in categoryNode.Subcategories)
		{
			ui.Button<string>(GetLocalized(path, subcategory.Name), RadiantUI_Constants.Sub.YELLOW, NestIntoCategory, subcategory.GetPath());
		}
		string categoryPath = categoryNode.GetPath();
		for (int i = 0; i < categoryNode.ElementCount; i++)
		{
			CategoryItem element = categoryNode.GetElement(i);
			if (!element.IsSpacer)
			{
				ui.Button<string>(GetLocalized(categoryPath, element.name), null, RunAction, categoryPath + "/" + i);
			}
		}
	}

	/// <summary>
	/// A lookup that returns the key unchanged is treated as missing, and the raw name is shown
	/// instead.
	/// </summary>
	private string GetLocalized(string path, string name)
	{
		string localeKey = ConvertToLocalePath(path, name);
		string localized = LocaleHelper.GetLocalized(this, localeKey);
		if (localized == localeKey)
		{
			return name;
		}
		return localized;
	}

	/// <summary>
	/// Only forward slashes become dots, and one leading and one trailing dot are trimmed.
	/// "/Object/FogVolume/" with "Alpha" becomes "CreateNew.Object.FogVolume.Alpha". "/" trims to
	/// empty, giving "CreateNew.Alpha", the same as a blank path.
	/// </summary>
	private static string ConvertToLocalePath(string path, string name)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			return "CreateNew." + name;
		}
		path = path.Replace("/", ".");
		if (path.StartsWith("."))
		{
			path = path.Substring(1);
		}
		if (path.EndsWith("."))
		{
			path = path.Substring(0, path.Length - 1);
		}
		if (path.Length > 0)
		{
			path = path + "." + name;
		}
		else
		{
			path = name;
		}
		return "CreateNew." + path;
	}
}
