/*
 * Builds multi-line diagnostic text for world elements. ParentHierarchyToString writes one line
 * for the element and then one per ancestor, following Parent upward. ChildHierarchyToString walks
 * down through sync members, indenting one space per level. Both borrow a pooled StringBuilder,
 * copy out the string, then give the builder back.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenrefenEngine
{
    public static class DebugExtensions
    {
        public static string ParentHierarchyToString(this IWorldElement element)
        {
            if (element == null)
            {
                return "Null Element";
            }
            var builder = Pool.BorrowStringBuilder();
            BuildHierarchyToString(element, builder);
            string result = builder.ToString();
            // The string is copied out first because the builder is returned to the pool and must
            // not be used afterwards.
            Pool.Return(ref builder);
            return result;
        }

        private static void BuildHierarchyToString(IWorldElement element, StringBuilder builder)
        {
            builder.Append($"Element: {element.ReferenceID}, Type: {element.GetType()}, World: {element?.World?.RawName ?? "null"}, IsRemoved: {element.IsRemoved}");

            // appendedName records whether a more specific branch already wrote details, so the
            // generic ISyncMember name is added only when none of them matched.
            bool appendedName = false;

            if (element is SyncElement sync)
            {
                builder.Append(", Name: " + sync.Name + ", Disposed: " + sync.IsDisposed);
                appendedName = true;
            }

            if (element is Component component)
            {
                builder.Append($", IsDestroyed: {component.IsDestroyed}, IsDisposed: {component.IsDisposed}, Enabled: {component.Enabled}");
                appendedName = true;
            }
            if (element is Slot slot)
            {
                builder.Append(", " + slot.ToString());
                appendedName = true;
            }
            if (!appendedName && element is ISyncMember syncMember)
            {
                builder.Append($", Name: {syncMember.Name}");
            }

            if (element is ConflictingSyncElement csud)
            {
                builder.Append($", LastVersion: {csud.LastVersion}, LastConfirmedTime: {csud.LastConfirmedTime}, LastHostVersion: {csud.LastHostVersion}, " +
                    $"LastModifyingUser: {csud.LastModifyingUser}");
            }

            builder.AppendLine();

            // Recursion stops at the first element whose Parent is null, so the output has one
            // line per link in the chain.
            var parent = element.Parent;
            if (parent != null)
            {
                BuildHierarchyToString(parent, builder);
            }
        }

        public static string ChildHierarchyToString(this ISyncMember member)
        {
            if (member == null)
            {
                return "Null Element";
            }
            var builder = Pool.BorrowStringBuilder();
            BuildChildHierarchyString(member, builder, 0);
            string result = builder.ToString();
            Pool.Return(ref builder);
            return result;
        }

        /// <summary>
        /// level sets the number of leading spaces, and prefix is written right after "- ", which
        /// is how dictionary keys appear before their values.
        /// </summary>
        private static void BuildChildHierarchyString(this ISyncMember member, StringBuilder builder, int level, string prefix = null)
        {
            for (int i = 0; i < level; i++)
            {
                builder.Append(" ");
            }
            builder.Append("- ");
            if (prefix != null)
            {
                builder.Append(prefix);
            }
            string typeStr = "";
            // A SyncVar is unwrapped: with no element type it prints "[null]" and stops, otherwise
            // its type is remembered and the wrapped Element is printed in its place.
            if (member is SyncVar syncVar)
            {
                var vartype = syncVar.ElementType;
                if (vartype == null)
                {
                    builder.AppendLine("[null]");
                    return;
                }
                typeStr = $" [{vartype}]";
                member = syncVar.Element;
            }
            if (member is IField field)
            {
                builder.AppendLine((field.BoxedValue?.ToString() ?? "null") + typeStr);
            }
            else if (member is ISyncList list)
            {
                builder.AppendLine("List" + (typeStr ?? $"({member.GetType()})"));

                // Each list item is printed one level deeper. A level-0 list holding a field of 5
                // gives "- List" followed by " - 5".
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list.GetElement(i);
                    BuildChildHierarchyString(item, builder, level + 1);
                }
            }
            else if (member is ISyncDictionary dictionary)
            {
                builder.AppendLine("Dictionary" + (typeStr ?? $"({member.GetType()})"));

                foreach (var kvp in dictionary.BoxedEntries)
                {
                    // Each dictionary value is printed with its key as a "key : " prefix.
                    BuildChildHierarchyString(kvp.Value, builder, level + 1, kvp.Key.ToString() + " : ");
                }
            }
            else if (member is ISyncArray array)
            {
                builder.AppendLine("Array" + (typeStr ?? $"({member.GetType()})"));

                // Array elements are written with their own ToString at level + 1 and are not
                // recursed into.
                for (int i = 0; i < array.Count; i++)
                {
                    for (int j = 0; j < level + 1; j++)
                    {
                        builder.Append(" ");
                    }
                    builder.AppendLine("- " + array.GetElement(i));
                }
            }
        }
    }
}
