using System;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;

#nullable enable

namespace FenrefenEngine
{
    /// <summary>
    /// Provides a stream that executes empty invocations, simulating a very pricy encoding/decoding job.
    /// This is for testing the throughput of async streams.
    /// </summary>
    public class DummyAsyncStream : Stream
    {
        /// <summary>
        /// The interval for triggering the encoding in seconds.
        /// </summary>
        public readonly Sync<float> Interval;
        
        private CancellationTokenSource? _cancellationToken;
        
        /// <inheritdoc />
        public override bool HasValidData => true;

        /// <inheritdoc/>
        public override uint Period => 0;

        /// <inheritdoc/>
        public override uint Phase => 0;

        /// <inheritdoc />
        protected override void OnInit()
        {
            base.OnInit();
            Interval.Value = 0.5f;
            
            if (IsOwnedByLocalUser)
            {
                //setup simple cancel task thing
                _cancellationToken = new CancellationTokenSource();
                // The scheduler runs on the thread pool and only for the owning user; other users
                // never trigger encodes here.
                Task.Run(async () => await Scheduler(_cancellationToken!.Token).ConfigureAwait(false));
            }
        }
        
        /// <inheritdoc />
        public override void Decode(BitBinaryReaderX reader, StreamMessage message) => throw new NotSupportedException();

        /// <inheritdoc />
        public override void Encode(BitBinaryWriterX writer) => throw new NotSupportedException();
        /// <inheritdoc />
        public override bool IsExplicitUpdatePoint(ulong timePoint) => false;
        /// <inheritdoc />
        protected override void InternalAsyncDecode(BitBinaryReaderX reader, StreamMessage message) { }
        /// <inheritdoc />
        protected override bool InternalAsyncEncode(BitBinaryWriterX writer) => true;


        private async Task Scheduler(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                //check for world existence, we won't continue after that since the object has been disposed
                if (World == null)
                    break;
                // An inactive stream keeps looping but skips the trigger, so reactivation resumes
                // without a restart.
                if (Active)
                    TriggerAsyncEncode();

                // The interval is floored at 0.01 s, so there are at most 100 triggers per second;
                // the default 0.5 gives 2. Cancelling the token ends the wait with a
                // TaskCanceledException, which ends the loop.
                await Task.Delay(TimeSpan.FromSeconds(MathX.Max(Interval.Value, 0.01f)), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            // This stops the scheduler loop at its next delay.
            _cancellationToken?.Cancel();
            base.OnDispose();
        }
    }
}
