/*
 * Tracks one cloud variable, named by an owner id and a path, through a registered proxy listener.
 * Proxy value changes and session user changes only mark the component dirty, so all refresh work
 * happens in OnChanges. OnChanges compares the proxy's identity with the current path and owner,
 * and swaps the listener when they differ. It then either pushes the value or resets it.
 * Subclasses supply ShouldUpdate, OwnerId and the update and reset hooks.
 */
using SkyFrost.Base;

namespace FenrefenEngine
{
    [Category(new string[] { "Cloud/Variables" })]
    public abstract class CloudVariableBase : Component
    {
        public readonly Sync<string> Path;

        protected CloudVariableProxy? Proxy { get; private set; }

        // Readable only once the proxy holds a valid value, and then either publicly or from
        // userspace.
        protected bool CanRead
        {
            get
            {
                if (Proxy is null) return false;
                if (!Proxy.HasValidValue) return false;
                if (Proxy.PublicRead) return true;
                return World.IsUserspace();
            }
        }

        // Writable publicly, or with private write access only when the world is userspace.
        protected bool CanWrite
        {
            get
            {
                if (Proxy is null) return false;
                if (!Proxy.HasValidValue) return false;
                if (Proxy.PublicWrite) return true;
                return Proxy.PrivateWrite && World.IsUserspace();
            }
        }

        protected override void OnChanges()
        {
            base.OnChanges();

            // While ShouldUpdate is false both stay null, so any registered proxy is dropped and
            // no new one is made.
            var path = default(string?);
            var ownerId = default(string?);

            if (ShouldUpdate)
            {
                path = Path.Value;
                ownerId = OwnerId;
            }

            if (Proxy?.Identity.path != path || Proxy?.Identity.ownerId != ownerId)
            {
                // An invalid path, or an owner that is not a user, group or machine, is nulled,
                // which blocks registration below.
                if (!CloudVariableHelper.IsValidPath(path))
                {
                    path = null;
                }

                var ownerType = IdUtil.GetOwnerType(ownerId);
                if (ownerType != OwnerType.User && ownerType != OwnerType.Group && ownerType != OwnerType.Machine)
                {
                    ownerId = null;
                }


                // The old listener is removed before a new one is registered so it stops calling
                // back, and ValueReset(true) runs on every identity change.
                Unregister();
                ValueReset(true);

                if (path is not null && ownerId is not null)
                {
                    Proxy = Engine.Cloud.Variables.RegisterListener(ownerId, path, Proxy_ValueChanged);
                }
            }

            // Runs on every change pass: a readable proxy pushes its value, otherwise
            // ValueReset(false) is called.
            if (ShouldUpdate)
            {
                if (CanRead) ValueUpdated(Proxy);
                else ValueReset(false);
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            Cloud.Session.UserUpdated += OnUserUpdated;
        }

        private void OnUserUpdated(SkyFrost.Base.User obj)
        {
            // in case non-public variable owner, refresh state on user change
            if (Proxy?.Identity.ownerId != OwnerId)
            {
                MarkChangeDirty();
            }
        }

        private void Unregister()
        {
            if (Proxy is not null)
            {
                Proxy.Unregister(Proxy_ValueChanged);
                Proxy = null;
            }
        }

        private void Proxy_ValueChanged(CloudVariableProxy proxy)
        {
            MarkChangeDirty();
        }

        protected abstract bool ShouldUpdate { get; }
        protected abstract string? OwnerId { get; }
        protected abstract void ValueUpdated(CloudVariableProxy proxy);
        protected abstract void ValueReset(bool soft = false);

        // Unsubscribes from user updates and releases the proxy listener before base disposal.
        protected override void OnDispose()
        {
            Cloud.Session.UserUpdated -= OnUserUpdated;
            Unregister();
            base.OnDispose();
        }
    }
}
