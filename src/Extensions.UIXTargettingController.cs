/*
 * Extension helpers that send UI focus requests to the ScreenController registered on the local
 * user's root. FocusUI acts only while screen input is active, while UnfocusUI acts in any mode,
 * and neither does anything if the user has no root or no such controller.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using SkyFrost.Base;
#pragma warning disable CS8618, CS0169
namespace FenrefenEngine
{
    public static class UI_TargettingControllerHelper
    {
        public static void FocusUI(this IUIInterface ui)
        {
            // When ScreenActive is false the call does nothing, even if a controller exists.
            if (ui.World.InputInterface.ScreenActive)
            {
                ScreenController screenController = ui.World.LocalUser.Root?.GetRegisteredComponent<ScreenController>((ScreenController _) => true);
                if (screenController != null)
                {
                    screenController.FocusUI(ui);
                }
            }
        }
        public static void UnfocusUI(this World world)
        {
            ScreenController screenController = world.LocalUser.Root?.GetRegisteredComponent<ScreenController>((ScreenController _) => true);
            if (screenController != null)
            {
                screenController.UnfocusUI();
            }
        }
    }
}
