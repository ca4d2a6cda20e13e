/*
 * Extension helpers that route focus requests through the FocusManager on a user. Calls on a
 * focusable act for its world's local user. The setters and HasLocalFocus attach a manager if none
 * exists. GetActiveFocus and GetFocusingUser only read existing managers and give null when none
 * holds the item.
 */
using Elements.Data;
using Elements.Core;

namespace FenrefenEngine;

public static class FocusManagerExtensions
{
    public static void Focus(this IFocusable focusable)
    {
        focusable.World.LocalUser.Focus(focusable);
    }

    public static void Defocus(this IFocusable focusable)
    {
        focusable.World.LocalUser.Defocus(focusable);
    }

    public static bool HasLocalFocus(this IFocusable focusable)
    {
        return ((ContainerWorker<UserComponent>)focusable.World.LocalUser).GetComponentOrAttach<FocusManager>().Focus == focusable;
    }

    public static User GetFocusingUser(this IFocusable focusable)
    {
        // Returns the first user whose manager holds the item.
        foreach (User user in focusable.World.AllUsers)
        {
            FocusManager manager = user.GetComponent<FocusManager>();
            if (manager != null && manager.Focus == focusable)
            {
                return user;
            }
        }
        return null;
    }

    public static void Focus(this User user, IFocusable focusable)
    {
        ((ContainerWorker<UserComponent>)user).GetComponentOrAttach<FocusManager>().Focus = focusable;
    }

    public static void Defocus(this User user, IFocusable focusable)
    {
        FocusManager manager = ((ContainerWorker<UserComponent>)user).GetComponentOrAttach<FocusManager>();
        // Clears focus only if this item is still focused, so defocusing an item that has been
        // replaced leaves the newer focus alone.
        if (manager.Focus == focusable)
        {
            manager.Focus = null;
        }
    }

    public static void ClearFocus(this User user)
    {
        ((ContainerWorker<UserComponent>)user).GetComponentOrAttach<FocusManager>().Focus = null;
    }

    public static IFocusable GetActiveFocus(this User user)
    {
        return user.GetComponent<FocusManager>()?.Focus;
    }

    public static bool HasActiveFocus(this User user)
    {
        return user.GetActiveFocus() != null;
    }
}
