/*
 * Opens the two shared-memory message queues used to talk to the renderer, a primary one and a
 * background one. Both live under one randomly generated name with role suffixes. They share the
 * same command handler and route failures to the supplied failure callback, and each command goes
 * through whichever queue the caller picks. The host also serves as the pool the message packer
 * borrows entities from and returns them to.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Buffers;
using Elements.Core;
using Elements.Quantity;
using ProtoFlux.Engine.CoreNodes;
using Renderite.Shared;
using Float4x4 = Elements.Core.float4x4;
using int2 = Elements.Core.int2;

namespace FenrefenEngine
{
    public class RenderiteMessagingHost : IMemoryPackerEntityPool
    {
        /// <summary>
        /// The engine's shared memory prefix plus a random crypto token, so separate hosts get
        /// distinct queue names.
        /// </summary>
        public static string GenerateQueueName() => $"{Engine.Current.SharedMemoryPrefix}_{CryptoHelper.GenerateCryptoToken(32)}";

        Renderite.Shared.MessagingManager _primary;
        Renderite.Shared.MessagingManager _background;
        Renderite.Shared.RenderCommandHandler commandHandler;
        Action<Exception> failureHandler;

        public string QueueName { get; private set; }
        public long QueueCapacity { get; private set; }
        public int SentPrimaryMessages => _primary.SentMessages;
        public int ReceivedPrimaryMessages => _primary.ReceivedMessages;
        public int SentBackgroundMessages => _background.SentMessages;
        public int ReceivedBackgroundMessages => _background.ReceivedMessages;
        public bool ReceiverConnected => _primary != null;


        public RenderiteMessagingHost(RenderCommandHandler commandHandler, Action<Exception> failureHandler)
        {
            this.commandHandler = commandHandler;
            this.failureHandler = failureHandler;

            this.QueueName = GenerateQueueName();
            // 8MB
            this.QueueCapacity = 8 * 1024 * 1024;

            _primary = new Renderite.Shared.MessagingManager(this);
            _primary.CommandHandler = commandHandler;
            _primary.FailureHandler = HandleFailure;
            _primary.WarningHandler = (str) => UniLog.Warning(str, stackTrace: false);
            // Each queue connects with the same capacity, 8 * 1024 * 1024 = 8,388,608 bytes, under
            // its own suffixed name.
            _primary.Connect(QueueName + "Primary", true, QueueCapacity);


            _background = new Renderite.Shared.MessagingManager(this);
            _background.CommandHandler = commandHandler;
            _background.FailureHandler = HandleFailure;
            _background.WarningHandler = (str) => UniLog.Warning(str, stackTrace: false); ;
            _background.Connect(QueueName + "Background", true, QueueCapacity);
        }

        private object _lock = new object();

        public void SendCommand(RendererCommand command, bool isBackground)
        {
            (isBackground ? _background : _primary).SendCommand(command);
        }

        private void HandleFailure(Exception ex)
        {
            failureHandler(ex);
        }

        /// <summary>
        /// Borrowed entities come from the static Pool&lt;T&gt; and go back to it through
        /// ReturnCleaned.
        /// </summary>
        T IMemoryPackerEntityPool.Borrow<T>()
        {
            return Pool<T>.Borrow();
        }

        void IMemoryPackerEntityPool.Return<T>(T value)
        {
            Pool<T>.ReturnCleaned(ref value);
        }
    }
}
