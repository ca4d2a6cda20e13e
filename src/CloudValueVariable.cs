/*
 * Holds a cloud-backed value in its own synced field, which the base class drives, starting at
 * Coder<T>.Default.
 */
using Elements.Core;

namespace FenrefenEngine
{
    public class CloudValueVariable<T> : CloudValueOwnerBase<T>
    {
        public readonly Sync<T> Value;

        protected override IField<T> TargetField => Value;

        protected override void OnAwake()
        {
            base.OnAwake();
            Value.Value = Coder<T>.Default;
        }

    }
}
