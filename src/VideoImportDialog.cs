/*
 * Presents a menu-driven import dialog for videos and turns the user's choice into components on a
 * slot. The root menu either fixes the video kind with no stereo layout and imports at once, or
 * records the kind and opens a submenu for the stereo layout or the depth preset, whose buttons
 * complete the choice and import. The three choices live in fields that OnAwake resets, and each
 * preset handler does nothing unless CanInteract is true. ImportAsync takes the same three choices
 * as arguments. It attaches a player for the item's URI, waits an update, then wires the player's
 * texture into a material picked by the video kind.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new[] { "UI/Dialogs" })]
public partial class VideoImportDialog : ImportDialog
{
    // Kind of projection to build. ImportAsync tests Sphere360, Sphere180 and Regular in turn, so
    // Depth, or any other value, lands in the depth-material branch.
    private enum VideoType
    {
        Regular = 0,
        Sphere360 = 1,
        Sphere180 = 2,
        Depth = 3
    }

    // Arrangement of colour and depth within one video frame, applied to the depth material in
    // ImportAsync.
    private enum DepthPreset
    {
        Default = 0,
        PFCaptureVertical = 1,
        PFCaptureHorizontal = 2,
        Holofix = 3
    }

    // Kind chosen at the root menu; the stereo and depth submenus leave it as it was set there.
    private readonly Sync<VideoType> _videoType;

    // Stereo layout: presets that import straight from the root menu set it to None, while the
    // others leave it for the layout submenu to pick.
    protected readonly Sync<StereoLayout> _stereoLayout;

    // Depth preset; ImportAsync consults its depth argument only in the depth branch, and the
    // non-depth presets never change it.
    private readonly Sync<DepthPreset> _depthPreset;

    protected override LocaleString Title => "Importer.Video.Title".AsLocaleKey();

    protected override void OnAwake()
    {
        base.OnAwake();
        // Starts from a regular, non-stereo, default-depth choice so every field holds a defined
        // value before any button is pressed.
        _videoType.Value = VideoType.Regular;
        _stereoLayout.Value = StereoLayout.None;
        _depthPreset.Value = DepthPreset.Default;
    }

    [SyncMethod(typeof(Action<UIBuilder>), new string[] { })]
    protected override void OpenRoot(UIBuilder ui)
    {
        // The builder returned by SetupSection replaces ui, so the vertical layout and the buttons
        // below go into that section.
        ui = SetupSection(ui, "Importer.Video.Prompt".AsLocaleKey(), backButton: false);
        SetupVertical(ui);
        // Of these seven presets, three import straight away (regular, 360, 180), three open the
        // layout submenu and one opens the depth submenu.
        ui.Button("Importer.Video.Regular".AsLocaleKey(), Preset_Video);
        ui.Button("Importer.Video.360".AsLocaleKey(), Preset_360);
        ui.Button("Importer.Video.Stereo".AsLocaleKey(), Preset_StereoVideo);
        ui.Button("Importer.Video.Stereo360".AsLocaleKey(), Preset_Stereo360);
        ui.Button("Importer.Video.Depth".AsLocaleKey(), Preset_Depth);
        ui.Button("Importer.Video.180".AsLocaleKey(), Preset_180);
        ui.Button("Importer.Video.Stereo180".AsLocaleKey(), Preset_Stereo180);
        ui.Button("Importer.General.AsRawFile".AsLocaleKey(), AsRawFile);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_Video(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Regular;
            // Layout is reset to None here because an earlier stereo choice would otherwise remain
            // in the field.
            _stereoLayout.Value = StereoLayout.None;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_360(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Sphere360;
            _stereoLayout.Value = StereoLayout.None;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_StereoVideo(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Regular;
            // Only the kind is set here; the import waits until a button in MenuStereoLayout sets
            // the layout and calls RunImport.
            Open(MenuStereoLayout);
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_Stereo360(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Sphere360;
            Open(MenuStereoLayout);
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_Depth(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Depth;
            // Opens the depth submenu, whose buttons store a preset and then import.
            Open(MenuDepthPreset);
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_180(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Sphere180;
            _stereoLayout.Value = StereoLayout.None;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_Stereo180(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _videoType.Value = VideoType.Sphere180;
            Open(MenuStereoLayout);
        }
    }

    [SyncMethod(typeof(Action<UIBuilder>), new string[] { })]
    private void MenuStereoLayout(UIBuilder ui)
    {
        // The submenus have a back button while the root menu has none.
        ui = SetupSection(ui, "Importer.ImageVideo.LayoutPrompt".AsLocaleKey(), backButton: true);
        SetupVertical(ui);
        // LR maps to the plain layouts and RL to the Inverted ones, for both horizontal and
        // vertical arrangements.
        ui.Button("Importer.ImageVideo.LayoutHorizontalLR".AsLocaleKey(), Preset_HorizontalLR);
        ui.Button("Importer.ImageVideo.LayoutHorizontalRL".AsLocaleKey(), Preset_HorizontalRL);
        ui.Button("Importer.ImageVideo.LayoutVerticalLR".AsLocaleKey(), Preset_VerticalLR);
        ui.Button("Importer.ImageVideo.LayoutVerticalRL".AsLocaleKey(), Preset_VerticalRL);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_HorizontalLR(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _stereoLayout.Value = StereoLayout.Horizontal;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_HorizontalRL(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _stereoLayout.Value = StereoLayout.HorizontalInverted;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_VerticalLR(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _stereoLayout.Value = StereoLayout.Vertical;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_VerticalRL(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _stereoLayout.Value = StereoLayout.VerticalInverted;
            RunImport();
        }
    }

    [SyncMethod(typeof(Action<UIBuilder>), new string[] { })]
    private void MenuDepthPreset(UIBuilder ui)
    {
        ui = SetupSection(ui, "Depth Preset", backButton: true);
        SetupVertical(ui);
        // Each button stores one DepthPreset and imports; the kind is already Depth from
        // Preset_Depth.
        ui.Button("Default", Preset_DepthDefault);
        ui.Button("PFCapture (vertical)", Preset_DepthPFCapture);
        ui.Button("PFCapture (horizontal)", Preset_DepthPFCaptureHorizontal);
        ui.Button("Holofix", Preset_DepthHolofix);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_DepthDefault(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _depthPreset.Value = DepthPreset.Default;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_DepthPFCapture(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _depthPreset.Value = DepthPreset.PFCaptureVertical;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_DepthPFCaptureHorizontal(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _depthPreset.Value = DepthPreset.PFCaptureHorizontal;
            RunImport();
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void Preset_DepthHolofix(IButton button, ButtonEventData eventData)
    {
        if (CanInteract)
        {
            _depthPreset.Value = DepthPreset.Holofix;
            RunImport();
        }
    }

    // Builds the video on slot and reports the outcome as a Result instead of throwing, since any
    // exception is caught and its text returned in a failed Result.
    private static async Task<Result> ImportAsync(Slot slot, ImportItem item, VideoType type, StereoLayout stereo, DepthPreset depth)
    {
        try
        {
            // The item's URI is awaited at high download priority before any component is
            // attached.
            Uri uri = await item.TryGetURI(DownloadPriority.High);
            VideoPlayerInterface videoPlayerInterface;
            // Files ending in .tif or .tiff, in any letter case, get the TIFF player instead of
            // the regular video player.
            if (item.itemName.EndsWith(".Tiff", StringComparison.OrdinalIgnoreCase) || item.itemName.EndsWith(".Tif", StringComparison.OrdinalIgnoreCase))
            {
                videoPlayerInterface = slot.AttachComponent<TIFFPlayerInterface>();
            }
            else
            {
                videoPlayerInterface = slot.AttachComponent<VideoPlayerInterface>();
            }
            // BeginInit and EndInit bracket the setup; the finally makes EndInit run even if
            // SetupURIs or InitFinished throws, before the outer catch turns that into a failed
            // Result.
            videoPlayerInterface.BeginInit();
            try
            {
                videoPlayerInterface.SetupURIs(uri);
                videoPlayerInterface.InitFinished();
            }
            finally
            {
                videoPlayerInterface.EndInit();
            }

            // After waiting one update the player may already be destroyed, so the check returns a
            // failed Result instead of wiring materials to it.
            await new NextUpdate();
            if (videoPlayerInterface.IsDestroyed)
            {
                return new Result(succeeded: false, null, "Asset's component destroyed");
            }

            item.ProcessSpatialization(videoPlayerInterface, "generic");
            // Each branch routes the player into its material through a VideoTextureProvider whose
            // VideoTexture targets the player.
            if (type == VideoType.Sphere360)
            {
                // The 360 material gets seam fixing, angular-slice projection and the chosen
                // stereo layout.
                Sphere360ProjectionMaterial material = slot.AttachComponent<Sphere360ProjectionMaterial>().GetProjectionMaterial();
                material.FixSeam.Value = true;
                material.ProjectionType.Value = Sphere360ProjectionMaterial.ProjectionModes.AngularSlice;
                material.StereoLayout.Value = stereo;
                VideoTextureProvider videoTextureProvider = slot.AttachComponent<VideoTextureProvider>();
                videoTextureProvider.VideoTexture.Target = videoPlayerInterface;
                material.Texture.Target = videoTextureProvider;
            }
            else if (type == VideoType.Sphere180)
            {
                Sphere180ProjectionMaterial material = slot.AttachComponent<Sphere180ProjectionMaterial>().GetProjectionMaterial();
                material.StereoLayout.Value = stereo;
                VideoTextureProvider videoTextureProvider = slot.AttachComponent<VideoTextureProvider>();
                videoTextureProvider.VideoTexture.Target = videoPlayerInterface;
                material.Texture.Target = videoTextureProvider;
                // Only this branch waits one more update before reporting success.
                await new NextUpdate();
            }
            else if (type == VideoType.Regular)
            {
                UnlitMaterial uxmaterial = slot.AttachComponent<UnlitMaterial>();
                // Regular videos get a cutout unlit material, which is then handed to a
                // MaterialAtlasPlanarMeshJob.
                uxmaterial.BlendMode.Value = BlendMode.Cutout;
                VideoTextureProvider videoTextureProvider = slot.AttachComponent<VideoTextureProvider>();
                videoTextureProvider.VideoTexture.Target = videoPlayerInterface;
                uxmaterial.Texture.Target = videoTextureProvider;

                slot.AttachComponent<MaterialAtlasPlanarMeshJob>().Material.Target = uxmaterial;
            }
            else
            {
                DepthProjectionMaterial material = slot.AttachComponent<DepthProjectionMaterial>();
                // DepthPreset.Default has no case, so the material keeps the values it had when
                // attached.
                switch (depth)
                {
                    case DepthPreset.PFCaptureVertical:
                        SetupPFCapture(material, horizontal: false);
                        break;
                    case DepthPreset.PFCaptureHorizontal:
                        SetupPFCapture(material, horizontal: true);
                        break;
                    case DepthPreset.Holofix:
                        material.FieldOfView.Value = new float2(60f, 45f);
                        // Holofix uses colour scale (0.5, 0.5) with offset (0, 0) and depth scale
                        // (0.25, 1) with offset (-0.5, 0). Depth is decoded as an RGB spectrum
                        // over 0 to 15.
                        material.ColorTextureScale.Value = new float2(0.5f, 0.5f);
                        material.ColorTextureOffset.Value = new float2(0f, 0f);
                        material.DepthTextureScale.Value = new float2(0.25f, 1f);
                        material.DepthTextureOffset.Value = new float2(-0.5f, 0f);
                        material.DepthFrom.Value = 0f;
                        material.DepthTo.Value = 15f;
                        material.DepthEncoding.Value = DepthEncoding.RGBSpectrum;
                        break;
                }

                // One provider feeds both ColorTexture and DepthTexture; the texture scales and
                // offsets decide which region of the same frame each reads.
                VideoTextureProvider videoTextureProvider = slot.AttachComponent<VideoTextureProvider>();
                videoTextureProvider.VideoTexture.Target = videoPlayerInterface;
                material.ColorTexture.Target = videoTextureProvider;
                material.DepthTexture.Target = videoTextureProvider;
                // RenderGeometry is called only after LocalMaterial points at the configured depth
                // material, and a material slot added to the renderer holds a NullMaterial.
                MeshRenderer meshRenderer = slot.AttachComponent<MeshRenderer>();
                MaterialAssetMesh materialAssetMesh = slot.AttachComponent<MaterialAssetMesh>();
                materialAssetMesh.LocalMaterial.Target = material;
                materialAssetMesh.RenderGeometry();
                meshRenderer.Mesh.Target = materialAssetMesh;
                meshRenderer.Materials.Add().Target = slot.AttachComponent<NullMaterial>();
            }

            return new Result(succeeded: true, null, "Success!");
        }
        catch (Exception ex)
        {
            // The exception's full text is concatenated into the message.
            return new Result(succeeded: false, null, "Exception: " + ex);
        }
    }

    // Splits a PFCapture frame in two. In the vertical layout colour is read from the half
    // starting at y 0.5 and depth from the half at y 0, while in the horizontal layout colour
    // starts at x 0.5 and depth at x 0.
    private static void SetupPFCapture(DepthProjectionMaterial material, bool horizontal)
    {
        material.FieldOfView.Value = new float2(60f, 45f);
        if (horizontal)
        {
            material.ColorTextureScale.Value = new float2(0.5f, 1f);
            material.ColorTextureOffset.Value = new float2(0.5f, 0f);
            material.DepthTextureScale.Value = new float2(0.5f, 1f);
            material.DepthTextureOffset.Value = new float2(0f, 0f);
            // The field of view is set to (60, 45) first; swapping with yx makes it (45, 60) for
            // the horizontal layout.
            material.FieldOfView.Value = material.FieldOfView.Value.yx;
        }
        else
        {
            material.ColorTextureScale.Value = new float2(1f, 0.5f);
            material.ColorTextureOffset.Value = new float2(0f, 0.5f);
            material.DepthTextureScale.Value = new float2(1f, 0.5f);
            material.DepthTextureOffset.Value = new float2(0f, 0f);
        }

        // Both layouts decode depth as an RGB spectrum over 0 to 20, against 0 to 15 for Holofix,
        // and set the same discard threshold and offset.
        material.DepthFrom.Value = 0f;
        material.DepthTo.Value = 20f;
        material.DepthEncoding.Value = DepthEncoding.RGBSpectrum;
        material.DiscardThreshold.Value = 0.05f;
        material.DiscardOffset.Value = 0.004f;
    }
}
