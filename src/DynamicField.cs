using System.Linq;
using Elements.Core;

namespace FenrefenEngine
{
    [Category("Data/Dynamic")]
    [GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
    public class DynamicField<T> : DynamicVariableBase<T>
    {
        public readonly RelayRef<IField<T>> TargetField;

        public readonly Sync<bool> OverrideOnLink;

        public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

        public override bool AlwaysOverrideOnLink => OverrideOnLink.Value;

        public override bool IsWriteOnly => false;

        protected override T LocalValue 
        { 
            get => TargetField.Target == null ? default : TargetField.Target.Value;
            // Writes are silently dropped when there is no target or the target cannot be written.
            set 
            {
                IField<T> target = TargetField.Target;

                if (target != null && target.CanWrite) {
                    // HACK to prevent trying to drive conflicting fields
                    if (target is ConflictingSyncElement conflictingElement && conflictingElement.DirectAccessOnly)
                        return;

                    TargetField.Target.Value = value;
                }
            }
        }
 
        /// <summary>
        /// Having no target field means no local value, rather than a default one.
        /// </summary>
        protected override bool HasLocalValue => TargetField.Target != null;
    }

    public static class DynamicFieldExtensions
    {
        /// <summary>
        /// Syncs the provided field with the values from a Dynamic Field
        /// In case of value types, you should add a Dynamic Reset to any dynamic variable spaces you recreate throughout the world (containing a field like this)
        /// </summary>
        public static DynamicField<T> SyncWithVariable<T>(this IField<T> field, string variable, bool setupReset = false, bool forceCurrentValue = false)
        {
            var slot = field.FindNearestParent<Slot>();
            // Always attaches a new component, so calling this twice on one field binds it twice.
            DynamicField<T> dynVar = slot.AttachComponent<DynamicField<T>>();
            dynVar.VariableName.Value = variable;
            dynVar.TargetField.Target = field;
            if (setupReset) field.SetupDynamicVariableReset<T>(variable, true, true, true);
            if (forceCurrentValue) 
            {
                var dynVarSpace = slot.GetComponentInParents<DynamicVariableSpace>(null, true, false);
                if (dynVarSpace == null) return dynVar;
                var manager = dynVarSpace.GetManager<T>(variable, false);
                if (manager == null) return dynVar;
                // Pushes the field's current value into the variable. With no enclosing space, or
                // no manager for the name, this step is skipped silently.
                manager.SetValue(field.Value);
            }
            return dynVar;
        }
    }
}
