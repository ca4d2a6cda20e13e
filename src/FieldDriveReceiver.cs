/*
 * Lets a user drop grabbed items onto an inspector field to make that field driven by a field
 * found on the dropped item. TryAssignField binds the target only when its value type is exactly
 * T. TryReceive then searches the children of each grabbed slot for a reference source whose
 * reference is an IField<T>. On the first match it opens a context menu offering a plain drive or
 * a write-back drive.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Common UI/Inspector")]
public class FieldDriveReceiver<T> : Component, IUIGrabReceiver, IFieldDriveReceiver
{
    public readonly SyncRef<IField<T>> Field;

    public bool TryAssignField(IField field)
    {
        if (field is IField<T> f)
        {
            Field.Target = f;
            return true;
        }

        return false;
    }

    public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
    {
        // With no bound target there is nothing to drive, so the drop is refused and the items
        // stay unhandled.
        if (Field.Target == null)
            return false;

        foreach (var grabbable in items)
            foreach (var potentialSource in grabbable.Slot.GetComponentsInChildren<IReferenceSource>())
                if (potentialSource.UntypedReference is IField<T> sourceField)
                {
                    // The menu opens asynchronously, so TryReceive has already returned true
                    // before the user picks an option.
                    StartTask(async () =>
                    {
                        var menu = await LocalUser.OpenContextMenu(this, eventData.source.Slot);

                        var driveButton = menu.AddItem("Inspector.Fields.Drive".AsLocaleKey(), OfficialAssets.Graphics.Icons.ProtoFlux.Drive);
                        var writeBackButton = menu.AddItem("Inspector.Fields.DriveWriteBack".AsLocaleKey(), OfficialAssets.Graphics.Icons.ProtoFlux.Drive);

                        driveButton.Button.LocalPressed += (button, data) =>
                        {
                            Field.Target.DriveFrom(sourceField);
                            LocalUser.CloseContextMenu(this);
                        };

                        writeBackButton.Button.LocalPressed += (button, data) =>
                        {
                            Field.Target.DriveFrom(sourceField, writeBack: true);
                            LocalUser.CloseContextMenu(this);
                        };
                    });
                    // Returns at the first matching source, so later sources and grabbed items are
                    // never considered.
                    return true;
                }

        return false;
    }
}   
