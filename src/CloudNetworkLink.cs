/*
 * Defines two immutable value types: ContactKeyRequest pairs a key base string with a completion
 * source that its handler completes with a string result, and JoinGrant records whether a join is
 * allowed and, when it is denied, the reason.
 */
using Elements.Core;
using SkyFrost.Base;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

namespace FenrefenEngine
{
    public readonly struct ContactKeyRequest
    {
        public readonly string keyBase;
        public readonly TaskCompletionSource<string> task;

        public ContactKeyRequest(string keyBase, TaskCompletionSource<string> task)
        {
            this.keyBase = keyBase;
            this.task = task;
        }
    }

    public readonly struct JoinGrant 
    {
        public readonly bool granted;
        public readonly string rejectReason;

        /// <summary>
        /// Private, so values come only from Allow, which leaves rejectReason null, or Deny;
        /// default(JoinGrant) also reads as denied with a null reason.
        /// </summary>
        private JoinGrant(bool granted, string rejectReason = null) 
        {
            this.granted = granted;
            this.rejectReason = rejectReason;
        }

        public static JoinGrant Allow() => new(true);
        public static JoinGrant Deny(string reason) => new(false, reason);
    }
}
