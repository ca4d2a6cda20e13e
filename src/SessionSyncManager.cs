/*
 * Runs a background sync thread that applies incoming sync messages to the world and, between
 * world updates, sends outgoing delta, correction and stream messages. The thread and the caller
 * of StopProcessing/ResumeProcessing take turns on the data model. StopProcessing sets a stop
 * flag, takes the processing lock and the implementer lock, and wakes the thread to send.
 * ResumeProcessing waits until processing has stopped, then hands the data model lock back to the
 * thread. A joining client first decodes its initial full batch through DecodeInitialState; only
 * then are queued messages applied. StartSyncLoop starts the thread, and Dispose wakes its waits
 * so it can exit.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable disable
namespace FenrefenEngine
{
  public class SessionSyncManager : IDisposable
  {
    /// <summary>
    /// Filled from any thread by EnqueueForSyncProcessing. Only the sync thread peeks and dequeues
    /// it, and a message is dequeued only after it has been applied, so a deferred message stays at
    /// the front.
    /// </summary>
    private ConcurrentQueue<SyncMessage> messagesToProcess = new ConcurrentQueue<SyncMessage>();
    /// <summary>
    /// Connections whose DisconnectMessage was processed. They are drained in StopProcessing, so
    /// users and connections are removed while message processing is halted.
    /// </summary>
    private ConcurrentQueue<IConnection> closedConnections = new ConcurrentQueue<IConnection>();
    /// <summary>
    /// Set by DecodeInitialState and cleared by ProcessInitialState. While InitialStateLoaded is
    /// false, it is the only work the loop picks up.
    /// </summary>
    private FullBatch _initialState;
    private TaskCompletionSource<bool> _initialStateDecoded;
    /// <summary>
    /// Holds only the latest world-time sample; an unapplied older sample is overwritten.
    /// </summary>
    private StreamMessage _syncWorldTime;
    /// <summary>
    /// On a client, keyed by the sync tick a delta batch was sent at, holding that batch's record
    /// target IDs until the host's ConfirmationMessage for that tick arrives.
    /// </summary>
    private Dictionary<ulong, HashSet<RefID>> changesToConfirm = new Dictionary<ulong, HashSet<RefID>>();
    /// <summary>
    /// Users waiting for a full state batch at the end of the current cycle. Delta, correction and
    /// retransmit targeting is also given this list.
    /// </summary>
    private List<User> newUsersToInitialize = new List<User>();
    /// <summary>
    /// Set when RunMessageProcessing finishes; ResumeProcessing waits on it and resets it.
    /// </summary>
    private ManualResetEventSlim lastProcessingStopped = new ManualResetEventSlim(false);
    /// <summary>
    /// Wakes the sync thread for new messages, initial state, a stop request or disposal.
    /// </summary>
    private AutoResetEvent syncThreadEvent = new AutoResetEvent(false);
    private AutoResetEvent syncThreadInitEvent = new AutoResetEvent(false);
    /// <summary>
    /// Set by ResumeProcessing, or by Dispose, to let the sync thread move from message processing
    /// to the send phase.
    /// </summary>
    private AutoResetEvent worldUpdateFinished = new AutoResetEvent(false);
    private Thread syncThread;
    private volatile bool stopProcessing;
    /// <summary>
    /// Created without owner tracking: StopProcessing's caller enters it, and the sync thread exits
    /// it at the end of each cycle, so messages are not applied from the stop until the send phase
    /// is done.
    /// </summary>
    private SpinLock processingLoopLock = new SpinLock(false);

    public Session Session { get; private set; }

    public World World => Session.World;

    public SessionConnectionManager Connections => Session.Connections;

    public SessionMessageManager Messages => Session.Messages;

    public int LastGeneratedDeltaChanges { get; private set; }

    public int TotalCorrections { get; private set; }

    public int TotalProcessedMessages { get; private set; }

    public bool InitialStateLoaded { get; private set; }

    public int MessagesToProcessCount => messagesToProcess.Count;

    private bool HasMessagesToProcess
    {
      // Before the initial state is loaded, pending work means an initial batch is waiting;
      // afterwards it means the queue is non-empty.
      get => !InitialStateLoaded ? _initialState != null : messagesToProcess.Count > 0;
    }

    public SyncLoopStage SyncLoopStage { get; private set; }

    public SyncMessage CurrentlyProcessingSyncMessage { get; private set; }

    public bool StopProcessingFlag => stopProcessing;

    /// <summary>
    /// Whether the sync thread runs: the host's from the start of the session, a joiner's from
    /// when its connection is up until the session ends (its thread leaves when it next wakes).
    /// </summary>
    public bool IsSyncLoopRunning => syncThread.IsAlive && !Session.IsDisposed;


    /// <summary>
    /// Only creates the thread; it is a background thread, so it does not keep the process alive,
    /// and it starts in StartSyncLoop.
    /// </summary>
    public SessionSyncManager(Session session)
    {
      Session = session;
      syncThread = new Thread(new ThreadStart(SyncLoopRunner));
      syncThread.IsBackground = true;
      syncThread.Priority = ThreadPriority.AboveNormal;
      syncThread.Name = "Message Processing";
    }

    /// <summary>
    /// The added user receives the whole world state in InitializeNewUsers at the end of the next
    /// sync cycle.
    /// </summary>
    internal void ScheduleUserToInitialize(User user) => newUsersToInitialize.Add(user);

    internal void EnqueueForSyncProcessing(SyncMessage message)
    {
      messagesToProcess.Enqueue(message);
      // Wakes a sync thread that is waiting because the queue was empty.
      syncThreadEvent.Set();
    }

    /// <summary>
    /// Hands a joiner's initial full batch to the sync thread and completes with true once
    /// ProcessInitialState has applied it. It throws if the batch is not initial state or one is
    /// already pending.
    /// </summary>
    internal async Task<bool> DecodeInitialState(FullBatch fullBatch)
    {
      if (!fullBatch.IsInitialState)
        throw new ArgumentException("Provided full batch is not initial state");
      if (_initialState != null)
        throw new ArgumentException("Initial state has already been provided");
      // Awaited through a local: the sync thread may decode the state and clear the field before
      // this line reads it again.
      TaskCompletionSource<bool> decoded = new TaskCompletionSource<bool>();
      _initialStateDecoded = decoded;
      _initialState = fullBatch;
      syncThreadEvent.Set();
      return await decoded.Task;
    }

    internal void ScheduleSyncWorldTime(StreamMessage message) => _syncWorldTime = message;

    internal void ResumeProcessing()
    {
      // Blocks until RunMessageProcessing has returned after the StopProcessing of this update,
      // the first round too: a sync thread slow to wake must not find stopProcessing already
      // cleared and go on processing while the update's lock is still held.
      lastProcessingStopped.Wait();
      lastProcessingStopped.Reset();
      // The data model lock is given to the sync thread before the stop flag is cleared. The
      // thread therefore owns the model when it generates deltas after worldUpdateFinished.
      World.ConnectorManager.DataModelLock(syncThread);
      stopProcessing = false;
      worldUpdateFinished.Set();
    }

    /// <summary>
    /// Sets the flag first so the loop stops taking messages, then waits up to 15 seconds for the
    /// processing lock. The lock stays held after return until the sync thread ends its send phase.
    /// It throws if the lock is not taken or the session is disposed.
    /// </summary>
    internal void StopProcessing()
    {
      stopProcessing = true;
      bool lockTaken = false;
      processingLoopLock.TryEnter(TimeSpan.FromSeconds(15.0), ref lockTaken);
      if (!lockTaken)
        throw new Exception("Failed to take processing loop lock");
      if (Session.IsDisposed)
        throw new Exception("Session has been disposed");
      World.ConnectorManager.DataModelUnlock();
      // The data model moves from the sync thread's lock to the calling thread's implementer lock.
      World.ConnectorManager.ImplementerLock(Thread.CurrentThread);
      SyncLoopStage = SyncLoopStage.ExitedMessageProcessing;
      if (World.IsAuthority)
        World.IncrementStateVersion();
      World.Coroutines.ExecuteSyncQueue();
      ProcessClosedConnections();
      // Wakes a sync thread still blocked on syncThreadEvent so it sees the flag and leaves
      // RunMessageProcessing.
      syncThreadEvent.Set();
    }

    /// <summary>
    /// On the authority, a connection's user is removed from the world before the connection is
    /// removed; on a client, only the connection is removed.
    /// </summary>
    private void ProcessClosedConnections()
    {
      while (closedConnections.TryDequeue(out IConnection connection))
      {
        if (World.IsAuthority && Connections.TryGetUser(connection, out User user))
          World.RemoveUser(user);
        Connections.RemoveConnection(connection);
      }
    }

    /// <summary>
    /// Captures one full batch of the world, logs how long the capture took, and sends it to the
    /// connections of every pending new user. It runs after this cycle's deltas and
    /// FinishSyncCycle.
    /// </summary>
    private void InitializeNewUsers()
    {
      if (newUsersToInitialize.Count == 0)
        return;
      SyncLoopStage = SyncLoopStage.InitializingNewUsers;
      DateTime utcNow = DateTime.UtcNow;
      FullBatch fullBatch = World.SyncController.EncodeFullBatch();
      TimeSpan timeSpan = DateTime.UtcNow - utcNow;
      UniLog.Log($"World initial state captured in: {timeSpan}");
      Connections.GetConnections(newUsersToInitialize, fullBatch.Targets, false);
      Messages.Outgoing.EnqueueForTransmission(fullBatch, true, true);
      newUsersToInitialize.Clear();
    }

    internal void StartSyncLoop(bool isHost)
    {
      // A host has no initial state to receive, so it counts as loaded from the start.
      if (isHost)
        InitialStateLoaded = true;
      syncThread.Start();
      // Blocks until the sync thread has taken the data model lock; the one-use init event is then
      // disposed.
      syncThreadInitEvent.WaitOne();
      syncThreadInitEvent.Dispose();
      syncThreadInitEvent = null;
    }

    /// <summary>
    /// On any exception, it logs, destroys the world, disposes this manager and releases the
    /// processing lock so a StopProcessing caller is not left waiting. Each step has its own try so
    /// one failure does not skip the rest.
    /// </summary>
    private void SyncLoopRunner()
    {
      try
      {
        SyncLoop();
      }
      catch (Exception ex)
      {
        UniLog.Error($"Exception in running sync loop:\n\n{DebugManager.PreprocessException(ex)}");
        try
        {
          World?.Destroy();
        }
        catch
        {
        }
        try
        {
          Dispose();
        }
        catch
        {
        }
        try
        {
          processingLoopLock.Exit();
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Each iteration spans one world update: process messages until stopped, wait for
    /// ResumeProcessing, then send and finish the cycle. It breaks out only when the session is
    /// disposed.
    /// </summary>
    private void SyncLoop()
    {
      ulong lastDeltaSyncTime = 0;
      World.ConnectorManager.DataModelLock(Thread.CurrentThread);
      syncThreadInitEvent.Set();
      while (true)
      {
        RunMessageProcessing(lastDeltaSyncTime);
        worldUpdateFinished.WaitOne();
        SyncLoopStage = SyncLoopStage.ContinuingAfterRefreshFinished;
        if (Session.IsDisposed)
          break;
        GenerateDeltaBatchAndSend();
        GenerateCorrectionsAndSend();
        GenerateStreamsAndSend();
        SyncLoopStage = SyncLoopStage.FinishingSyncCycle;
        // The version recorded after this cycle's deltas is the bound ProcessDeltaBatch uses on
        // the authority during the next processing phase.
        lastDeltaSyncTime = World.StateVersion;
        World.FinishSyncCycle();
        InitializeNewUsers();
        // Releases the processing lock taken by this cycle's StopProcessing, letting the next
        // processing phase take it.
        processingLoopLock.Exit();
        SyncLoopStage = SyncLoopStage.Finished;
      }
      processingLoopLock.Exit();
      worldUpdateFinished.Dispose();
    }

    /// <summary>
    /// Loops until stopProcessing is set. It sleeps on syncThreadEvent only when there is no work
    /// or a message was deferred, and once deferred it processes nothing more this cycle. It
    /// signals lastProcessingStopped on exit.
    /// </summary>
    private void RunMessageProcessing(ulong lastDeltaSyncTime)
    {
      bool runMessageProcessing = true;
      while (!stopProcessing)
      {
        SyncLoopStage = SyncLoopStage.WaitingForSyncThreadEvent;
        if (!runMessageProcessing || !HasMessagesToProcess)
          syncThreadEvent.WaitOne();
        // Returns without signalling lastProcessingStopped; SyncLoop then waits on
        // worldUpdateFinished, which Dispose sets.
        if (Session.IsDisposed)
        {
          syncThreadEvent.Dispose();
          return;
        }
        if (!stopProcessing)
        {
          bool lockTaken = false;
          // Does not block. If StopProcessing holds the lock, this pass is skipped and the loop
          // rechecks the flag.
          processingLoopLock.TryEnter(ref lockTaken);
          if (lockTaken)
          {
            if (runMessageProcessing && !stopProcessing)
            {
              SyncLoopStage = SyncLoopStage.RunningMessageProcessing;
              if (InitialStateLoaded)
              {
                SyncWorldTime();
                ProcessSyncMessages(lastDeltaSyncTime, ref runMessageProcessing);
              }
              else
                ProcessInitialState();
            }
            processingLoopLock.Exit();
          }
        }
        else
          break;
      }
      lastProcessingStopped.Set();
      SyncLoopStage = SyncLoopStage.ProcessingStopped;
    }

    private void SyncWorldTime()
    {
      // The exchange takes the sample and clears the field in one step, so a sample scheduled
      // meanwhile is neither lost nor applied twice.
      StreamMessage syncWorldTime = Interlocked.Exchange(ref _syncWorldTime, null);
      if (syncWorldTime == null)
        return;
      World.Time.SyncWorldTime(syncWorldTime.StreamTime, syncWorldTime.SecondsSinceReceived);
    }

    private void ProcessInitialState()
    {
      if (_initialState == null)
        return;
      if (!ProcessMessage(_initialState, 0UL))
        return;
      // Marked loaded before the local user is assigned and the world starts, so later wakes
      // process the queue instead.
      InitialStateLoaded = true;
      World.AssignJoinedLocalUser(Connections.LocalUserID);
      World.InitializeAllocationForLocalUser();
      World.StartRunning();

      // Avatar access-key setup waits until the next world update.
      World.Coroutines.StartTask(async () =>
      {
        await default(NextUpdate);
        await CommonAvatarBuilder.SetupAvatarAccessKey(World);
      }, null);
      _initialState = null;
      // The field is cleared before the awaiting DecodeInitialState call is completed.
      _initialStateDecoded.SetResult(true);
      _initialStateDecoded = null;

    }

    /// <summary>
    /// Uses peek, process, then dequeue, so a message deferred by ProcessMessage stays first and is
    /// retried next cycle. Without a stop it drains until the queue is empty. Once stopping, it
    /// still finishes the number queued at entry: with count 5 and the stop set after 2, it goes on
    /// until 5 are done or the queue empties.
    /// </summary>
    private void ProcessSyncMessages(ulong lastDeltaSyncTime, ref bool runMessageProcessing)
    {
      int count = messagesToProcess.Count;
      int processedCount = 0;
      do
      {
        SyncMessage result;
        if (!messagesToProcess.TryPeek(out result))
          break;
        CurrentlyProcessingSyncMessage = result;
        if (!ProcessMessage(result, lastDeltaSyncTime))
        {
          CurrentlyProcessingSyncMessage = null;
          // Ends processing for this cycle; RunMessageProcessing now only waits for the stop.
          runMessageProcessing = false;
          return;
        }
        CurrentlyProcessingSyncMessage = null;
        ++TotalProcessedMessages;
        ++processedCount;
        messagesToProcess.TryDequeue(out SyncMessage dequeued);
        // Only the sync thread dequeues, so the dequeued message must be the one peeked.
        if (result != dequeued)
          throw new Exception("The front of the message queue has been modified outside the sync loop!");
      }
      while (!stopProcessing || processedCount < count);
    }

    /// <summary>
    /// Empty batches are disposed. On the authority, targets come from World.GetOthers, given the
    /// pending new users. A client sends only to the host and records each record's target ID under
    /// the current SyncTick, awaiting the host's confirmation.
    /// </summary>
    private void GenerateDeltaBatchAndSend()
    {
      SyncLoopStage = SyncLoopStage.GeneratingDeltaBatch;
      DeltaBatch deltaBatch = World.SyncController.CollectDeltaMessages();
      LastGeneratedDeltaChanges = deltaBatch.DataRecordCount;
      if (deltaBatch.DataRecordCount > 0)
      {
        if (World.IsAuthority)
        {
          List<User> targetUsers = Pool.BorrowList<User>();
          World.GetOthers(newUsersToInitialize, targetUsers);
          Connections.GetConnections(targetUsers, deltaBatch.Targets, false);
          Pool.Return(ref targetUsers);
        }
        else
        {
          deltaBatch.Targets.Add(Connections.HostConnection);
          HashSet<RefID> changesForConfirmation = Pool.BorrowHashSet<RefID>();
          for (int index = 0; index < deltaBatch.DataRecordCount; ++index)
            changesForConfirmation.Add(deltaBatch.GetDataRecord(index).targetID);
          // One entry per sync tick; Dictionary.Add throws if the same tick is added twice.
          changesToConfirm.Add(World.SyncTick, changesForConfirmation);
        }
        Messages.Outgoing.EnqueueForTransmission(deltaBatch, true, false);
      }
      else
        deltaBatch.Dispose();
    }

    /// <summary>
    /// Authority only. Drives reported released by the link manager are encoded into a FullBatch
    /// and sent to the same kind of targets as deltas. The borrowed list is returned either way.
    /// </summary>
    private void GenerateCorrectionsAndSend()
    {
      if (!World.IsAuthority)
        return;
      SyncLoopStage = SyncLoopStage.GeneratingCorrections;
      List<SyncElement> releasedDrives = Pool.BorrowList<SyncElement>();
      World.LinkManager.GetReleasedDrives(releasedDrives);
      if (releasedDrives.Count > 0)
      {
        FullBatch fullBatch = World.SyncController.EncodeFullBatch(releasedDrives, false);
        List<User> targetUsers = Pool.BorrowList<User>();
        World.GetOthers(newUsersToInitialize, targetUsers);
        Connections.GetConnections(targetUsers, fullBatch.Targets, false);
        Pool.Return(ref targetUsers);
        Messages.Outgoing.EnqueueForTransmission(fullBatch, true, false);
      }
      Pool.Return<SyncElement>(ref releasedDrives);
    }

    private void GenerateStreamsAndSend()
    {
      // Streams are gathered only while the world is running; each is queued separately.
      if (World.State != World.WorldState.Running)
        return;
      SyncLoopStage = SyncLoopStage.EncodingStreams;
      List<StreamMessage> streamMessages = Pool.BorrowList<StreamMessage>();
      World.SyncController.GatherStreams(streamMessages);
      foreach (StreamMessage streamMessage in streamMessages)
        Messages.Outgoing.EnqueueStreamMessage(streamMessage, true);
      Pool.Return<StreamMessage>(ref streamMessages);
    }

    /// <summary>
    /// On the authority, a message whose sender has no user is disposed and reported handled, so it
    /// leaves the queue. It returns false only when ProcessDeltaBatch defers. Errors are logged
    /// with sync-tick context and rethrown, which ends the sync loop through SyncLoopRunner.
    /// </summary>
    private bool ProcessMessage(SyncMessage message, ulong lastDeltaSyncTime)
    {
      User result;
      try
      {
        if (World.IsAuthority)
        {
          if (!Connections.TryGetUser(message, out result))
          {
            message.Dispose();
            return true;
          }
          message.LinkSenderUser(result);
        }
        else if (InitialStateLoaded)
          message.LinkSenderUser(World.HostUser);
        switch (message)
        {
          case DeltaBatch deltaBatch:
            return ProcessDeltaBatch(deltaBatch, lastDeltaSyncTime);
          case StreamMessage streamMessage:
            ProcessStreamMessage(streamMessage);
            return true;
          case FullBatch fullBatch:
            ProcessFullBatch(fullBatch);
            return true;
          case ConfirmationMessage confirmBatch:
            ProcessConfirmBatch(confirmBatch);
            return true;
          case DisconnectMessage disconnect:
            ProcessDisconnectMessage(disconnect);
            return true;
          default:
            throw new NotSupportedException($"Unsupported sync message type: {message.GetType()}");
        }
      }
      catch (Exception ex)
      {
        UniLog.Error($"Exception in processing message! Message: {message}, sender: {message.Sender}, user: {message.SenderUser}, " + $"sender sync tick: {message.SenderSyncTick}, sender state version: {message.SenderStateVersion}, " + $"confirmation time: {(message as ConfirmationMessage)?.ConfirmTime}, " + $"local sync tick: {World.SyncTick}, local state version: {World.StateVersion}\n{ex}");
        throw ex;
      }
    }

    private bool ProcessDeltaBatch(DeltaBatch deltaBatch, ulong lastDeltaSyncTime)
    {
      if (World.State != World.WorldState.Running)
        throw new Exception("Cannot process Delta Messages when the world isn't running. (State == " + World.State.ToString());
      // The authority defers batches made against a state version it has not yet passed. With
      // lastDeltaSyncTime 10, a batch stamped 10 waits for a later cycle, while one stamped 9 is
      // applied.
      if (World.IsAuthority && deltaBatch.SenderStateVersion >= lastDeltaSyncTime)
        return false;
      ValidateDeltabatchAndRetransmit(deltaBatch);
      ApplyDataRecords(deltaBatch);
      // A client passes the sender's version to UpdateStateVersion; the authority increments its
      // own.
      if (!World.IsAuthority)
        World.UpdateStateVersion(deltaBatch.SenderStateVersion);
      else
        World.IncrementStateVersion();
      deltaBatch.Dispose();
      return true;
    }

    private void ProcessFullBatch(FullBatch fullBatch)
    {
      // A client still waiting for its initial state syncs world time from the batch before the
      // records are applied.
      if (World.State == World.WorldState.Waiting && !World.IsAuthority)
        World.Time.SyncWorldTime(fullBatch.SenderTime, fullBatch.SecondsSinceReceived);
      ApplyDataRecords(fullBatch);
      if (!World.IsAuthority)
        World.UpdateStateVersion(fullBatch.SenderStateVersion);
      fullBatch.Dispose();
    }

    private void ProcessStreamMessage(StreamMessage streamMessage)
    {
      // Errors are logged and not rethrown, so one bad stream does not stop the sync loop; the
      // message is disposed in every case.
      try
      {
        if (World.State != World.WorldState.Running)
          return;
        World.SyncController.ApplyStreams(streamMessage);
      }
      catch (Exception ex)
      {
        UniLog.Error($"Exception processing StreamMessage.\nMessage: {streamMessage}\nWorld: {World}\n{ex}");
      }
      finally
      {
        try
        {
          streamMessage.Dispose();
        }
        catch (Exception ex)
        {
          UniLog.Error($"Exception disposing of stream message:\n{ex}");
        }
      }
    }

    private void ProcessConfirmBatch(ConfirmationMessage confirmBatch)
    {
      // A tick absent from changesToConfirm is logged and the message is dropped.
      if (!changesToConfirm.TryGetValue(confirmBatch.ConfirmTime, out HashSet<RefID> targets))
      {
        UniLog.Warning($"Received confirmation for unknown sync tick {confirmBatch.ConfirmTime} from {confirmBatch.Sender}, ignoring.");
        confirmBatch.Dispose();
        return;
      }
      // Corrections are decoded as updates by the confirming user, then confirmations are applied
      // to the targets recorded at that tick. The pooled set is then returned and the entry
      // removed.
      World.UpdateManager.CurrentlyUpdatingUser = confirmBatch.SenderUser;
      TotalCorrections += confirmBatch.DataRecordCount;
      for (int index = 0; index < confirmBatch.DataRecordCount; ++index)
        World.SyncController.DecodeCorrection(index, confirmBatch);
      World.UpdateManager.CurrentlyUpdatingUser = null;
      World.SyncController.ApplyConfirmations(targets, confirmBatch.ConfirmTime);
      Pool.Return(ref targets);
      changesToConfirm.Remove(confirmBatch.ConfirmTime);
      if (!World.IsAuthority)
      {
        // A client also passes the host's state version to UpdateStateVersion and destroys trash
        // for the confirmed tick.
        World.UpdateStateVersion(confirmBatch.SenderStateVersion);
        World.DestroyTrash(confirmBatch.ConfirmTime);
      }
      confirmBatch.Dispose();
    }

    private void ProcessDisconnectMessage(DisconnectMessage disconnect)
    {
      // Removal waits until StopProcessing drains closedConnections; assets are notified at once.
      closedConnections.Enqueue(disconnect.Sender);
      Session.Assets.ConnectionClosed(disconnect.Sender);
      disconnect.Dispose();
    }

    /// <summary>
    /// Conflicting records are collected before invalid ones are removed. On the authority, the
    /// sender always gets a ConfirmationMessage for its SenderSyncTick, the key its
    /// changesToConfirm uses, carrying full encodings of conflicting records even when there are
    /// none.
    /// </summary>
    private void ValidateDeltabatchAndRetransmit(DeltaBatch batch)
    {
      World.SyncController.ValidateDeltaMessages(batch);
      RawValueList<RefID> conflictingRecords = Pool.BorrowRawValueList<RefID>();
      batch.GetConflictingDataRecords(conflictingRecords);
      batch.RemoveInvalidRecords();
      if (World.IsAuthority)
      {
        if (batch.DataRecordCount > 0)
        {
          // The valid records are re-sent stamped with the host's state version and tick but keep
          // the original sender's time. Their targets come from SwapForOthers, given the sender
          // and the pending new users.
          DeltaBatch message = new DeltaBatch(World.StateVersion, World.SyncTick, null, batch);
          message.SetSenderTime(batch.SenderTime);
          List<User> users = Pool.BorrowList<User>();
          users.Add(Connections.GetUser(batch.Sender));
          users.AddRange(newUsersToInitialize);
          World.SwapForOthers(users, null);
          Connections.GetConnections(users, message.Targets, false);
          Pool.Return(ref users);
          Messages.Outgoing.EnqueueForTransmission(message, false, false);
        }
        ConfirmationMessage confirmationMessage = new ConfirmationMessage(batch.SenderSyncTick, World.StateVersion, World.SyncTick, null);
        confirmationMessage.SetSenderTime(World.Time.WorldTime);
        TotalCorrections += conflictingRecords.Count;
        foreach (RefID refId in conflictingRecords)
          World.SyncController.EncodeFull(refId, confirmationMessage);
        confirmationMessage.Targets.Add(batch.Sender);
        Messages.Outgoing.EnqueueForTransmission(confirmationMessage, true, false);
      }
      Pool.Return(ref conflictingRecords);
    }

    /// <summary>
    /// Decodes in passes: a record that fails is retried in the next pass. It returns 0 when all
    /// records are decoded, or the number left after a pass with no progress. With 3 records, if
    /// pass one decodes 2 and pass two none, it returns 1.
    /// </summary>
    private int ApplyDataRecords(BinaryMessageBatch toProcess)
    {
      World.UpdateManager.CurrentlyUpdatingUser = toProcess.SenderUser;
      try
      {
        int dataRecordCount = toProcess.DataRecordCount;
        int previousRemaining = dataRecordCount;
        FullBatch fullBatch = toProcess as FullBatch;
        DeltaBatch deltaBatch = toProcess as DeltaBatch;
        while (dataRecordCount > 0)
        {
          for (int index = 0; index < toProcess.DataRecordCount; ++index)
          {
            if (!toProcess.IsProcessed(index))
            {
              bool decoded;
              decoded = deltaBatch == null ? World.SyncController.DecodeFullMessage(index, fullBatch) : World.SyncController.DecodeDeltaMessage(index, deltaBatch);
              if (decoded)
              {
                toProcess.MarkDataRecordAsProcessed(index);
                --dataRecordCount;
              }
            }
          }
          if (dataRecordCount == previousRemaining)
            return dataRecordCount;
          previousRemaining = dataRecordCount;
        }
        return 0;
      }
      finally
      {
        // The updating user is reset even if decoding throws.
        World.UpdateManager.CurrentlyUpdatingUser = null;
      }
    }

    /// <summary>
    /// Wakes both of the sync thread's waits so it can check Session.IsDisposed and leave, and
    /// disposes lastProcessingStopped; errors are logged, not thrown.
    /// </summary>
    public void Dispose()
    {
      GC.SuppressFinalize((object) this);
      try
      {
        syncThreadEvent.Set();
        worldUpdateFinished.Set();
        lastProcessingStopped.Dispose();
      }
      catch (Exception ex)
      {
        UniLog.Error($"Exception disposing {GetType().Name}:\n{ex}");
      }
    }
  }
}
