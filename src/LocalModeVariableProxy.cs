/*
 * Exposes a value stored in the local database under two keys, path + ".Screen" and path + ".VR",
 * and returns whichever matches the current VR input state. The constructor works on a background
 * task. It can first move a value stored under the bare path to the ".VR" key, then registers
 * listeners on both keys, subscribes to VR mode switches and reads both values. Setting Value only
 * queues a database write. The cached value changes when the listener fires and the re-read
 * completes, and OnChanged can therefore be raised on a thread-pool thread.
 */
using Elements.Core;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes.FenrefenEngine;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine
{
    public class LocalModeVariableProxy<T> : IDisposable
    {
        protected Store.LocalDB db =>  engine.LocalDB;

        readonly string path;
        readonly T defaultValue;

        T currentScreenValue;
        T currentVRValue;

        Engine engine;

        private bool IsVRActive => engine.InputInterface.VR_Active;

        public T Value
        {
            // Until the first background reads finish, the cached fields still hold default(T),
            // not defaultValue.
            get
            {
                if (!IsVRActive)
                    return currentScreenValue;

                return currentVRValue;
            }
            set
            {
                // The key is picked inside the task, so the write goes to the mode that is active
                // when the task runs. The getter keeps its old value until the listener re-reads
                // it.
                _ = Task.Run(async () =>
                {
                    await db.WriteVariableAsync(path + (IsVRActive ? ".VR" : ".Screen"), value);
                });
            }
        }

        public string Path => path;

        public event Action<LocalModeVariableProxy<T>> OnChanged;

        public LocalModeVariableProxy(Engine engine, string path, T defaultValue, bool convertOldVariable = true)
        {
            this.engine = engine;

            this.path = path;
            this.defaultValue = defaultValue;

            _ = Task.Run(async () =>
            {
                // Migration copies a value stored under the bare path to the ".VR" key and deletes
                // the bare key, so screen mode starts at defaultValue unless it already has its
                // own key.
                if (convertOldVariable)
                {
                    var res = await db.TryReadVariableAsync<T>(path).ConfigureAwait(false);
                    if (res.hasValue)
                    {
                        await db.WriteVariableAsync(path + ".VR", res.value).ConfigureAwait(false);
                        await db.DeleteVariableAsync(path).ConfigureAwait(false);
                    }
                }
                db.RegisterVariableListener(path + ".Screen", OnScreenVariableChanged);
                db.RegisterVariableListener(path + ".VR", OnVRVariableChanged);

                engine.InputInterface.VRActiveChanged += InputInterface_VRActiveChanged;

                // Both reads are started by hand so the cached values load even if neither key
                // ever changes.
                OnScreenVariableChanged();
                OnVRVariableChanged();
            });

        }


        private void InputInterface_VRActiveChanged(bool obj)
        {
            // A mode switch raises OnChanged only when the two stored values differ, since
            // otherwise the exposed value stays the same.
            if (!EqualityComparer<T>.Default.Equals(currentScreenValue, currentVRValue))
            {
                OnChanged?.Invoke(this);
            }
        }

        private void OnScreenVariableChanged()
        {
            _ = Task.Run(async () =>
            {
                // A key that does not exist reads back as defaultValue.
                var val = await db.ReadVariableAsync(path + ".Screen", defaultValue).ConfigureAwait(false);
                currentScreenValue = val;
                if (!IsVRActive)
                {
                    OnChanged?.Invoke(this);
                }
            });
        }

        private void OnVRVariableChanged()
        {
            _ = Task.Run(async () =>
            {
                var val = await db.ReadVariableAsync(path + ".VR", defaultValue).ConfigureAwait(false);
                currentVRValue = val;
                if (IsVRActive)
                {
                    OnChanged?.Invoke(this);
                }
            });
        }

        public void Dispose()
        {
            // Only the database listeners are removed here.
            db.UnregisterVariableListener(path + ".Screen", OnScreenVariableChanged);
            db.UnregisterVariableListener(path + ".VR", OnVRVariableChanged);

            engine = null;
        }

        public static implicit operator T(LocalModeVariableProxy<T> proxy)
        {
            return proxy.Value;
        }
    }
}
