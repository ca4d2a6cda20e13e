/*
 * Maps a value type to a list of accessors, each of which reads one editable part of a value as
 * text and writes parsed text back. Known primitives, string, Uri and Type each give a single
 * accessor, floatQ gives one per Euler angle, and color gives a ColorFieldAccessor. Any other type
 * is walked by reflection: ProcessType descends into nested fields and adds an accessor for each
 * primitive, string or Uri leaf, carrying the chain of fields that leads to it. Setters return the
 * whole value with the part replaced, boxed, or null when the text does not parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

public static class FieldExtractor
{
    public static List<FieldAccessor> ExtractFields(Type type)
    {
        var list = new List<FieldAccessor>();

        // Cases match on the simple type name alone, so a type from any namespace with one of
        // these names takes that case.
        switch (type.Name)
        {
            case nameof(Boolean):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        // A failed parse returns null, which leaves the field unchanged.
                        return PrimitiveTryParsers.BooleanParser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(bool)));
                break;
            
            // The integer cases show the value through its own ToString and parse the text back
            // through the matching PrimitiveTryParsers entry.
            case nameof(SByte):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.SByteParser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(sbyte)));
                break;        

            case nameof(Int16):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.Int16Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(short)));
                break;  
            
            case nameof(Int32):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.Int32Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(int)));
                break;  
            
            case nameof(Int64):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.Int64Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(long)));
                break;  
            
            case nameof(Byte):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.ByteParser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(byte)));
                break;  
            
            case nameof(UInt16):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.UInt16Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(ushort)));
                break;  
            
            case nameof(UInt32):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.UInt32Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(uint)));
                break;  
            
            case nameof(UInt64):
                list.Add(new StringFieldAccessor(
                    target => target.ToString(),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.UInt64Parser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(ulong)));
                break;  
            
            case nameof(Single):
                list.Add(new StringFieldAccessor(
                    target => ((float)target).ToString(CultureInfo.InvariantCulture),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.SingleParser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(float)));
                break;  
            
            case nameof(Double):
                list.Add(new StringFieldAccessor(
                    target => ((double)target).ToString(CultureInfo.InvariantCulture),
                    (value, _) =>
                    {
                        return PrimitiveTryParsers.DoubleParser(value, out var result) ? result : null;
                    },
                    fieldType: typeof(double)));
                break;
            
            case nameof(floatQ):
                // Each angle is shown with three decimals, so an x angle of 90 appears as
                // "90.000". Its setter rebuilds the quaternion from the typed angle and the other
                // two angles read from the current value, so one edit changes only one displayed
                // component. Both the display and the parse use the current culture.
                list.Add(new StringFieldAccessor(target => (((floatQ)target).EulerAngles.x.ToString("F3")),
                    (value, target) => float.TryParse(value, out var component)
                        ? floatQ.Euler(component, ((floatQ)target).EulerAngles.y, ((floatQ)target).EulerAngles.z)
                        : null, nameof(float3.x), typeof(float)));
                list.Add(new StringFieldAccessor(target => (((floatQ)target).EulerAngles.y.ToString("F3")),
                    (value, target) => float.TryParse(value, out var component)
                        ? floatQ.Euler(((floatQ)target).EulerAngles.x, component, ((floatQ)target).EulerAngles.z)
                        : null, nameof(float3.y), typeof(float)));
                list.Add(new StringFieldAccessor(target => (((floatQ)target).EulerAngles.z.ToString("F3")),
                    (value, target) => float.TryParse(value, out var component)
                        ? floatQ.Euler(((floatQ)target).EulerAngles.x, ((floatQ)target).EulerAngles.y, component)
                        : null, nameof(float3.z), typeof(float)));
                break;
            
            case nameof(color):
                // The color setter hands back the incoming value unchanged, with no text parsing.
                list.Add(new ColorFieldAccessor(
                    target => ((color)target),
                    (value, target) => value));
                break;

            case nameof(String):
                // Text is stored exactly as typed, so this setter never returns null and an empty
                // string is written as is.
                list.Add(new StringFieldAccessor(
                    target => (string)target,
                    (value, _) => value,
                    fieldType: typeof(string)));
                break;
            
            case nameof(Uri):
                list.Add(new StringFieldAccessor(
                    target => target?.ToString(),
                    (value, _) =>
                    {
                        PrimitiveTryParsers.UriParser(value, out var result);
                        return result;
                    },
                    fieldType: typeof(Uri), continuous: false));
                break;
            
            case nameof(Type):
                // The typed name is looked up as a Type; one that isn't found leaves the field
                // unchanged.
                list.Add(new StringFieldAccessor(
                    target => target?.ToString(),
                    (value, _) => Type.GetType(value, throwOnError: false),
                    fieldType: typeof(Type), continuous: false));
                break;
            
            default:
                var hierarchy = new Stack<FieldInfo>();
                ProcessType(type, hierarchy, list);
                break;
        }

        return list;
    }

    private static void ProcessType(Type type, Stack<FieldInfo> info, List<FieldAccessor> accessors)
    {
        // Public and non-public instance fields are included; static fields are not.
        var fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        foreach (var fieldInfo in fields)
            if (fieldInfo.FieldType.IsPrimitive || fieldInfo.FieldType == typeof(string) || fieldInfo.FieldType == typeof(Uri))
            {
                // The loop variable is copied so each accessor's lambdas capture their own field.
                var field = fieldInfo;
                // Copying a Stack lists it from the innermost field outward; Reverse turns it into
                // an outermost-first path. For struct A { B b; } with B { int x; }, the path for x
                // is [b].
                var hierarchy = new List<FieldInfo>(info);
                hierarchy.Reverse();
                // The converter and parser are looked up once per leaf, not on every read or
                // write.
                var convertor = GetPrimitiveToStringConverter(fieldInfo.FieldType);
                var parser = PrimitiveTryParsers.GetParser(fieldInfo.FieldType.Name);
                
                accessors.Add(new StringFieldAccessor(
                    target =>
                    {
                        // The getter follows the path from the outer value down to the struct that
                        // holds the leaf, then formats the leaf.
                        for (int i = 0; i < hierarchy.Count; i++)
                            target = hierarchy[i].GetValue(target);

                        return convertor(field.GetValue(target));
                    },
                    (value, target) =>
                    {
                        if (!parser(value, out var result))
                            return null;

                        // For struct parts, GetValue returns a boxed copy. The setter therefore
                        // remembers each parent box on the way down, sets the leaf on the
                        // innermost box, and writes each box back into its parent from the inside
                        // out. Tracing A{b:{x:1}} with text "5": the A box is pushed and target
                        // becomes the b box, x is set to 5, then A.b is set from the b box and the
                        // A box is returned.
                        var targets = new Stack<object>();

                        for (int i = 0; i < hierarchy.Count; i++)
                        {
                            targets.Push(target);
                            target = hierarchy[i].GetValue(target);
                        }

                        field.SetValue(target, result);

                        for (int i = hierarchy.Count - 1; i >= 0; i--)
                        {
                            var currentTarget = targets.Pop();
                            hierarchy[i].SetValue(currentTarget, target);
                            target = currentTarget;
                        }
                        return target;
                    },
                    fieldInfo.Name, fieldInfo.FieldType, hierarchy.Count, fieldInfo.FieldType != typeof(Uri)));
            }
            else
            {
                // Pushing before recursing and popping after keeps the stack equal to the path of
                // the field currently being expanded.
                info.Push(fieldInfo);
                ProcessType(fieldInfo.FieldType, info, accessors);
                info.Pop();
            }
    }

    private static Func<object, string> GetPrimitiveToStringConverter(Type primitiveType)
    {
        string InvariantFormat(IFormattable v) => v.ToString(null, CultureInfo.InvariantCulture);
        
        switch (primitiveType.Name)
        {
            case nameof(Boolean):
                // Bool is shown as "True" or "False", which is the text FieldEditor compares
                // against when toggling a bool.
                return o => ((bool)o).ToString(CultureInfo.InvariantCulture);
            
            case nameof(Single):
                return o => InvariantFormat((float)o);
            
            case nameof(Double):
                return o => InvariantFormat((double)o);
            
            case nameof(Decimal):
                return o => InvariantFormat((decimal)o);
            
            default:
                // Any other leaf uses its plain ToString, and a null value such as an unset string
                // or Uri is shown as null text.
                return o => o?.ToString();
        }
    }
}
