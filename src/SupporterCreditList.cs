/*
 * On the world authority, fetches the cached credit list for CreditType and joins the usernames
 * into FormattedList. Each name is wrapped in Prefix and Suffix, and the names are split by
 * Separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Cloud/Indicators")]
[OldTypeName("SupporterShoutoutList")]
public class SupporterCreditList : Component
{
    public readonly Sync<CreditType> CreditType;
    public readonly Sync<string> Separator;
    public readonly Sync<string> Prefix;
    public readonly Sync<string> Suffix;
    public readonly Sync<string> FormattedList;

    private CancellationTokenSource _cancellationToken;

    protected override void OnAwake()
    {
        base.OnAwake();
        Separator.Value = ", ";
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        // Only the authority computes the list.
        if (!World.IsAuthority)
        {
            return;
        }

        // Each change cancels the previous fetch, so an older, slower request cannot overwrite a
        // newer result.
        _cancellationToken?.Cancel();
        _cancellationToken = new CancellationTokenSource();
        CancellationToken token = _cancellationToken.Token;

        async Task Task()
        {
            List<CreditUser> credits = await Cloud.Stats.GetUserCreditsCached(CreditType.Value);

            if (token.IsCancellationRequested)
            {
                return;
            }

            if (credits == null)
            {
                // A null result clears the list. For example, Prefix "[" and Suffix "]" with names
                // A and B give "[A], [B]" with the default separator.
                FormattedList.Value = null;
            }
            else
            {
                FormattedList.Value =
                    string.Join(Separator.Value ?? "", credits.Select(s => Prefix.Value + s.Username + Suffix.Value));
            }
        }

        StartTask(Task);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        _cancellationToken?.Cancel();
        _cancellationToken = null;
    }
}
