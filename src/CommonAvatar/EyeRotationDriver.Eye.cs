/*
 * Holds one eye's setup for EyeRotationDriver: its side, root slot, up and forward axes and the
 * driven rotation field, plus internal working values. On awake, the axes default to forward and
 * up, and the inspector adds a button that runs setup from the root.
 */
using FenrefenEngine.UIX;
using Elements.Core;
using System;

namespace FenrefenEngine.CommonAvatar;

public partial class EyeRotationDriver
{
    public partial class Eye : SyncObject, ICustomInspector, IWorker, IWorldElement
    {
        public readonly Sync<EyeSide> Side;

        public readonly SyncRef<Slot> Root;

        public readonly Sync<float3> Up;

        public readonly Sync<float3> ForwardDirection;

        public readonly FieldDrive<floatQ> Rotation;

        internal float3 globalDir;

        internal float3 globalUp;

        internal float baseAngle;

        internal float angle;

        internal float3 globalForward;

        /// <summary>
        /// An eye counts as valid only when it has both a root and a driven rotation target.
        /// </summary>
        public bool IsValidEye => Root.Target != null && Rotation.Target != null;

        protected override void OnAwake()
		{
			base.OnAwake();
			ForwardDirection.Value = float3.Forward;
			Up.Value = float3.Up;
		}

        public void BuildInspectorUI(UIBuilder ui)
		{
			WorkerInspector.BuildInspectorUI(this, ui);
			ui.Button("Setup From Root", SetupFromRoot);
		}

        [SyncMethod(typeof(Delegate), null)]
        private void SetupFromRoot(IButton button, ButtonEventData eventData)
		{
			if (Root.Target != null)
			{
				SetupFromRoot();
			}
		}
    }
}
