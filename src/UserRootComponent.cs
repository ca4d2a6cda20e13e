/*
 * Keeps the component registered with whichever user root is active above its slot, moving the
 * registration when that root changes and dropping it on destroy or dispose.
 */
namespace FenrefenEngine;

public abstract class UserRootComponent : Component
{
    private UserRoot? _registeredUserRoot;

    protected override void OnAwake()
    {
        base.OnAwake();
        Slot.ActiveUserRootChanged += Slot_ActiveUserRootChanged;
        Register();
    }

    protected override void OnDestroy()
    {
        Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
        Unregister();
        base.OnDestroy();
    }

    protected override void OnDispose()
    {
        Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
        Unregister();
        base.OnDispose();
    }

    private void Slot_ActiveUserRootChanged(Slot slot)
    {
        EnsureRegistered();
    }

    private void EnsureRegistered()
    {
        // Re-registers only when the active root differs from the recorded one, so a change event
        // that leaves the same root does nothing.
        if (Slot.ActiveUserRoot != this._registeredUserRoot)
        {
            Unregister();
            Register();
        }
    }

    private void Register()
    {
        if (this.Slot.ActiveUserRoot != null)
        {
            this._registeredUserRoot = this.Slot.ActiveUserRoot;
            this._registeredUserRoot.RegisterComponent(this);
        }
    }

    private void Unregister()
    {
        // The null check means that unregistering twice, from both destroy and dispose, does
        // nothing the second time.
        if (this._registeredUserRoot != null)
        {
            this._registeredUserRoot.UnregisterComponent(this);
            this._registeredUserRoot = null;
        }
    }
}
