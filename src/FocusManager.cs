/*
 * Tracks which focusable item a user has focused, as a synced reference, and runs the Focus and
 * Defocus callbacks on the local user's side when that item changes. Only the local user's
 * instance registers for input and listens for target changes. Each change queues one synchronous
 * pass that defocuses the old item and focuses the new one. In the userspace world that pass also
 * clears focus in every other world; a focus outside userspace defocuses userspace. Non-userspace
 * managers that hold a focus go into a shared static set, which the userspace manager reads before
 * each input update to block the keyboard.
 */
using Elements.Data;
using Elements.Core;
using Elements.Quantity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public class FocusManager : UserComponent, IInputUpdateReceiver
{
    /// <summary>
    /// The Focus getter reads RawTarget, and the setter assigns Target, which raises OnTargetChange
    /// on the local instance.
    /// </summary>
    protected readonly SyncRef<IFocusable> _currentFocus;

    /// <summary>
    /// The item that last got Focus(); it is compared with the current target to detect a real
    /// change, and DefocusCurrent uses it.
    /// </summary>
    private IFocusable _lastFocus;

    private bool isLocal;

    /// <summary>
    /// Folds several target changes made before the queued pass runs into one pass, which reads the
    /// target only when it runs.
    /// </summary>
    private bool focusInvalidated;

    /// <summary>
    /// Shared across all worlds, so the code that counts it and adds to it locks it first.
    /// </summary>
    private static HashSet<FocusManager> _activeFocuses = new HashSet<FocusManager>();

    public IFocusable Focus
    {
        get => _currentFocus.RawTarget;
        set => _currentFocus.Target = value;
    }

    protected override void OnAwake()
    {
        if (User.IsLocalUser)
        {
            World.Input.RegisterInputEventReceiver(this);
            _currentFocus.OnTargetChange += FocusChanged;
            isLocal = true;
        }
    }

    private void FocusChanged(SyncRef<IFocusable> reference)
    {
        if (focusInvalidated)
        {
            return;
        }
        focusInvalidated = true;
        RunSynchronously(() =>
        {
            focusInvalidated = false;
            // If the target changed and came back to the same item before the pass ran, no
            // callbacks fire.
            if (_currentFocus.Target != _lastFocus)
            {
                // Read before DefocusCurrent, which sets _lastFocus to null.
                IFocusable newFocus = _currentFocus.Target;
                DefocusCurrent();
                _lastFocus = newFocus;
                if (_lastFocus != null)
                {
                    try
                    {
                        _lastFocus.Focus(User);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error($"Exception running Focus() on {_lastFocus}:\n{DebugManager.PreprocessException(ex)}", true);
                    }
                }
                // A change of userspace focus, including clearing it, clears the focus of each
                // other world's local-user manager on that world's own synchronous queue.
                if (World == Userspace.UserspaceWorld)
                {
                    List<World> worlds = Pool.BorrowList<World>();
                    Engine.WorldManager.GetWorlds(worlds);
                    foreach (World world in worlds)
                    {
                        World otherWorld = world;
                        if (otherWorld == World)
                        {
                            continue;
                        }
                        otherWorld.RunSynchronously(() =>
                        {
                            FocusManager manager = otherWorld.LocalUser.GetComponent<FocusManager>();
                            if (manager != null)
                            {
                                manager.Focus = null;
                            }
                        });
                    }
                    Pool.Return(ref worlds);
                }
                // Focusing an item in an ordinary world takes focus away from userspace.
                if (_lastFocus != null && World != Userspace.UserspaceWorld)
                {
                    Userspace.Defocus();
                }
            }
            // The userspace manager never enters the shared set; it only reads it.
            if (World == Userspace.UserspaceWorld)
            {
                return;
            }
            lock (_activeFocuses)
            {
                if (Focus == null)
                {
                    // Removal waits two updates, so userspace keeps blocking the keyboard for
                    // those updates after focus is cleared.
                    RunInUpdates(2, () =>
                    {
                        _activeFocuses.Remove(this);
                    });
                    return;
                }
                _activeFocuses.Add(this);
            }
        });
    }

    protected override void OnCommonUpdate()
    {
        if (!User.IsLocalUser)
        {
            return;
        }
        // A destroyed item loses focus without a Defocus call, because DefocusCurrent skips
        // destroyed items.
        if (Focus != null && (Focus.IsDestroyed || !Focus.Slot.IsActive))
        {
            Focus = null;
            if (World != Userspace.UserspaceWorld)
            {
                RunInUpdates(2, () =>
                {
                    _activeFocuses.Remove(this);
                });
            }
        }
    }

    public override void OnFocusChanged(World.WorldFocus focus)
    {
        if (IsDisposed || !User.IsLocalUser)
        {
            return;
        }
        // Any world focus state other than Focused clears the item.
        if (focus != World.WorldFocus.Focused)
        {
            Focus = null;
        }
    }

    protected override void OnDispose()
    {
        if (!World.IsDisposed)
        {
            DefocusCurrent();
        }
        if (isLocal)
        {
            World.Input.UnregisterInputEventReceiver(this);
        }
        base.OnDispose();
    }

    private void DefocusCurrent()
    {
        if (_lastFocus != null && !_lastFocus.IsDestroyed)
        {
            // Defocus runs at once when allowed; otherwise the item is captured and queued,
            // because _lastFocus is cleared before the queued action runs.
            if (World.CanMakeSynchronousChanges)
            {
                try
                {
                    _lastFocus.Defocus(User);
                }
                catch (Exception ex)
                {
                    Debug.Error($"Exception running Defocus() on {_lastFocus}:\n{DebugManager.PreprocessException(ex)}", true);
                }
            }
            else
            {
                IFocusable defocus = _lastFocus;
                World.RunSynchronously(() =>
                {
                    try
                    {
                        defocus.Defocus(User);
                    }
                    catch (Exception ex)
                    {
                        Debug.Error($"Exception running Defocus() on {defocus}:\n{DebugManager.PreprocessException(ex)}", true);
                    }
                });
            }
        }
        _lastFocus = null;
    }

    public void BeforeInputUpdate()
    {
        if (Focus != null)
        {
            // Any focus blocks the keyboard in this world; userspace also registers the block
            // globally.
            Input.BlockManager.AddBlocker<KeyboardBlock>(KeyboardBlock.GLOBAL_BLOCK);
            if (World == Userspace.UserspaceWorld)
            {
                InputInterface.RegisterGlobalBlock<KeyboardBlock>(KeyboardBlock.GLOBAL_BLOCK);
            }
        }
        else if (World == Userspace.UserspaceWorld)
        {
            lock (_activeFocuses)
            {
                // Managers whose component was removed are dropped first; a focus left in any
                // other world then blocks the keyboard in userspace.
                _activeFocuses.RemoveWhere(f => f.IsRemoved);
                if (_activeFocuses.Count > 0)
                {
                    Input.BlockManager.AddBlocker<KeyboardBlock>(KeyboardBlock.GLOBAL_BLOCK);
                }
            }
        }
    }

    public void AfterInputUpdate()
    {
    }
}
