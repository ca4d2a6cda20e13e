using System.IO;
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine
{
	/// <summary>
	/// Bag of workers (i.e. components) - allows synchronizing set of workers in or outside of context of the slot
	/// </summary>
	public class WorkerBag<W> : SyncRefIDBagBase<W> where W : class, IWorker
	{
		/// <summary>
		/// Encodes the worker type
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="element"></param>
		protected override void EncodeElement(BinaryWriter writer, W element)
		{
			// Only the type is sent. The receiver instantiates the type, and the worker's state
			// syncs separately.
			this.World.Types.EncodeType(writer, element.WorkerType, false);
		}

		/// <summary>
		/// Decodes the worker type and instantiates it
		/// Used for deserialization
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected override W DecodeElement(BinaryReader reader)
		{
			// A decoded type that is not assignable to W throws InvalidCastException.
			return (W)TypeManager.Instantiate(this.World.Types.DecodeType(reader, false));
		}

		/// <summary>
		/// Saves the bag's collection into a list
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		protected override DataTreeNode InternalSave(SaveControl control)
		{
			var list = new DataTreeList();
			foreach (var worker in this.elements)
			{
				if (worker.Value.IsPersistent || control.SaveNonPersistent)
				{
					try
					{
						// The raw type name and data of a MissingComponent are written back out,
						// so saving does not drop an unknown component.
						if (worker.Value is MissingComponent missing)
						{
							//This is to preserve missing components when saving worlds/objects
							var dict = new DataTreeDictionary();
							dict.Add("Type", control.SaveType(missing.Type.Value));
							dict.Add("Data", missing.Data.ToRawDataTreeNode());
							list.Add(dict);
						}
						else
							list.Add(WorkerSaveLoad.SaveWorker(worker.Value, control));
					}
					catch (Exception e)
					{
						// A worker that throws is left out of the list, and the rest of the save
						// goes on.
						UniLog.Error($"Exception saving worker, skipping with partial data loss: {worker.Value}\n{e}");
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Loads the collection of workers from the node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="control"></param>
		protected override void InternalLoad(DataTreeNode node, LoadControl control)
		{
			// A node that is not a list gives null here, and the loop then throws
			// NullReferenceException.
			DataTreeList list = node as DataTreeList;
			foreach (var el in list.Children)
			{
				var data = WorkerSaveLoad.ExtractWorker(el, control);
				var loader = control.FindLoader(data);
				Type? type = loader?.FindType(data, control);
				// A void type or a disallowed type is skipped entirely, with no MissingComponent
				// placeholder.
				if (type == typeof(void) || !control.AllowType(type))
					continue;

				// Only worker types can be instantiated directly
				if (!typeof(Worker).IsAssignableFrom(type))
					type = null;

				// A non-Worker type, an unresolved type or a failed instantiation all reach the
				// MissingComponent path below.
				IWorker? instance = null;
				if (type != null)
				{
					try
					{
						// Instantiate the new worker
						instance = TypeManager.Instantiate(type);
					}
					catch (Exception e)
					{
						UniLog.Error($"Exception instantiating worker type: {type}\n{e}");
					}
				}

				if (instance == null)
				{			
					// Keep the failed load as a missing component
					if (this.IsLocalElement)
						this.World.ReferenceController.LocalAllocationBlockBegin();

					var missing = TypeManager.Instantiate<MissingComponent>();
					// Added before its fields are set, so the add event sees an empty Type and
					// Data.
					this.InternalAdd(this.World.ReferenceController.PeekID(), (W)(object)missing, false, true, true);

					// End allocation block if it was opened
					if (this.IsLocalElement)
						this.World.ReferenceController.LocalAllocationBlockEnd();

					// Preserve just the data and type of the missing component
					missing.Type.Value = data.workerTypename;
					// The raw load node is stored as is, so InternalSave can write it back
					// unchanged.
					missing.Data.FromRawDataTreeNode(data.loadNode);
					UniLog.Warning($"Unsupported worker type, couldn't load: {data}, LegacyTypes: {control.LegacyTypes}");
					continue;
				}

				// Store the reference to access the worker
				var key = this.World.ReferenceController.PeekID();

				// Add the worker
				this.InternalAdd(key, (W)instance, false, true, true);

				// Load the worker data
				loader!.LoadWorker(instance, data.loadNode, control);
			}
		}

		/// <summary>
		/// Workers cannot be copied to a new bag, using this method
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		/// <exception cref="Exception"></exception>
		protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
		{
			throw new Exception("WorkerBags cannot be copied!");
		}

		/// <summary>
		/// Returns all of the elements that match the specified predicate
		/// </summary>
		/// <param name="predicate"></param>
		/// <returns></returns>
		public IEnumerable<W> Where(Predicate<W> predicate)
		{
			// Enumeration is lazy: it reads the live dictionary, so changing the bag while
			// iterating throws.
			return this.elements.Where(e => predicate(e.Value)).Select(e => e.Value);
		}
	}
}
