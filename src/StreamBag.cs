using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Dictionary of streams
	/// </summary>
	public class StreamBag : WorkerBag<Stream>
	{
		/// <summary>
		/// Raised after the pending add and remove lists are returned to the pool.
		/// </summary>
		internal event Action? SyncDirtyCleared;

		/// <summary>
		/// Streams cannot be saved!
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		/// <exception cref="NotSupportedException"></exception>
		protected override DataTreeNode InternalSave(SaveControl control)
		{
			throw new NotSupportedException("Streams cannot be saved!");
		}

		/// <summary>
		/// Streams cannot be loaded!
		/// </summary>
		/// <param name="node"></param>
		/// <param name="control"></param>
		/// <exception cref="NotSupportedException"></exception>
		protected override void InternalLoad(DataTreeNode node, LoadControl control)
		{
			throw new NotSupportedException("Streams cannot be loaded!");
		}

		/// <summary>
		/// Clears dirty states and notifies listeners
		/// </summary>
		protected override void InternalClearDirty()
		{
			base.InternalClearDirty();
			// Listeners run after the base clear, when no pending changes remain.
			this.SyncDirtyCleared?.Invoke();
		}
	}
}
