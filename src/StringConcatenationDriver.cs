/*
 * Joins the Strings list with Separator into a driven string field whenever anything changes,
 * treating null entries and a null separator as empty. When NullOutputWhenAllAreNull is set and no
 * entry is non-null, the output is null instead of a string.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public class StringConcatenationDriver : Component
{
    public readonly FieldDrive<string> TargetString;
    public readonly Sync<string> Separator;
    public readonly SyncFieldList<string> Strings;
    public readonly Sync<bool> NullOutputWhenAllAreNull;

    protected override void OnChanges()
    {
        base.OnChanges();

        if (!TargetString.IsLinkValid)
        {
            return;
        }

        if (NullOutputWhenAllAreNull)
        {
            var allAreNull = true;
            // An empty list leaves allAreNull true, so with this flag on, zero entries also give a
            // null output.
            for (var i = 0; i < Strings.Count; i++)
            {
                if (Strings[i] != null)
                {
                    allAreNull = false;
                    break;
                }
            }

            if (allAreNull)
            {
                TargetString.Target.Value = null;
                return;
            }
        }

        var sb = Pool.BorrowStringBuilder();
        for (var i = 0; i < Strings.Count; i++)
        {
            var s = Strings[i] ?? "";
            sb.Append(s);
            // The separator is appended after every entry, then the trailing one is trimmed below.
            // Example: "a", null, "b" with "," gives "a,,b,", then "a,,b".
            sb.Append(Separator.Value ?? "");
        }

        // The guard skips trimming an empty builder; with no entries the output is an empty
        // string.
        if (Strings.Count > 0)
        {
            sb.Length -= Separator.Value?.Length ?? 0;
        }
        TargetString.Target.Value = sb.ToString();
        Pool.Return(ref sb);
    }
}
