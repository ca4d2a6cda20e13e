/*
 * Serves one ResoniteLink client connection: it turns incoming WebSocket frames into messages,
 * dispatches them, and sends JSON responses back to that client. OnMessage pairs a text
 * BinaryPayloadMessage with the binary frame that follows it. HandleMessage then sends asset
 * imports and reflection queries straight to their services and queues every other message through
 * World.RunSynchronously. HandleMessageSynchronously routes data-model operations to per-operation
 * handlers, recursing for batches that share one update context whose deferred operations run
 * after the top-level message. Replies pass through SendResponse, which either appends them to an
 * open batch or serializes and sends them at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Elements.Core;
using ResoniteLink;
using WatsonWebsocket;

namespace FenrefenEngine;

/// <summary>
/// Bound to the single client given at construction; the host supplies the world, reference
/// manager, translator, importer and reflection services used below.
/// </summary>
public class ResoniteLinkService(ResoniteLinkHost host, string uniqueSessionId, ClientMetadata client)
{
    /// <summary>
    /// Reported to the client in the SessionData answer to RequestSessionData.
    /// </summary>
    public readonly string UniqueSessionId = uniqueSessionId;

    /// <summary>
    /// Every response not folded into a batch is sent to this client.
    /// </summary>
    private readonly ClientMetadata _client = client;

    /// <summary>
    /// Holds a BinaryPayloadMessage between its text frame and the binary frame carrying its
    /// payload; while it is non-null the next frame must be binary.
    /// </summary>
    private BinaryPayloadMessage? _stagedBinaryPayloadMessage;

    public ResoniteLinkHost Host { get; private set; } = host;
    /// <summary>
    /// These forward through Host on each access rather than caching the services.
    /// </summary>
    public World World => Host.World;
    public Engine Engine => World.Engine;

    public ResoniteLinkReferenceManager References => Host.References;
    public ResoniteLinkTranslator Translator => Host.Translator;
    public ResoniteLinkAssetImporter AssetImporter => Host.AssetImporter;
    public ResoniteLinkReflection Reflection => Host.Reflection;

    public void OnMessage(MessageReceivedEventArgs e)
    {
        // Close frames carry no message and get no response.
        if (e.MessageType == System.Net.WebSockets.WebSocketMessageType.Close) return;
        bool isBinaryMessage = e.MessageType == System.Net.WebSockets.WebSocketMessageType.Binary;

        try
        {
            // Second half of the two-frame form: the staged message takes this frame's bytes as
            // its payload and is handled whole; a text frame here is an error, and the catch then
            // discards the staged message.
            if (_stagedBinaryPayloadMessage != null)
            {
                if (!isBinaryMessage)
                    throw new InvalidOperationException("Previous message was binary payload, but it was not followed by a binary message");

                _stagedBinaryPayloadMessage.RawBinaryPayload = e.Data.ToArray();

                HandleMessage(_stagedBinaryPayloadMessage);
                // Cleared only after handling returns; if HandleMessage throws, the catch clears
                // it instead.
                _stagedBinaryPayloadMessage = null;
            }
            else
            {
                // With nothing staged, frames must be JSON text; a bare binary frame has no
                // message to attach to.
                if (isBinaryMessage) throw new InvalidOperationException("Unexpected binary message");

                var message = JsonSerializer.Deserialize<Message>(e.Data, LinkInterface.SerializationOptions);

                // A binary-payload message is not handled yet; it waits for the next frame.
                if (message is BinaryPayloadMessage binaryPayloadMessage)
                {
                    _stagedBinaryPayloadMessage = binaryPayloadMessage;
                }
                else
                {
                    HandleMessage(message);
                }
            }
        }
        catch (Exception ex)
        {
            // Dropping any staged message lets the next frame start fresh instead of being read as
            // the awaited payload.
            _stagedBinaryPayloadMessage = null;
            UniLog.Error($"Exception processing ResoniteLink message:\n{ex}");

            // This error goes straight to the client, not into any batch, and its SourceMessageID
            // is read from the raw frame since deserialization may be what failed.
            var response = new Response();
            response.SourceMessageID = TryExtractMessageId(e);
            response.ErrorInfo = "Failed to process message: " + ex.Message;
            SendResponse(response);
        }
    }

    /// <summary>
    /// Declares nothing of its own, so deserializing into it reads only the fields Message
    /// declares, such as MessageID.
    /// </summary>
    private class DummyMessage : Message;

    /// <summary>
    /// Best-effort recovery of the MessageID from a frame that failed processing; binary frames and
    /// unparsable text both give null.
    /// </summary>
    private string? TryExtractMessageId(MessageReceivedEventArgs e)
    {
        if (e.MessageType != System.Net.WebSockets.WebSocketMessageType.Text)
            return null;

        try
        {
            DummyMessage message = JsonSerializer.Deserialize<DummyMessage>(e.Data);
            return message.MessageID;
        }
        catch
        {
            return null;
        }
    }

    public void OnClose(DisconnectionEventArgs e)
    {
        UniLog.Error($"WebSocket closed in ResoniteLink: {e.Client}");
    }

    /// <summary>
    /// Asset-import and reflection-query messages go to their services directly from the caller;
    /// every other type is queued with World.RunSynchronously and handled there with no batch and a
    /// fresh context.
    /// </summary>
    internal void HandleMessage(Message message)
    {
        switch (message)
        {
            case ImportTexture2DFile m: AssetImporter.Import(this, m); break;
            case ImportTexture2DRawData m: AssetImporter.Import(this, m); break;
            case ImportTexture2DRawDataHDR m: AssetImporter.Import(this, m); break;
            case ImportCubemapFiles m: AssetImporter.Import(this, m); break;
            case ImportCubemapFileWithRegions m: AssetImporter.Import(this, m); break;
            case ImportCubemapRawData m: AssetImporter.Import(this, m); break;
            case ImportCubemapRawDataHDR m: AssetImporter.Import(this, m); break;
            case ImportMeshJSON m: AssetImporter.Import(this, m); break;
            case ImportMeshRawData m: AssetImporter.Import(this, m); break;
            case ImportAudioClipFile m: AssetImporter.Import(this, m); break;
            case ImportAudioClipRawData m: AssetImporter.Import(this, m); break;
            case GetTypeDefinition m: Reflection.GetTypeDefinition(this, m); break;
            case GetGenericTypeDefinition m: Reflection.GetGenericTypeDefinition(this, m); break;
            case GetEnumDefinition m: Reflection.GetEnumDefinition(this, m); break;
            case GetComponentDefinition m: Reflection.GetComponentDefinition(this, m); break;
            case GetSyncObjectDefinition m: Reflection.GetSyncObjectDefinition(this, m); break;
            case GetComponentTypeList m: Reflection.GetComponentList(this, m); break;
            default: World.RunSynchronously(() => HandleMessageSynchronously(message)); break;
        }
    }

    /// <summary>
    /// batch and context are null only for a top-level message; for operations inside a
    /// DataModelOperationBatch they carry the batch's response list and its shared update context.
    /// </summary>
    private void HandleMessageSynchronously(Message message, BatchResponse? batch = null, ResoniteLinkUpdateContext? context = null)
    {
        try
        {
            var executeDeferred = false;
            // Only the call that creates the context runs its deferred operations, so all
            // operations in a batch queue into one context that is processed once, after the last
            // operation.
            if (context is null)
            {
                context = new ResoniteLinkUpdateContext(Translator);
                executeDeferred = true;
            }

            switch (message)
            {
                // Answers without any permission check, reporting the engine version, the
                // ResoniteLink library assembly version and this connection's session ID.
                case RequestSessionData reqSessionData:
                    SendResponse(message, new ResoniteLink.SessionData
                    {
                        Success = true,
                        ResoniteVersion = Engine.VersionNumber,
                        ResoniteLinkVersion = typeof(LinkInterface).Assembly.GetName().Version!.ToString(),
                        UniqueSessionId = UniqueSessionId,
                    }, batch);
                    break;
                case GetSlot getSlot:
                    GetSlot(getSlot, batch);
                    break;
                case AddSlot addSlot:
                    AddSlot(addSlot, context, batch);
                    break;
                case UpdateSlot updateSlot:
                    UpdateSlot(updateSlot, context, batch);
                    break;
                case RemoveSlot removeSlot:
                    RemoveSlot(removeSlot, context, batch);
                    break;

                case GetComponent getComponent:
                    GetComponent(getComponent, batch);
                    break;
                case AddComponent addComponent:
                    AddComponent(addComponent, context, batch);
                    break;
                case UpdateComponent updateComponent:
                    UpdateComponent(updateComponent, context, batch);
                    break;
                case RemoveComponent removeComponent:
                    RemoveComponent(removeComponent, batch);
                    break;

                case CallSyncMethod callMethod:
                    CallMethod(callMethod, batch);
                    break;
                case CallStaticSyncMethod callMethod:
                    CallStaticMethod(callMethod, batch);
                    break;

                // Each operation's response is appended to messageBatch in order; a failing
                // operation sends its error into the batch from the recursive call's own catch, so
                // later operations still run. The batch's Success is therefore true even when
                // entries failed, and the batch is sent as one response, outside any enclosing
                // batch.
                case DataModelOperationBatch batchMessage:
                    var messageBatch = new BatchResponse();
                    messageBatch.Responses = new List<Response>();
                    foreach (Message op in batchMessage.Operations)
                    {
                        HandleMessageSynchronously(op, messageBatch, context);
                    }
                    messageBatch.Success = true;
                    SendResponse(batchMessage, messageBatch);
                    break;

                // Unknown types raise here so the catch below reports them to the sender.
                default:
                    throw new NotImplementedException("Handling for ResoniteLink message type not implemented: " + message.GetType().GetNiceFullName());
            }

            if (executeDeferred)
                context.ProcessDeferredOperations();
        }
        catch (Exception ex)
        {
            // Any exception from a handler becomes a plain Response error, added to the batch when
            // inside one.
            UniLog.Error($"Exception processing ResoniteLink message\n{ex}");
            SendErrorResponse<Response>(message, $"Exception processing message:\n{ex}", batch);
        }
    }

    /// <summary>
    /// Sends the denial itself and returns false, so callers need only return; R is the response
    /// type of the denial.
    /// </summary>
    private bool CheckReadPermission<R>(Message message, BatchResponse? batch) where R : Response, new()
    {
        if (!Host.CanRead)
        {
            SendErrorResponse<R>(message, "Reading is not allowed in this session", batch);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same contract as CheckReadPermission, but gated on Host.CanWrite.
    /// </summary>
    private bool CheckWritePermission<R>(Message message, BatchResponse? batch) where R : Response
    {
        if (!Host.CanWrite)
        {
            SendErrorResponse<Response>(message, "Writing is not allowed in this session", batch);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks run in order: read permission, a non-blank ID, resolution, then translator
    /// accessibility; the first failure sends its own error and stops. Depth and
    /// IncludeComponentData pass to GatherSlotData unchanged.
    /// </summary>
    private void GetSlot(GetSlot getSlot, BatchResponse? batch)
    {
        try
        {
            if (!CheckReadPermission<SlotData>(getSlot, batch))
                return;

            if (string.IsNullOrWhiteSpace(getSlot.SlotID))
            {
                SendErrorResponse<SlotData>(getSlot, "Slot ID must be provided.", batch);
                return;
            }

            var slot = References.ResolveReference<Slot>(getSlot.SlotID);
            if (slot is null)
            {
                SendErrorResponse<SlotData>(getSlot, $"Slot with ID '{getSlot.SlotID}' not found.", batch);
                return;
            }

            if (!Translator.CanProcessSlot(slot))
            {
                SendErrorResponse<SlotData>(getSlot, $"Slot with ID '{getSlot.SlotID}' is not accessible.", batch);
                return;
            }

            var linkSlot = Translator.GatherSlotData(slot, getSlot.Depth, getSlot.IncludeComponentData);
            var slotData = new SlotData
            {
                Success = true,
                Data = linkSlot
            };
            SendResponse(getSlot, slotData, batch);
        }
        catch (Exception ex)
        {
            // Errors while gathering are caught and reported here, so they never reach
            // HandleMessageSynchronously's catch.
            UniLog.Error($"Exception processing ResoniteLink message\n{ex}");
            SendErrorResponse<SlotData>(getSlot, $"Exception processing message: {ex}", batch);
        }
    }

    /// <summary>
    /// All validation happens before the slot exists, so a rejected request leaves the world
    /// untouched.
    /// </summary>
    private void AddSlot(AddSlot addSlot, ResoniteLinkUpdateContext context, BatchResponse? batch)
    {
        if (!CheckWritePermission<NewEntityId>(addSlot, batch)) return;

        if (addSlot.Data is null)
        {
            SendErrorResponse<NewEntityId>(addSlot, "No update data was provided", batch);
            return;
        }

        // Without a Parent reference the new slot goes under the world root.
        Slot? parent = World.RootSlot;
        if (addSlot.Data.Parent is not null)
        {
            parent = References.ResolveReference<Slot>(addSlot.Data.Parent.TargetID);
            if (parent is null)
            {
                SendErrorResponse<NewEntityId>(addSlot, $"Slot with ID '{addSlot.Data.Parent.TargetID}' not found.", batch);
                return;
            }
            if (!Translator.CanProcessSlot(parent))
            {
                SendErrorResponse<NewEntityId>(addSlot, $"Parent Slot is not accessible.", batch);
                return;
            }
        }

        // A client-chosen ID must not already be registered; a null ID skips this check and gets
        // an allocated one below.
        if (addSlot.Data.ID != null && References.HasID(addSlot.Data.ID))
        {
            SendErrorResponse<NewEntityId>(addSlot, $"ID '{addSlot.Data.ID}' is already in use", batch);
            return;
        }

        // The slot exists from here on; any failure below destroys it in the catch and rethrows to
        // HandleMessageSynchronously, which sends the error response.
        var slot = parent.AddSlot("Slot");
        try
        {
            // An allocated ID is written back into the request data, so the NewEntityId response
            // carries it.
            if (string.IsNullOrEmpty(addSlot.Data.ID))
                addSlot.Data.ID = References.AllocateID(slot);
            else
                References.RegisterReference(addSlot.Data.ID, slot);

            Translator.WriteSlotData(addSlot.Data, slot, context);
            SendResponse(addSlot, new NewEntityId { Success = true, EntityId = addSlot.Data.ID }, batch);
        }
        catch (Exception)
        {
            // Cleanup: Remove the slot as it failed to process.
            // Might cause side-effects if event handlers were attached, but it should be an extremely rare situation to cover.
            slot.Destroy();
            throw;
        }
    }

    /// <summary>
    /// The slot is found by Data.ID; exceptions from WriteSlotData are not caught here and reach
    /// HandleMessageSynchronously's catch.
    /// </summary>
    private void UpdateSlot(UpdateSlot updateSlot, ResoniteLinkUpdateContext context, BatchResponse? batch)
    {
        if (!CheckWritePermission<Response>(updateSlot, batch)) return;

        if (updateSlot.Data is null)
        {
            SendErrorResponse<Response>(updateSlot, "No update data was provided", batch);
            return;
        }

        var slot = References.ResolveReference<Slot>(updateSlot.Data.ID);
        if (slot is null)
        {
            SendErrorResponse<Response>(updateSlot, $"Slot with ID '{updateSlot.Data.ID}' not found.", batch);
            return;
        }

        if (!Translator.CanProcessSlot(slot))
        {
            SendErrorResponse<Response>(updateSlot, $"Slot with ID '{updateSlot.Data.ID}' is not accessible.", batch);
            return;
        }

        Translator.WriteSlotData(updateSlot.Data, slot, context);
        SendSuccessResponse<Response>(updateSlot, batch);
    }

    private void RemoveSlot(RemoveSlot removeSlot, ResoniteLinkUpdateContext context, BatchResponse? batch)
    {
        if (!CheckWritePermission<Response>(removeSlot, batch)) return;

        var slot = References.ResolveReference<Slot>(removeSlot.SlotID);
        if (slot is null)
        {
            SendErrorResponse<Response>(removeSlot, $"Slot with ID '{removeSlot.SlotID}' not found.", batch);
            return;
        }
        if (!Translator.CanProcessSlot(slot))
        {
            SendErrorResponse<Response>(removeSlot, $"Slot with ID '{removeSlot.SlotID}' is not accessible.", batch);
            return;
        }
        // The world root is refused even when it is accessible.
        if (slot.IsRootSlot)
        {
            SendErrorResponse<Response>(removeSlot, $"Root slot cannot be removed.", batch);
            return;
        }

        // Destruction is handed to the update context instead of calling Destroy directly; the
        // context's deferred operations are processed after the top-level message, or after the
        // whole batch.
        context.DestroySlot(slot);

        SendSuccessResponse<Response>(removeSlot, batch);
    }

    /// <summary>
    /// Follows GetSlot for a component, judging accessibility by the slot the component sits on.
    /// </summary>
    private void GetComponent(GetComponent getComponent, BatchResponse? batch)
    {
        if (!CheckReadPermission<ComponentData>(getComponent, batch))
            return;

        try
        {
            var comp = References.ResolveReference<Component>(getComponent.ComponentID);
            if (comp is null)
            {
                SendErrorResponse<ComponentData>(getComponent, $"Component with ID '{getComponent.ComponentID}' not found.", batch);
                return;
            }

            if (!Translator.CanProcessSlot(comp.Slot))
            {
                SendErrorResponse<ComponentData>(getComponent, $"Component with ID '{getComponent.ComponentID}' is not accessible.", batch);
                return;
            }

            var linkComponent = Translator.GatherComponentData(comp);
            var slotData = new ComponentData
            {
                Success = true,
                Data = linkComponent,
            };
            SendResponse(getComponent, slotData, batch);
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception processing ResoniteLink message\n{ex}");
            SendErrorResponse<SlotData>(getComponent, $"Exception processing message: {ex}", batch);
        }
    }

    /// <summary>
    /// Same flow as AddSlot: permission, data and container checks, type decoding and ID uniqueness
    /// all come before AttachComponent.
    /// </summary>
    private void AddComponent(AddComponent addComponent, ResoniteLinkUpdateContext context, BatchResponse? batch)
    {
        if (!CheckWritePermission<NewEntityId>(addComponent, batch)) return;

        if (addComponent.Data is null)
        {
            SendErrorResponse<NewEntityId>(addComponent, "No update data was provided", batch);
            return;
        }
        if (string.IsNullOrWhiteSpace(addComponent.ContainerSlotId))
        {
            SendErrorResponse<NewEntityId>(addComponent, "ContainerSlotId must be provided", batch);
            return;
        }

        var slot = References.ResolveReference<Slot>(addComponent.ContainerSlotId);
        if (slot is null)
        {
            SendErrorResponse<NewEntityId>(addComponent, $"Slot with ID '{addComponent.ContainerSlotId}' not found.", batch);
            return;
        }
        if (!Translator.CanProcessSlot(slot))
        {
            SendErrorResponse<NewEntityId>(addComponent, $"Container Slot is not accessible.", batch);
            return;
        }

        Type type;
        try
        {
            // A null decode result becomes an exception so unknown and malformed type strings
            // share one error path and message.
            type = World.Types.DecodeType(addComponent.Data.ComponentType) ?? throw new Exception("Failed to resolve type");
        }
        catch (Exception ex)
        {
            SendErrorResponse<NewEntityId>(addComponent, "Invalid component type. Error: " + ex.Message, batch);
            return;
        }

        if (addComponent.Data.ID != null && References.HasID(addComponent.Data.ID))
        {
            SendErrorResponse<NewEntityId>(addComponent, $"ID '{addComponent.Data.ID}' is already in use", batch);
            return;
        }

        // From here the component exists; the catch below destroys it if registration or writing
        // fails, then rethrows.
        var comp = slot.AttachComponent(type);
        try
        {
            if (string.IsNullOrEmpty(addComponent.Data.ID))
                addComponent.Data.ID = References.AllocateID(comp);
            else
                References.RegisterReference(addComponent.Data.ID, comp);

            Translator.WriteComponentData(addComponent.Data, comp, context);
            SendResponse(addComponent, new NewEntityId { Success = true, EntityId = addComponent.Data.ID }, batch);
        }
        catch (Exception)
        {
            // Cleanup: Remove the component as it failed to process.
            // Might cause side-effects if event handlers were attached, but it should be an extremely rare situation to cover.
            comp.Destroy();
            throw;
        }
    }

    private void UpdateComponent(UpdateComponent updateComponent, ResoniteLinkUpdateContext context, BatchResponse? batch)
    {
        if (!CheckWritePermission<Response>(updateComponent, batch)) return;

        if (updateComponent.Data is null)
        {
            SendErrorResponse<ComponentData>(updateComponent, "No update data was provided", batch);
            return;
        }

        var comp = References.ResolveReference<Component>(updateComponent.Data.ID);
        if (comp is null)
        {
            SendErrorResponse<ComponentData>(updateComponent, $"Component with ID '{updateComponent.Data.ID}' not found.", batch);
            return;
        }

        if (!Translator.CanProcessSlot(comp.Slot))
        {
            SendErrorResponse<ComponentData>(updateComponent, $"Component with ID '{updateComponent.Data.ID}' is not accessible.", batch);
            return;
        }

        // ComponentType may be left null on updates; when set, it must equal the string EncodeType
        // gives for the component's actual type.
        if (updateComponent.Data.ComponentType != null && updateComponent.Data.ComponentType != World.Types.EncodeType(comp.WorkerType))
        {
            SendErrorResponse<ComponentData>(updateComponent, $"Component update specifies a different type for component with ID '{updateComponent.Data.ID}'. Component types cannot be changed during their lifetime.", batch);
            return;
        }

        Translator.WriteComponentData(updateComponent.Data, comp, context);
        SendSuccessResponse<Response>(updateComponent, batch);
    }

    /// <summary>
    /// Unlike RemoveSlot, destroys immediately instead of through the update context, which is why
    /// it takes none.
    /// </summary>
    private void RemoveComponent(RemoveComponent removeComponent, BatchResponse? batch)
    {
        if (!CheckWritePermission<Response>(removeComponent, batch)) return;

        var comp = References.ResolveReference<Component>(removeComponent.ComponentID);
        if (comp is null)
        {
            SendErrorResponse<Response>(removeComponent, $"Component with ID '{removeComponent.ComponentID}' not found.", batch);
            return;
        }

        if (!Translator.CanProcessSlot(comp.Slot))
        {
            SendErrorResponse<Response>(removeComponent, $"Component with ID '{removeComponent.ComponentID}' is not accessible.", batch);
            return;
        }

        comp.Destroy();
        SendSuccessResponse<Response>(removeComponent, batch);
    }

    /// <summary>
    /// Resolves a worker type and searches its static sync methods; the permission check, argument
    /// resolution and invocation happen in the shared CallMethod overload.
    /// </summary>
    private void CallStaticMethod(CallStaticSyncMethod callMethod, BatchResponse? batch)
    {
        Type? type = World.Types.DecodeType(callMethod.TargetType);
        if (type is null)
        {
            SendErrorResponse<MethodResult>(callMethod, "Target type does not exist or is not valid", batch);
            return;
        }

        // A type without worker init info is rejected before any method lookup.
        var workerInfo = WorkerInitializer.GetInitInfo(type);
        if (workerInfo is null)
        {
            SendErrorResponse<MethodResult>(callMethod, "Target is not a valid worker type", batch);
            return;
        }

        // The finder returns default, a null delegate, when no static method passes the filter;
        // otherwise it binds a delegate of the method's declared delegate type.
        CallMethod(callMethod, batch, (filter) =>
        {
            var index = workerInfo.staticSyncMethods.FindIndex(filter);
            if (index < 0)
                return default;

            var info = workerInfo.staticSyncMethods[index];
            var method = info.method.CreateDelegate(info.methodType);
            return (info, method);
        });
    }

    /// <summary>
    /// Instance form: the target must resolve to a Worker whose element is accessible, and the
    /// worker's own sync-method table does the lookup.
    /// </summary>
    private void CallMethod(CallSyncMethod callMethod, BatchResponse? batch)
    {
        var target = References.ResolveReference(callMethod.TargetID);
        if (target is null)
        {
            SendErrorResponse<MethodResult>(callMethod, "Target does not exist", batch);
            return;
        }


        if (target is not Worker worker)
        {
            SendErrorResponse<MethodResult>(callMethod, "Target is not valid for calling methods", batch);
            return;
        }

        if (!IsElementAccessible(target))
        {
            SendErrorResponse<MethodResult>(callMethod, "Target is not accessible", batch);
            return;
        }

        CallMethod(callMethod, batch, (filter) =>
        {
            var index = worker.IndexOfSyncMethod(filter);
            if (index < 0)
                return default;

            worker.GetSyncMethodData(index, out var info, out var method);
            return (info, method);
        });
    }

    /// <summary>
    /// Shared by both call forms: methodFinder receives a filter built from the request and returns
    /// the matching SyncMethodInfo with a delegate, or a null delegate when nothing matches.
    /// </summary>
    private void CallMethod(CallSyncMethodBase callMethod, BatchResponse? batch,
        Func<Predicate<SyncMethodInfo>, (SyncMethodInfo info, Delegate? method)> methodFinder)
    {
        if (!CheckWritePermission<MethodResult>(callMethod, batch)) return;

        // Resolve reference arguments
        var resolvedTargets = new Dictionary<Data_Reference, IWorldElement?>();

        // All reference arguments are resolved before lookup, so a missing or inaccessible target
        // fails the request without invoking anything; an empty TargetID stands for a null
        // argument.
        foreach (var arg in callMethod.Arguments)
        {
            if (arg.Value is Data_Reference reference)
            {
                if (string.IsNullOrEmpty(reference.TargetID)) // Null reference
                {
                    resolvedTargets.Add(reference, null);
                    continue;
                }

                var target = References.ResolveReference(reference.TargetID);
                if (target is null)
                {
                    SendErrorResponse<MethodResult>(callMethod, $"Target for argument {arg.Key} does not exist", batch);
                    return;
                }

                if (!IsElementAccessible(target))
                {
                    SendErrorResponse<MethodResult>(callMethod, $"Target for argument {arg.Key} is not accessible", batch);
                    return;
                }

                // The Data_Reference object itself keys the dictionary, so the filter and argument
                // building below find the target for that exact argument.
                resolvedTargets.Add(reference, target);
            }
        }

        // Find method
        var result = methodFinder((info) =>
        {
            // A candidate matches when its name equals MethodName, its parameter count equals the
            // argument count and every parameter name is an argument key; M(x, y) matches
            // arguments {x, y} but not {x, z} or {x, y, z}. Values must map exactly to the
            // parameter type, references must be assignable to it, and a null reference fits any
            // parameter.
            if (info.method.Name != callMethod.MethodName)
                return false;

            var parameters = info.method.GetParameters();

            // Do the argument lists match in length
            if (parameters.Length != callMethod.Arguments.Count)
                return false;

            for (var i = 0; i < parameters.Length; i++)
            {
                var param = parameters[i];

                if (!callMethod.Arguments.TryGetValue(param.Name!, out var arg))
                    return false;

                switch (arg)
                {
                    case DataValue value:
                        var engineType = ResoniteLinkTypeMapper.LinkToEngine(value.ValueType);
                        // Exact type equality, not assignability: a value whose mapped engine type
                        // would merely convert to the parameter type does not match.
                        if (engineType != param.ParameterType)
                            return false;
                        break;
                    case Data_Reference reference:
                        if (string.IsNullOrEmpty(reference.TargetID)) // Null reference
                            break;

                        var target = resolvedTargets[reference];
                        Type targetType = target.GetType();
                        if (!param.ParameterType.IsAssignableFrom(targetType))
                            return false;
                        break;
                    default:
                        throw new NotImplementedException($"Argument type not implemented: {arg}");
                }
            }

            return true;

        });

        var (method, del) = result;
        if (del is null)
        {
            SendErrorResponse<MethodResult>(callMethod, $"Method with matching signature does not exist on this object", batch);
            return;
        }

        // The filter guaranteed one argument per parameter name, so args, sized by argument count,
        // is filled fully in parameter order.
        var parameterInfos = method!.method.GetParameters();
        var args = new object?[callMethod.Arguments.Count];
        for (int i = 0; i < parameterInfos.Length; i++)
        {
            var param = parameterInfos[i];
            var arg = callMethod.Arguments[param.Name!];
            switch (arg)
            {
                case DataValue dataValue:
                    // Values are converted from their link form to engine values; references use
                    // the targets resolved before lookup.
                    var engineType = ResoniteLinkTypeMapper.LinkToEngine(dataValue.BoxedValue);
                    args[i] = engineType;
                    break;
                case Data_Reference reference:
                    args[i] = resolvedTargets[reference];
                    break;
                default:
                    throw new NotImplementedException($"Argument type not implemented: {arg}");
            }
        }

        var returnType = method.method.ReturnType;
        // Task-returning methods start as a world coroutine and are answered once the task
        // finishes; other methods are invoked and answered immediately.
        if (typeof(Task).IsAssignableFrom(returnType))
        {
            World.Coroutines.StartTask(async () =>
            {
                try
                {
                    var resultTask = (Task)del.DynamicInvoke(args)!;
                    await resultTask;
                    object? result;
                    // For Task<T> the awaited Result is read by reflection and the response typed
                    // as T; a plain Task answers like a void method, with no Result.
                    if (returnType.IsGenericType)
                    {
                        result = resultTask.GetType().GetProperty("Result", BindingFlags.Instance | BindingFlags.Public)!.GetValue(resultTask);
                        returnType = returnType.GetGenericArguments()[0];
                    }
                    else
                    {
                        result = null;
                        returnType = typeof(void);
                    }
                    var response = GenerateMethodResponse(result, returnType);
                    SendResponse(callMethod, response, batch);
                }
                catch (Exception ex)
                {
                    SendErrorResponse<MethodResult>(callMethod, $"Method threw an exception:\n{ex}", batch);
                }
            });
            // A method that completed at once has answered into the batch; one still running by now
            // answers on its own, as the enclosing batch is sent before it completes.
            batch = null;

            return;
        }

        try
        {
            // Exceptions thrown by the method come back wrapped by DynamicInvoke and are sent as a
            // MethodResult error instead of reaching the generic handler.
            var returnValue = del.DynamicInvoke(args);
            var response = GenerateMethodResponse(returnValue, returnType);
            SendResponse(callMethod, response, batch);
        }
        catch (Exception ex)
        {
            SendErrorResponse<MethodResult>(callMethod, $"Method threw an exception:\n{ex}", batch);
        }
    }

    /// <summary>
    /// Slots and components are judged by the translator through their slot; any other world
    /// element counts as accessible.
    /// </summary>
    private bool IsElementAccessible(IWorldElement element) => element switch
    {
        Slot slot => Translator.CanProcessSlot(slot),
        Component component => Translator.CanProcessSlot(component.Slot),
        _ => true,
    };

    /// <summary>
    /// World-element return types come back as a Data_Reference holding the reference manager's ID,
    /// with TargetID unset for a null result; other types are wrapped in the link data type for the
    /// return type, keeping null as null. A void return leaves Result unset.
    /// </summary>
    private MethodResult GenerateMethodResponse(object? result, Type returnType)
    {
        MethodResult response = new MethodResult();
        response.Success = true;

        if (returnType != typeof(void))
        {
            if (typeof(IWorldElement).IsAssignableFrom(returnType))
            {
                Data_Reference outReference = new Data_Reference();

                if (result is IWorldElement element)
                {
                    outReference.TargetID = References.GetID(element);
                }

                response.Result = outReference;
            }
            else
            {
                var value = ResoniteLinkTypeMapper.InstantiateData(returnType);
                value.BoxedValue = result is null ? null : ResoniteLinkTypeMapper.EngineToLink(result);
                response.Result = value;
            }
        }

        return response;
    }


    /// <summary>
    /// Builds an empty TResponse marked successful and routes it like any other response.
    /// </summary>
    internal void SendSuccessResponse<TResponse>(Message sourceMessage, BatchResponse? batch = null)
        where TResponse : Response, new()
    {
        TResponse response = new TResponse();
        response.Success = true;
        SendResponse(sourceMessage, response, batch);
    }

    /// <summary>
    /// The type parameter lets the client receive the response class it expects for its request,
    /// with Success false and the text in ErrorInfo.
    /// </summary>
    internal void SendErrorResponse<TResponse>(Message sourceMessage, string errorMessage, BatchResponse? batch = null)
        where TResponse : Response, new()
    {
        TResponse response = new TResponse();
        response.Success = false;
        response.ErrorInfo = errorMessage;
        SendResponse(sourceMessage, response, batch);
    }

    /// <summary>
    /// Stamps the source message's ID so the client can pair the reply; inside a batch the response
    /// is only appended and reaches the client when the batch's own response is sent.
    /// </summary>
    internal void SendResponse(Message sourceMessage, Response response, BatchResponse? batch = null)
    {
        response.SourceMessageID = sourceMessage.MessageID;

        if (batch is not null)
        {
            batch.Responses.Add(response);
            return;
        }

        SendResponse(response);
    }

    /// <summary>
    /// Serializes as the Response base type with the link's shared options and sends the text to
    /// this service's client.
    /// </summary>
    private void SendResponse(Response response)
    {
        string json = JsonSerializer.Serialize<Response>(response, LinkInterface.SerializationOptions);
        Host.Send(_client, json);
    }
}
