/*
 * Builds a bone visual under its slot: a sphere on a BoneVisual child and a RigBoneMesh link on a
 * LinkVisual child, both drawn with one shared alpha-blended OverlayFresnelMaterial. OnAttach
 * stores the created slots, the material and field drives, leaving the sphere radius, link width
 * and the link slot's activity and transform to be set through those drives, and OnDestroy removes
 * both child slots.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux;

namespace FenrefenEngine
{
    [Category(new string[] { "Hidden" })]
    public partial class RigBoneProxy : Component
    {
        public readonly SyncRef<Rig> Rig;
        public readonly SyncRef<Slot> ParentBone;

        protected readonly SyncRef<OverlayFresnelMaterial> _material;
        protected readonly SyncRef<Slot> _selfVisualRoot;
        protected readonly SyncRef<Slot> _linkVisualRoot;
        protected readonly FieldDrive<float> _selfRadius;
        protected readonly FieldDrive<float> _linkWidth;
        protected readonly FieldDrive<bool> _linkVisualActive;
        protected readonly FieldDrive<float3> _linkVisualPos;
        protected readonly FieldDrive<floatQ> _linkVisualRot;
        protected readonly FieldDrive<float3> _linkVisualScale;

        public colorX VisualColor
        {
            // Needs OnAttach to have run so _material has a target; near color is the same color
            // with zero alpha, far color the full color, and behind colors are derived from the
            // front at 0.5.
            set
            {
                var mat = _material.Target;
                mat.FrontNearColor.Value = value.SetA(0f);
                mat.FrontFarColor.Value = value;
                mat.SetBehindColorFromFront(0.5f);
            }
        }

        protected override void OnAttach()
        {
            base.OnAttach();

            var visualself = Slot.AddSlot("BoneVisual");
            var visualLink = Slot.AddSlot("LinkVisual");

            var mat =  visualself.AttachComponent<OverlayFresnelMaterial>();
            mat.BlendMode.Value = BlendMode.Alpha;
            var sphere = SlotMeshes.AttachSphere(visualself, 0.05f, mat);

            var boneMesh = SlotMeshes.AttachMesh<RigBoneMesh>(visualLink, mat);
            // Mirrors the split position, so a value of 0.3 becomes 0.7.
            boneMesh.NormalizedSplitPosition.Value = 1f - boneMesh.NormalizedSplitPosition.Value;

            _selfRadius.Target = sphere.Radius;
            _linkWidth.Target = boneMesh.Width;
            _linkVisualActive.Target = visualLink.ActiveSelf_Field;
            _linkVisualPos.Target = visualLink.Position_Field;
            _linkVisualRot.Target = visualLink.Rotation_Field;
            _linkVisualScale.Target = visualLink.Scale_Field;

            _selfVisualRoot.Target = visualself;
            _linkVisualRoot.Target = visualLink;
            _material.Target = mat;

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional calls skip visual slots that are already gone or were never
            // created.
            _selfVisualRoot.Target?.Destroy();
            _linkVisualRoot.Target?.Destroy();
        }
    }
}
