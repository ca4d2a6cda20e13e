/*
 * Links the material and glue found on its own slot and takes over the slot's scale, recording the
 * current scale as BaseScale.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category(new string[] { "Rendering/Visuals" })]
    public class GlueVisualizer : Component
    {
        public readonly DriveRef<FresnelMaterial> Material;
        public readonly SyncRef<Glue> Glue;
        public readonly FieldDrive<float3> Scale;
        protected readonly Sync<float3> BaseScale;

        protected override void OnStart()
        {
            // Writes aimed at the driven scale are routed into BaseScale, so other writers change
            // the base value and leave the driven output alone.
            Scale.SetupValueSetHook((field, value) => BaseScale.Value = value);
        }

        protected override void OnAttach()
        {
            Material.Target = Slot.GetComponent<FresnelMaterial>();
            Glue.Target = Slot.GetComponent<Glue>();
            Scale.Target = Slot.Scale_Field;
            BaseScale.Value = Slot.Scale_Field.Value;
        }

        private float wobble;
    }
}
