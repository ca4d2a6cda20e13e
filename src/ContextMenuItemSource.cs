/*
 * A component that adds an item to a context menu, keeps that item's label, color, sprites and
 * enabled state driven from its own synced fields, and routes the item's button events back to
 * itself. SetupItem does the wiring. Press and hover relays on the item's button slot target this
 * component's slot, where the receiver methods below pass each event to local C# events. Press
 * events also go to the synced delegates. Each call to SetupItem adds one more item and one more
 * pair of relays to the given menu.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Context Menu" })]
public class ContextMenuItemSource : Component, IButton, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IButtonPressReceiver, IButtonHoverReceiver
{
    public readonly Sync<string> Label;

    public readonly Sync<colorX> Color;

    public readonly SyncRef<IAssetProvider<Sprite>> Sprite;

    public readonly Sync<bool> ButtonEnabled;

    public readonly Sync<bool> AllowDrag;

    public readonly Sync<bool> CloseMenuOnPress;

    public readonly SyncDelegate<ButtonEventHandler> Pressed;

    public readonly SyncDelegate<ButtonEventHandler> Pressing;

    public readonly SyncDelegate<ButtonEventHandler> Released;

    SyncDelegate<ButtonEventHandler> IButton.Pressed => Pressed;
    SyncDelegate<ButtonEventHandler> IButton.Pressing => Pressing;
    SyncDelegate<ButtonEventHandler> IButton.Released => Released;

    public string LabelText
    {
        get
        {
            return Label.Value;
        }
        set
        {
            Label.Value = value;
        }
    }

    public IField<string> LabelTextField => Label;

    public event ButtonEventHandler LocalPressed;

    public event ButtonEventHandler LocalPressing;

    public event ButtonEventHandler LocalReleased;

    public event ButtonEventHandler LocalHoverEnter;

    public event ButtonEventHandler LocalHoverStay;

    public event ButtonEventHandler LocalHoverLeave;

    protected override void OnAwake()
    {
        base.OnAwake();
        // These are default values for a new component: a placeholder label, white, and enabled.
        // AllowDrag and CloseMenuOnPress keep their default values.
        Label.Value = "My Item";
        Color.Value = colorX.White;
        ButtonEnabled.Value = true;
    }

    public void SetupItem(ContextMenu menu)
    {
        // The current values seed the new item. The DriveFrom calls below then keep the item
        // following this component's fields, so later edits to Label, Color, Sprite or
        // ButtonEnabled appear on the item.
        var item = menu.AddItem(Label.Value, this.Sprite.Target, Color);

        item.Label.Target.DriveFrom(Label);
        item.Color.DriveFrom(Color);
        item.Sprite.DriveFrom(Sprite);
        item.Icon.Target.Sprite.DriveFrom(Sprite);
        item.Button.EnabledField.DriveFrom(ButtonEnabled);

        // AllowDrag is read only here, at setup. Changing it afterwards does not alter items that
        // already exist.
        if (AllowDrag.Value)
        {
            item.Button.PassThroughHorizontalMovement.Value = false;
            item.Button.PassThroughVerticalMovement.Value = false;
        }

        var pressEvents = item.Button.Slot.AttachComponent<ButtonPressEventRelay>();
        var hoverEvents = item.Button.Slot.AttachComponent<ButtonHoverEventRelay>();

        // Both relays target this component's slot, the slot that carries this component's press
        // and hover receiver implementations.
        pressEvents.Target.Target = Slot;
        hoverEvents.Target.Target = Slot;
    }

    void IButtonPressReceiver.Pressed(IButton button, ButtonEventData eventData)
    {
        // The local C# event fires before the synced delegate. Either one may be unset, and the
        // null-conditional calls skip it.
        LocalPressed?.Invoke(button, eventData);
        Pressed.Target?.Invoke(button, eventData);

        if (CloseMenuOnPress.Value)
        {
            LocalUser.CloseContextMenu(null); // depends on this not being used with anything *other than* a context menu.
        }
    }

    void IButtonPressReceiver.Pressing(IButton button, ButtonEventData eventData)
    {
        LocalPressing?.Invoke(button, eventData);
        Pressing.Target?.Invoke(button, eventData);
    }

    void IButtonPressReceiver.Released(IButton button, ButtonEventData eventData)
    {
        LocalReleased?.Invoke(button, eventData);
        Released.Target?.Invoke(button, eventData);
    }

    // Hover events go only to local events. No synced delegates exist for them.
    public void HoverEnter(IButton button, ButtonEventData eventData)
    {
        LocalHoverEnter?.Invoke(button, eventData);
    }

    public void HoverStay(IButton button, ButtonEventData eventData)
    {
        LocalHoverStay?.Invoke(button, eventData);
    }

    public void HoverLeave(IButton button, ButtonEventData eventData)
    {
        LocalHoverLeave?.Invoke(button, eventData);
    }
}
