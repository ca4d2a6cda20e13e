/*
 * Saves a worker as a dictionary with a "Type" entry and a "Data" entry, and reads that shape back
 * into WorkerData. The type is decoded through LoadControl.DecodeType, which can return a default
 * TypeData, so the WorkerData type can be null (IsMissingType) while the saved typename is kept.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

internal static class WorkerSaveLoad
{
    public static DataTreeDictionary SaveWorker(IWorker worker, SaveControl control)
    {
        DataTreeDictionary dictionary = new DataTreeDictionary();
        dictionary.Add<DataTreeValue>("Type", control.SaveType(worker.WorkerType));
        dictionary.Add<DataTreeNode>("Data", worker.Save(control));
        return dictionary;
    }
    
    public static WorkerData ExtractWorker(DataTreeNode node, LoadControl control)
    {
        // The cast throws if the node is not a dictionary.
        DataTreeDictionary dictionary = (DataTreeDictionary)node;
        DataTreeNode typeNode = dictionary["Type"];
        TypeData type = control.DecodeType(typeNode);
        DataTreeNode dataNode = dictionary["Data"];
        return new WorkerData(type, dataNode);
    }

    public struct WorkerData
    {
        public readonly Type workerType;
        public readonly string workerTypename;
        public readonly DataTreeNode loadNode;

        public bool IsValid => workerType != null;
        public bool IsMissingType => workerType == null;

        /// <summary>
        /// Reads the "ID" entry of the data node without loading the worker, and throws if the node
        /// does not have that shape.
        /// </summary>
        public Guid PeekWorkerID()
        {
            return new Guid(((DataTreeValue)((DataTreeDictionary)loadNode)["ID"]).Extract<string>());
        }

        public WorkerData(TypeData decodedType, DataTreeNode loadNode)
        {
            // The typename is kept even when the type failed to decode, so ToString can still show
            // it.
            this.workerTypename = decodedType.typename;
            this.workerType = decodedType.type;
            this.loadNode = loadNode;
        }

        public override string ToString()
        {
            return $"Type: {this.workerType}, Typename: {this.workerTypename}";
        }
    }
}
