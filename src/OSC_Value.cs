/*
 * Binds a synced value to one argument of one OSC address on a handler and converts between that
 * value and OSC argument types. OSC_ValueHandler re-registers with the handler whenever Handler,
 * Path or ArgumentIndex changes, and unregisters when disposed. The sender reads values through
 * EncodeValue and MarkSent, and incoming arguments arrive through SetValue(object).
 * OSC_ValueHandler<T> does the type conversions, and OSC_Value<T> keeps the value in a Sync field
 * whose change flag drives sending.
 */
using System;
using Elements.Core;
using Renderite.Shared;
using Rug.Osc;

namespace FenrefenEngine;

public class OSC_Value<T> : OSC_ValueHandler<T>
{
    public readonly Sync<T> Value;

    /// <summary>
    /// This is the Sync field's own flag, which MarkSent clears, so any later write to Value marks
    /// it for the next send.
    /// </summary>
    internal override bool ValueWasChanged 
    {
        get => Value.WasChanged; 
        set => Value.WasChanged = value; 
    }

    protected override T GetValue() => Value;
    protected override void SetValue(T value) => Value.Value = value;
}

[Category(["Network/OSC"])]
public abstract class OSC_ValueHandler : Component
{
    public readonly SyncRef<OSC_Handler> Handler;
    public readonly Sync<string> Path;
    public readonly Sync<int> ArgumentIndex;

    private OSC_Handler? _registeredClient;
    private OSC_Mapping _registeredMapping;

    /// <summary>
    /// Local world time of the sender's last encode of this value, zero until the first send.
    /// </summary>
    internal double LastSendTime { get; private set; }

    internal void MarkSent()
    {
        ValueWasChanged = false;
        LastSendTime = World.Time.LocalWorldTime;
    }

    internal abstract void SetValue(object value);
    internal abstract object EncodeValue();

    internal abstract bool ValueWasChanged { get; set; }

    protected override void OnChanges()
    {
        base.OnChanges();

        if (Handler.WasChanged || Path.WasChanged || ArgumentIndex.WasChanged)
        {
            // The flags are cleared here so that an unrelated later change does not repeat this
            // check.
            Handler.WasChanged = false;
            Path.WasChanged = false;
            ArgumentIndex.WasChanged = false;

            var newClient = Handler.Target;
            var newMapping = new OSC_Mapping(Path.Value, ArgumentIndex.Value);

            // Registration is redone only when the client or mapping really differs, so restoring
            // the same values keeps the current registration.
            if (_registeredClient != newClient || _registeredMapping != newMapping)
            {
                Unregister();

                if (newMapping.IsValid)
                {
                    _registeredClient = newClient;
                    _registeredMapping = newMapping;

                    _registeredClient?.Register(_registeredMapping, this);
                }
                else
                {
                    // An invalid mapping is remembered but never registered, so Unregister skips
                    // it and the next change is compared against it.
                    _registeredClient = newClient;
                    _registeredMapping = newMapping;
                }
            }
        }
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        Unregister();
    }

    private void Unregister()
    {
        // Only a valid mapping with a client was ever registered, so only that case is undone.
        if (_registeredClient != null && _registeredMapping.IsValid)
            _registeredClient.Unregister(_registeredMapping, this);

        _registeredClient = null;
        _registeredMapping = default;
    }
}

[GenericTypes(typeof(int), typeof(long), typeof(float), typeof(double), typeof(string), typeof(bool), typeof(color), typeof(colorX), typeof(DateTime), typeof(byte))]
public abstract class OSC_ValueHandler<T> : OSC_ValueHandler
{
    /// <summary>
    /// Matches exactly the ten types listed in the GenericTypes attribute.
    /// </summary>
    public static bool IsValidGenericType
    {
        get
        {
            var type = typeof(T);
            return type == typeof(int) || type == typeof(long) || type == typeof(float) || type == typeof(double) || type == typeof(string) || type == typeof(bool) || type == typeof(color) || type == typeof(colorX) || type == typeof(DateTime) || type == typeof(byte);
        }
    }

    protected abstract void SetValue(T value);
    protected abstract T GetValue();

    /// <summary>
    /// The value as an OSC argument, the reverse of SetValue: colors as 8-bit channels (colorX in
    /// sRGB), DateTime as a time tag, a byte as an int (OSC has no byte type), a null string as
    /// OSC null.
    /// </summary>
    internal override object EncodeValue()
    {
        object value = GetValue();
        switch (value)
        {
            case null:
                return OscNull.Value;
            case colorX colX:
                return ToOscColor(colX.ToProfile(ColorProfile.sRGB).baseColor);
            case color col:
                return ToOscColor(col);
            case DateTime time:
                return OscTimeTag.FromDataTime(time);
            case byte b:
                return (int)b;
            default:
                return value;
        }
    }

    private static OscColor ToOscColor(color c)
    {
        // Each channel is clamped to 0..1 and rounded to the nearest value: 0.5 gives 128 (127.5 +
        // 0.5), and 1.2 gives 255.
        static byte Channel(float v) => (byte)(v.Clamp01() * 255f + 0.5f);
        return new OscColor(Channel(c.r), Channel(c.g), Channel(c.b), Channel(c.a));
    }

    /// <summary>
    /// OSC-specific argument types are converted first, and then any value already of type T is
    /// applied directly. An argument that fits neither path changes nothing.
    /// </summary>
    internal override void SetValue(object value)
    {
        if (value is Rug.Osc.OscColor oscColor)
        {
            // A color T takes the channels as they are, while a colorX is tagged sRGB, matching
            // what EncodeValue sends.
            color32 col32 = new color32(oscColor.R, oscColor.G, oscColor.B, oscColor.A);
            if (typeof(T) == typeof(color))
                SetValue((T)(object)(color)col32);
            else if (typeof(T) == typeof(colorX))
                SetValue((T)(object)new colorX((color)col32, ColorProfile.sRGB));
        }
        else if (value is Rug.Osc.OscTimeTag timeTag)
        {
            if (typeof(T) == typeof(DateTime))
                SetValue((T)(object)(timeTag.ToDataTime().ToUniversalTime()));
        }
        else if (value is Rug.Osc.OscNull)
        {
            // OSC null resets the value to the default of T, such as 0 for int or null for string.
            SetValue(default!);
        }
        else if (value is Rug.Osc.OscSymbol symbol)
        {
            if (typeof(T) == typeof(string))
                SetValue((T)(object)symbol.Value);
        }

        if (value is T typedValue)
            SetValue(typedValue);
    }
}
