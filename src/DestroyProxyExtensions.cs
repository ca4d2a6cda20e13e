namespace FenrefenEngine;

public static class DestroyProxyExtensions
{
    /// <summary>
    /// Creates a destroy proxy on the destroyable's nearest parent Slot and sets it's destroy target to the desired value
    /// </summary>
    /// <param name="destroyable">The target that should be proxied</param>
    /// <param name="destroyTarget">The target to be destroyed in the proxy's destroy method</param>
    /// <param name="cleanupProxy">If true, the proxy component will be destroyed when the targeted destroy proxy is</param>
    /// <param name="persistent">If false, the proxy component will not be saved (only set once, when creating the proxy)</param>
    /// <returns>The created proxy component</returns>
    public static DestroyProxy DestroyWhenDestroyed(this IDestroyable destroyable, IDestroyable destroyTarget,
        bool cleanupProxy = false, bool persistent = true)
    {
        var proxy = destroyable.FindNearestParent<Slot>().AttachComponent<DestroyProxy>();
        proxy.DestroyTarget.Target = destroyTarget;

        if (!persistent)
            proxy.Persistent = false;

        if (cleanupProxy)
        {
            // The reverse proxy destroys this proxy when the target is destroyed. Passing false
            // for cleanupProxy stops the pair from creating proxies for each other without end.
            var cleanupComponent = DestroyWhenDestroyed(destroyTarget, proxy, false);
            // The cleanup proxy is kept out of saves if this proxy is not persistent or the target
            // is not persistent.
            if (!persistent || !destroyTarget.IsPersistent)
                cleanupComponent.Persistent = false;
        }

        return proxy;
    }
}
