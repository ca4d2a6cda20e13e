/*
 * Extension methods on User that find the context menu registered on the user's root, report
 * whether it is open, and open, toggle or close it. Summoner identity decides what happens. A
 * toggle closes the menu only when the same summoner opened it, and a close with a null summoner
 * closes whatever menu is open. ContextMenuConfirm builds a two-item menu and turns the user's
 * choice into a Task<bool>.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public static partial class ContextMenuExtensions
{
    public static ContextMenu GetUserContextMenu(this User user)
    {
        // The null-conditional chain returns null if the user is null, if its Root is null, or if
        // no ContextMenu is registered, so every caller here checks for null.
        return user?.Root?.GetRegisteredComponent<ContextMenu>();
    }

    public static bool IsContextMenuOpen(this User user)
    {
        ContextMenu userContextMenu = GetUserContextMenu(user);

        if (userContextMenu == null)
        {
            return false;
        }

        return userContextMenu.MenuState != ContextMenu.MenuStateEnum.Closed;
    }

    public static async Task<ContextMenu> ToggleContextMenu(this User user, IWorldElement summoner, Slot pointer, ContextMenuOptions options = default(ContextMenuOptions))
    {
        ContextMenu userContextMenu = GetUserContextMenu(user);

        if (userContextMenu != null)
        {
            // The menu closes only when it is open and was summoned by the same element. An open
            // menu from another summoner, or a closed menu, goes to OpenContextMenu instead.
            if (userContextMenu.MenuState != ContextMenu.MenuStateEnum.Closed && userContextMenu.CurrentSummoner == summoner)
            {
                userContextMenu.Close();
                return null;
            }

            return await user.OpenContextMenu(summoner, pointer, options);
        }

        // With no registered menu, nothing is opened and the caller gets null, the same result as
        // a toggle that closed.
        return null;
    }

    public static Task<bool> ContextMenuConfirm(this User user, IWorldElement summoner, Slot pointer, LocaleString actionName, Uri actionIcon, colorX actionColor, ButtonEventHandler actionCallback, bool hidden = false)
    {
        return user.World.Coroutines.StartTask(async () =>
        {
            ContextMenu menu = await user.OpenContextMenu(summoner, pointer, new ContextMenuOptions
            {
                disableFlick = true,
                hidden = hidden,
            });

            if (menu == null)
            {
                return false;
            }

            // The first press of either item fixes the result. TrySetResult makes any later press
            // a no-op instead of throwing.
            var completion = new TaskCompletionSource<bool>();

            var item = menu.AddItem(actionName, actionIcon, actionColor, actionCallback);
            // The summoner is stored as the reference argument for OnCancelMenu, so Cancel closes
            // the menu only if this summoner still owns it.
            var cancelItem = menu.AddRefItem(LocaleHelper.AsLocaleKey("General.Cancel"), OfficialAssets.Graphics.Icons.General.CancelCircle, colorX.Gray, OnCancelMenu, summoner);

            item.Button.LocalPressed += (button, e) => { completion.TrySetResult(true); };
            cancelItem.Button.LocalPressed += (button, e) => { completion.TrySetResult(false); };

            return await completion.Task;
        });
    }

    [SyncMethod(typeof(ButtonEventHandler<IWorldElement>), new string[] { })]
    private static void OnCancelMenu(IButton button, ButtonEventData eventData, IWorldElement summoner)
    {
        button.Slot.LocalUser.CloseContextMenu(summoner);
    }

    public static void CloseContextMenu(this User user, IWorldElement summoner)
    {
        ContextMenu userContextMenu = GetUserContextMenu(user);

        // A null summoner closes the menu no matter who opened it. A non-null summoner must match
        // CurrentSummoner.
        if (userContextMenu != null && (summoner == null || userContextMenu.CurrentSummoner == summoner))
        {
            userContextMenu.Close();
        }
    }
}
