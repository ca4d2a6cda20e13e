/*
 * Extends a field base with a faded second text renderer that shows placeholder text while the
 * field is empty and not being edited. OnAttach adds the hint renderer to the text slot and aims
 * two drives at its bounds and its enabled flag. OnChanges then keeps its bounds equal to the main
 * text's bounds, and each common update recomputes whether it is visible. Text, HintText and
 * MaskPattern pass straight through to the renderers, so they need those references set first.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using SkyFrost.Base;
namespace FenrefenEngine;

[OldTypeHash(-5673156012924524236L)]
[Category(new string[] { "UI/Physical" })]
public class LegacyTextField : LegacyFieldBase, ITextField, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    public string Text
    {
        get
        {
            return _textRenderer.Target.Text;
        }
        set
        {
            _textRenderer.Target.Text.Value = value;
        }
    }

    public string HintText
    {
        get
        {
            return _hintTextRenderer.Target.Text;
        }
        set
        {
            _hintTextRenderer.Target.Text.Value = value;
        }
    }

    public string MaskPattern
    {
        get
        {
            return _textRenderer.Target.MaskPattern;
        }
        set
        {
            _textRenderer.Target.MaskPattern.Value = value;
        }
    }

    [DefaultValue(true)]
    public Sync<bool> IsEnabled_Field;
    public override bool IsEnabled
    {
        get => IsEnabled_Field.Value;
        set => IsEnabled_Field.Value = value;
    }

    protected SyncRef<TextRenderer> _hintTextRenderer;

    protected FieldDrive<float2> _hintTextBounds;

    protected FieldDrive<bool> _hintTextEnabled;

    protected override void OnAttach()
    {
        base.OnAttach();
        _hintTextRenderer.Target = _textSlot.Target.AttachComponent<TextRenderer>();
        // Copying comes first so the hint starts with all of the main renderer's settings; its
        // text and colour are overwritten right after.
        _hintTextRenderer.Target.CopyValues(_textRenderer.Target);
        _hintTextRenderer.Target.Text.Value = "<i>Type here...</i>";
        _hintTextRenderer.Target.Color.Value = new colorX(0f, 0f, 0f, 0.25f);
        // From here on, the hint's size and visibility are written only through these drives.
        _hintTextBounds.Target = _hintTextRenderer.Target.BoundsSize;
        _hintTextEnabled.Target = _hintTextRenderer.Target.EnabledField;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // Copies the main text box size into the hint so both lay out in the same area.
        _hintTextBounds.Target.Value = _textBounds.Target.Value;
    }

    protected override void OnCommonUpdate()
    {
        // A null or empty text counts as length 0. So "" shows the hint unless editing is active,
        // while "a" hides it.
        _hintTextEnabled.Target.Value = (_textRenderer.Target.Text.Value?.Length ?? 0) == 0 && !_textEditor.Target.IsEditing;
    }
    protected override void InitializeSyncMembers()
    {
        // The base call comes first so inherited members exist before this class creates its own.
        base.InitializeSyncMembers();
        IsEnabled_Field = new Sync<bool>();
        _hintTextRenderer = new SyncRef<TextRenderer>();
        _hintTextBounds = new FieldDrive<float2>();
        _hintTextEnabled = new FieldDrive<bool>();
    }
    // Indices 30 to 33 are the members declared in this class, placed after the inherited ones.
    // Any index outside 0 to 33 throws.
    public override ISyncMember GetSyncMember(int index) => index switch
    {
        0 => persistent, 
        1 => updateOrder, 
        2 => EnabledField, 
        3 => Style_Field, 
        4 => AcceptPhysicalTouch, 
        5 => AcceptRemoteTouch, 
        6 => Color_Field, 
        7 => Width_Field, 
        8 => Height_Field, 
        9 => Thickness_Field, 
        10 => Slant_Field, 
        11 => _textSlot, 
        12 => _textRenderer, 
        13 => _textEditor, 
        14 => _material, 
        15 => _mesh, 
        16 => _textBounds, 
        17 => _colliderSize, 
        18 => _meshLeft, 
        19 => _meshRight, 
        20 => _textLeftBounds, 
        21 => _textRightBounds, 
        22 => _leftTextRenderer, 
        23 => _rightTextRenderer, 
        24 => _colliderLeftSize, 
        25 => _colliderRightSize, 
        26 => _leftOffset, 
        27 => _rightOffset, 
        28 => _leftTextPosition, 
        29 => _rightTextPosition, 
        30 => IsEnabled_Field, 
        31 => _hintTextRenderer, 
        32 => _hintTextBounds, 
        33 => _hintTextEnabled, 
        _ => throw new ArgumentOutOfRangeException(), 
    };


    public LegacyTextField()
    {
    }

    public static LegacyTextField __New()
    {
        return new LegacyTextField();
    }
}
