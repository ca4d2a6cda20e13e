// Replacement for Elements.Core: Job, a unit of background work that can be awaited or polled.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Elements.Core
{
	/// <summary>
	/// Work that finishes later: await it, or poll IsCompleted (as the world's coroutines do).
	/// </summary>
	public class Job
	{
		protected readonly Task task;

		protected Job(Task task)
		{
			this.task = task;
		}

		public bool IsCompleted => task.IsCompleted;

		/// <summary>A job that finishes with the task.</summary>
		public static Job FromAsyncTask(Task task) => new Job(task);

		public TaskAwaiter GetAwaiter() => task.GetAwaiter();

		public ConfiguredTaskAwaitable ConfigureAwait(bool continueOnCapturedContext) => task.ConfigureAwait(continueOnCapturedContext);
	}

	/// <summary>
	/// A job with a result, finished by SetResult (or SetException).
	/// </summary>
	public class Job<T> : Job
	{
		private readonly TaskCompletionSource<T> _source;

		public Job()
			: this(new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously))
		{
		}

		private Job(TaskCompletionSource<T> source)
			: base(source.Task)
		{
			_source = source;
		}

		private Task<T> TypedTask => _source.Task;

		/// <summary>The result; waits for it when the job has not finished yet.</summary>
		public T Result => TypedTask.Result;

		private Action<T> _onResultDone;

		/// <summary>
		/// Runs with the result on the thread that sets it; at once when the job has finished.
		/// </summary>
		public event Action<T> OnResultDone
		{
			add
			{
				lock (_source)
				{
					if (!task.IsCompletedSuccessfully)
					{
						_onResultDone += value;
						return;
					}
				}
				value(Result);
			}
			remove
			{
				lock (_source)
				{
					_onResultDone -= value;
				}
			}
		}

		public void SetResult(T result)
		{
			Action<T> handlers;
			lock (_source)
			{
				_source.SetResult(result);
				handlers = _onResultDone;
				_onResultDone = null;
			}
			handlers?.Invoke(result);
		}

		public void SetException(Exception exception) => _source.SetException(exception);

		public new TaskAwaiter<T> GetAwaiter() => TypedTask.GetAwaiter();

		public new ConfiguredTaskAwaitable<T> ConfigureAwait(bool continueOnCapturedContext) => TypedTask.ConfigureAwait(continueOnCapturedContext);
	}
}
