/*
 * Copies member values that arrive over ResoniteLink onto an engine component. WriteComponentData
 * hands the incoming member map to WriteMembers. WriteMembers looks up each entry by name on the
 * target worker and passes it, with the shared update context, to WriteMemberData. WriteDictionary
 * takes a link dictionary and an engine dictionary and branches on the engine dictionary's key
 * type. Enum keys go to WriteEnumDictionary; each other supported key type goes to a generic
 * WriteDictionary overload with a lambda that maps link keys through
 * ResoniteLinkTypeMapper.ToEngine. Unknown member names and unsupported key types throw rather
 * than being skipped.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Reflection.Metadata;
using Rect = ResoniteLink.Rect;
using Buffer = Elements.Assets.Buffer;
using SyncDictionary = ResoniteLink.SyncDictionary;
using SyncDictionary_Enum = ResoniteLink.SyncDictionary_Enum;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
    /// <summary>
    /// Entry point for one component. The engine component is passed on as the Worker target of
    /// WriteMembers, so member lookup goes through the worker's GetSyncMember by name. The same
    /// context object is threaded through every nested write, so all members of one component share
    /// one update context.
    /// </summary>
    public void WriteComponentData(ResoniteLink.Component linkComponent, Component component, ResoniteLinkUpdateContext context)
    {
        // A component sent with no member map is a no-op and leaves every member of the engine
        // component as it was. An empty map reaches WriteMembers, but its loop body never runs, so
        // the outcome is the same.
        if (linkComponent.Members == null)
            return;

        // Only the members named in the incoming map are touched. Members the link data leaves out
        // keep their current engine values, so a partial update changes just the listed fields.
        WriteMembers(linkComponent.Members, component, context);
    }

    /// <summary>
    /// Takes the target as Worker rather than Component, so any worker that exposes GetSyncMember
    /// can receive a member map, not only components.
    /// </summary>
    private void WriteMembers(Dictionary<string, ResoniteLink.Member> members, Worker target, ResoniteLinkUpdateContext context)
    {
        // Dictionary<string, ...> gives no guaranteed enumeration order. If a later name turns out
        // to be missing, which earlier members were already written depends on that order. Those
        // writes stay in place when the exception below leaves the loop.
        foreach (var pair in members)
        {
            // Lookup is by the exact key string from the link data. A name that matches nothing
            // returns null here and is turned into an exception on the next line.
            var syncMember = target.GetSyncMember(pair.Key);
            // Failing hard on an unknown name stops the whole batch at that point instead of
            // silently dropping data. The message carries the offending member name so the
            // mismatch can be traced.
            if (syncMember == null)
                throw new InvalidOperationException($"Member {pair.Key} does not exist on target");

            // The link member value and the resolved engine sync member are passed on as a pair,
            // with the context, to the per-member writer.
            WriteMemberData(pair.Value, syncMember, context);
        }
    }

    /// <summary>
    /// Picks the typed path for a link dictionary from the engine dictionary's KeyType, not from
    /// the link object's own class. The link object must therefore be the class that matches that
    /// key type. Each branch below casts it to that class, and a link object of any other class is
    /// rejected by the cast instead of being written with wrong keys.
    /// </summary>
    private void WriteDictionary(SyncDictionary linkDictionary, ISyncDictionary dictionary,
                                         ResoniteLinkUpdateContext context)
    {
        // The key type is read once and tested against the list below from top to bottom. The
        // first match returns, so at most one branch runs per call.
        var dictType = dictionary.KeyType;
        // IsEnum is tested first because exact-type comparisons cannot cover every enum. Any enum
        // key type, whatever its declaration, takes the enum path and never reaches the type list.
        if (dictType.IsEnum)
        {
            // Enum keys use their own link class and their own writer, with no key-mapping lambda
            // passed from here.
            WriteEnumDictionary((SyncDictionary_Enum)linkDictionary, dictionary, context);
            return;
        }

        if (dictType == typeof(byte))
        {
            // Two casts per branch: the inner one narrows the link dictionary to the concrete
            // keyed class, and the outer one views it as the generic SyncDictionary<byte>. That
            // outer form selects the generic WriteDictionary overload instead of this non-generic
            // one. The lambda supplies the key conversion that overload applies.
            WriteDictionary((ResoniteLink.SyncDictionary<byte>)(ResoniteLink.SyncDictionary_byte)linkDictionary, dictionary, key =>
            {
                // Inside each lambda the key is statically typed, so overload resolution picks the
                // ToEngine overload for that link key type when the code is compiled. This is why
                // each branch carries its own lambda.
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ushort))
        {
            // From here on the branches keep the same shape and differ only in the tested engine
            // type and the matching link class. For example, a ushort-keyed engine dictionary
            // fails the enum and byte tests, matches here, and needs a SyncDictionary_ushort link
            // object.
            WriteDictionary((ResoniteLink.SyncDictionary<ushort>)(ResoniteLink.SyncDictionary_ushort)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(uint))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<uint>)(ResoniteLink.SyncDictionary_uint)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ulong))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ulong>)(ResoniteLink.SyncDictionary_ulong)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(sbyte))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<sbyte>)(ResoniteLink.SyncDictionary_sbyte)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(short))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<short>)(ResoniteLink.SyncDictionary_short)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(int))
        {
            // Worked example: an int-keyed engine dictionary passes the enum, byte, ushort, uint,
            // ulong, sbyte and short tests without matching. It is taken here, and its link object
            // must be a SyncDictionary_int.
            WriteDictionary((ResoniteLink.SyncDictionary<int>)(ResoniteLink.SyncDictionary_int)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(long))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<long>)(ResoniteLink.SyncDictionary_long)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<float>)(ResoniteLink.SyncDictionary_float)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<double>)(ResoniteLink.SyncDictionary_double)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(decimal))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<decimal>)(ResoniteLink.SyncDictionary_decimal)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(bool))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<bool>)(ResoniteLink.SyncDictionary_bool)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(char))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<char>)(ResoniteLink.SyncDictionary_char)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(string))
        {
            // String is the first reference key type in the chain. Its branch works the same way
            // as the value-type ones, with keys still mapped one by one through ToEngine.
            WriteDictionary((ResoniteLink.SyncDictionary<string>)(ResoniteLink.SyncDictionary_string)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(Uri))
        {
            // Uri and the DateTime and TimeSpan branches that follow compare against the System
            // types imported at the top. Their link classes are named after the same types.
            WriteDictionary((ResoniteLink.SyncDictionary<Uri>)(ResoniteLink.SyncDictionary_Uri)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(DateTime))
        {
            // Any conversion of DateTime keys, such as a change of kind, happens inside ToEngine.
            // This branch only routes the keys.
            WriteDictionary((ResoniteLink.SyncDictionary<DateTime>)(ResoniteLink.SyncDictionary_DateTime)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(TimeSpan))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<TimeSpan>)(ResoniteLink.SyncDictionary_TimeSpan)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(color))
        {
            // A bare color here resolves to the engine type from Elements.Core, since no alias
            // covers it. The link side spells out ResoniteLink.color. Each branch thus pairs an
            // engine key type with the link type of the same name.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.color>)(ResoniteLink.SyncDictionary_color)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(colorX))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.colorX>)(ResoniteLink.SyncDictionary_colorX)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(color32))
        {
            // Color32 keys get a link class of their own, separate from color and colorX. A
            // color32-keyed engine dictionary cannot be fed a SyncDictionary_color.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.color32>)(ResoniteLink.SyncDictionary_color32)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(Elements.Core.Rect))
        {
            // The test above names Elements.Core.Rect in full because the file's alias makes a
            // bare Rect mean ResoniteLink.Rect. typeof(Rect) would compare the engine key type
            // against the link type instead.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.Rect>)(ResoniteLink.SyncDictionary_Rect)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(IntRect))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.IntRect>)(ResoniteLink.SyncDictionary_IntRect)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(BoundingBox))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.BoundingBox>)(ResoniteLink.SyncDictionary_BoundingBox)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float2))
        {
            // Vector key types follow, grouped by component count (2, then 3, then 4). Within each
            // group the element types appear in the same order: float, double, byte, ushort, uint,
            // ulong, sbyte, short, int, long, bool.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float2>)(ResoniteLink.SyncDictionary_float2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double2>)(ResoniteLink.SyncDictionary_double2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(byte2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.byte2>)(ResoniteLink.SyncDictionary_byte2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ushort2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ushort2>)(ResoniteLink.SyncDictionary_ushort2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(uint2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.uint2>)(ResoniteLink.SyncDictionary_uint2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ulong2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ulong2>)(ResoniteLink.SyncDictionary_ulong2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(sbyte2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.sbyte2>)(ResoniteLink.SyncDictionary_sbyte2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(short2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.short2>)(ResoniteLink.SyncDictionary_short2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(int2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.int2>)(ResoniteLink.SyncDictionary_int2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(long2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.long2>)(ResoniteLink.SyncDictionary_long2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(bool2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.bool2>)(ResoniteLink.SyncDictionary_bool2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float3))
        {
            // Three-component vectors, same element order as the two-component group above. A
            // float3 key matches here only, never an earlier float or float2 branch, because each
            // test compares exact types.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float3>)(ResoniteLink.SyncDictionary_float3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double3>)(ResoniteLink.SyncDictionary_double3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(byte3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.byte3>)(ResoniteLink.SyncDictionary_byte3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ushort3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ushort3>)(ResoniteLink.SyncDictionary_ushort3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(uint3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.uint3>)(ResoniteLink.SyncDictionary_uint3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ulong3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ulong3>)(ResoniteLink.SyncDictionary_ulong3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(sbyte3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.sbyte3>)(ResoniteLink.SyncDictionary_sbyte3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(short3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.short3>)(ResoniteLink.SyncDictionary_short3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(int3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.int3>)(ResoniteLink.SyncDictionary_int3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(long3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.long3>)(ResoniteLink.SyncDictionary_long3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(bool3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.bool3>)(ResoniteLink.SyncDictionary_bool3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float4))
        {
            // Four-component vectors close out the vector groups before quaternions and matrices.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float4>)(ResoniteLink.SyncDictionary_float4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double4>)(ResoniteLink.SyncDictionary_double4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(byte4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.byte4>)(ResoniteLink.SyncDictionary_byte4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ushort4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ushort4>)(ResoniteLink.SyncDictionary_ushort4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(uint4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.uint4>)(ResoniteLink.SyncDictionary_uint4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(ulong4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.ulong4>)(ResoniteLink.SyncDictionary_ulong4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(sbyte4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.sbyte4>)(ResoniteLink.SyncDictionary_sbyte4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(short4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.short4>)(ResoniteLink.SyncDictionary_short4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(int4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.int4>)(ResoniteLink.SyncDictionary_int4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(long4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.long4>)(ResoniteLink.SyncDictionary_long4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(bool4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.bool4>)(ResoniteLink.SyncDictionary_bool4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(floatQ))
        {
            // Quaternion keys come in float and double forms only, each with its own link class.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.floatQ>)(ResoniteLink.SyncDictionary_floatQ)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(doubleQ))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.doubleQ>)(ResoniteLink.SyncDictionary_doubleQ)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float2x2))
        {
            // Matrix keys, square sizes 2x2, 3x3 and 4x4 in float and double. Each one is
            // dispatched exactly like the scalar and vector cases.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float2x2>)(ResoniteLink.SyncDictionary_float2x2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double2x2))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double2x2>)(ResoniteLink.SyncDictionary_double2x2)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float3x3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float3x3>)(ResoniteLink.SyncDictionary_float3x3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double3x3))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double3x3>)(ResoniteLink.SyncDictionary_double3x3)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(float4x4))
        {
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.float4x4>)(ResoniteLink.SyncDictionary_float4x4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }

        else if (dictType == typeof(double4x4))
        {
            // Last supported type. Any key type not listed so far, for example a nullable wrapper
            // such as int?, falls through to the throw below, because every test is an exact type
            // comparison.
            WriteDictionary((ResoniteLink.SyncDictionary<ResoniteLink.double4x4>)(ResoniteLink.SyncDictionary_double4x4)linkDictionary, dictionary, key =>
            {
                return ResoniteLinkTypeMapper.ToEngine(key);
            }, context);
            return;
        }


        // Reached only when no branch returned. The message embeds the dictionary object's string
        // form, and nothing has been written to the engine dictionary at that point.
        throw new NotSupportedException("Dictionary type is not supported: " + dictionary);
    }
}
