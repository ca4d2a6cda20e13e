/*
 * Takes control of its slot's rotation by linking a rotation drive to that field when the
 * component is attached, with an UpSpace reference kept alongside.
 */
using Elements.Core;

namespace FenrefenEngine
{
    [Category(new string[] { "Transform/Drivers" })]
    public class FlipAtUser : Component
    {
        public readonly RootSpace UpSpace;
        protected readonly FieldDrive<floatQ> _rotation;

        protected override void OnAttach()
        {
            base.OnAttach();
            _rotation.Target = Slot.Rotation_Field;
        }
    }
}
