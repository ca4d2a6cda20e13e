/*
 * Runs an async job inside a freshly started local world and returns a Task that finishes when the
 * job does. Process bridges the world's coroutine to the caller through a TaskCompletionSource,
 * and GenerateWorldAndSave only forwards to Process.
 */
using Elements.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

public static class BatchProcessing
{
    public static Task GenerateWorldAndSave(Func<World, Task> task) => Process(async w =>
    {
        await task(w);
    });

    public static Task Process(Func<World, Task> task)
    {
        TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();

        Userspace.StartLocal(w =>
        {
            w.Coroutines.StartTask(async () =>
            {
                try
                {
                    // Waits one world update before handing the world to the job.
                    await default(NextUpdate);
                    await task(w);
                    source.SetResult(true);
                    // The world is destroyed only after success. When the job throws, the
                    // exception is passed to the returned Task and the world is left running.
                    w.Destroy(false);
                }
                catch (Exception e)
                {
                    source.SetException(e);
                }
            }, null);
        });

        return source.Task;
    }
}
