using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// The root of a UI: it lays out the RectTransforms under its slot, builds their graphics into
/// chunk meshes under a local slot, and turns the touches of lasers and fingers into UI events.
/// A change cycle is prepared on the main thread, computed in the background and submitted on
/// a later update once it finished.
/// </summary>
[Category(new string[] { "UIX" })]
public class Canvas : Component, ITouchable, IBounded
{
	/// <summary>
	/// What the elements under one touch source see of it. Position is in canvas coordinates,
	/// direction and tip are global.
	/// </summary>
	public class InteractionData
	{
		public TouchSource source;

		public EventState hover;

		public EventState touch;

		public float2 position;

		public float3 direction;

		public float3 tip;

		public TouchType type;

		/// <summary>
		/// An interactable takes the event only when every filter accepts it.
		/// </summary>
		public readonly List<Predicate<IUIInteractable>> filters = new List<Predicate<IUIInteractable>>();

		internal readonly List<IUIInteractable> hovered = new List<IUIInteractable>();

		internal readonly List<IUIHoverable> hoverables = new List<IUIHoverable>();

		internal readonly HashSet<IUIInteractable> touched = new HashSet<IUIInteractable>();

		internal readonly List<RectTransform> hits = new List<RectTransform>();
	}

	public readonly Sync<float2> Size;

	/// <summary>
	/// Slot units per canvas unit: the layout works in Size / UnitScale units.
	/// </summary>
	public readonly Sync<float> UnitScale;

	public readonly Sync<bool> BlockAllInteractions;

	public readonly Sync<bool> LaserPassThrough;

	public readonly Sync<bool> AcceptRemoteTouch;

	public readonly Sync<bool> AcceptPhysicalTouch;

	public readonly Sync<Culling> DefaultCulling;

	public readonly SyncRef<BoxCollider> Collider;

	/// <summary>
	/// The render order of the first mesh and the mask depth the canvas starts from; a nested
	/// canvas drives them from its host.
	/// </summary>
	public readonly Sync<int> StartingOffset;

	public readonly Sync<int> StartingMaskDepth;

	public readonly Sync<bool> ShowDebugRects;

	protected readonly FieldDrive<float3> _colliderSize;

	private readonly List<RectTransform> _dirtyTransforms = new List<RectTransform>();

	private readonly List<RectTransform> _removedTransforms = new List<RectTransform>();

	private readonly List<RectTransform> _changedChildrenTransforms = new List<RectTransform>();

	private readonly HashSet<RectTransform> _autoInvalidated = new HashSet<RectTransform>();

	private readonly List<RectTransform> _preparedTransforms = new List<RectTransform>();

	private readonly List<RectTransform> _committedTransforms = new List<RectTransform>();

	private readonly List<Action> _removalActions = new List<Action>();

	private readonly List<Action> _postCycleActions = new List<Action>();

	private readonly List<GraphicsChunk> _chunks = new List<GraphicsChunk>();

	private readonly List<GraphicsChunk> _removedChunks = new List<GraphicsChunk>();

	private readonly List<GraphicsChunk> _computedChunks = new List<GraphicsChunk>();

	private readonly Dictionary<TouchSource, InteractionData> _interactions = new Dictionary<TouchSource, InteractionData>();

	private GraphicsChunk? _debugChunk;

	private bool _chunksDirty = true;

	private Task? _runningCompute;

	private Slot? _computeRoot;

	private static int _canvasCounter;

	private readonly int _canvasIdentity = ++_canvasCounter;

	public World CachedWorld { get; private set; }

	public RectTransform RootRect { get; private set; }

	public int UpdateCycleIndex { get; private set; }

	public int LastRendererCount { get; private set; }

	public bool IsDeveloper { get; private set; }

	public string DebugCanvasIdentity => $"Canvas {_canvasIdentity}, cycle {UpdateCycleIndex}";

	/// <summary>
	/// The local slot under which the chunk slots are placed, scaled by UnitScale.
	/// </summary>
	public Slot ComputeRootSlot
	{
		get
		{
			if (_computeRoot == null || _computeRoot.IsDestroyed)
			{
				_computeRoot = Slot.AddLocalSlot("UIX Compute Root");
			}
			return _computeRoot;
		}
	}

	public event Action<Canvas>? OnLocalSubmissionFinished;

	public bool HasBoundingBox => true;

	public bool IsBoundingBoxAvailable => true;

	/// <summary>
	/// The flat box the canvas covers in its slot's space.
	/// </summary>
	public BoundingBox LocalBoundingBox => BoundingBox.CenterSize(float3.Zero, new float3(Size.Value.x, Size.Value.y, 0f));

	public BoundingBox GlobalBoundingBox
	{
		get
		{
			float4x4 localToGlobal = Slot.LocalToGlobal;
			return LocalBoundingBox.Transform(in localToGlobal);
		}
	}

	public Task<BoundingBox> ComputeExactBounds(Slot space)
	{
		float4x4 localToSpace = Slot.GetLocalToSpaceMatrix(space);
		return Task.FromResult(LocalBoundingBox.Transform(in localToSpace));
	}

	public Task ForeachExactBoundedPoint(Slot space, Action<float3> point)
	{
		BoundingBox box = LocalBoundingBox;
		for (int i = 0; i < 8; i++)
		{
			float3 vertex = box.GetVertexPoint(i);
			point(Slot.LocalPointToSpace(in vertex, space));
		}
		return Task.CompletedTask;
	}

	public bool AcceptsExistingTouch => true;

	public bool CanTouchOutOfSight => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		CachedWorld = World;
		Size.Value = new float2(100f, 100f);
		UnitScale.Value = 1f;
		AcceptRemoteTouch.Value = true;
		AcceptPhysicalTouch.Value = true;
		DefaultCulling.Value = Culling.Back;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		BoxCollider collider = Slot.AttachComponent<BoxCollider>();
		Collider.Target = collider;
		_colliderSize.Target = collider.Size;
		// The root is there before the first elements look for their parent.
		RootRect = Slot.GetComponentOrAttach<RectTransform>();
	}

	protected override void OnStart()
	{
		base.OnStart();
		RootRect = Slot.GetComponentOrAttach<RectTransform>();
	}

	/// <summary>
	/// The canvas is used by developer tools such as inspectors.
	/// </summary>
	public void MarkDeveloper()
	{
		IsDeveloper = true;
	}

	public void RegisterDirtyTransform(RectTransform rect)
	{
		_dirtyTransforms.Add(rect);
	}

	public void RegisterRemovedTransform(RectTransform rect)
	{
		_removedTransforms.Add(rect);
	}

	public void RegisterChangedChildrenTransform(RectTransform rect)
	{
		_changedChildrenTransforms.Add(rect);
	}

	/// <summary>
	/// Runs the action once the running cycle no longer reads what it frees.
	/// </summary>
	public void RegisterRemoval(Action action)
	{
		lock (_removalActions)
		{
			_removalActions.Add(action);
		}
	}

	/// <summary>
	/// Runs the action on the main thread after the current cycle was submitted.
	/// </summary>
	public void RegisterPostCycleAction(Action action)
	{
		lock (_postCycleActions)
		{
			_postCycleActions.Add(action);
		}
	}

	/// <summary>
	/// Computes the element again on the next cycle, for rects that follow other rects.
	/// </summary>
	public void MarkForAutoInvalidation(RectTransform rect)
	{
		lock (_autoInvalidated)
		{
			_autoInvalidated.Add(rect);
		}
	}

	/// <summary>
	/// Rebuilds the chunk hierarchy and every chunk's mesh on the next cycle.
	/// </summary>
	public void MarkGraphicChunksDirty()
	{
		_chunksDirty = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_colliderSize.IsLinkValid)
		{
			_colliderSize.Target.Value = new float3(Size.Value.x, Size.Value.y, 0f);
		}
		// The root takes its rect from the size, so it is computed again when that changes.
		if (Size.GetWasChangedAndClear() | UnitScale.GetWasChangedAndClear())
		{
			RootRect?.MarkChangeDirty();
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (RootRect == null || RootRect.IsRemoved)
		{
			RootRect = Slot.GetComponentOrAttach<RectTransform>();
		}
		if (_runningCompute != null)
		{
			if (!_runningCompute.IsCompleted)
			{
				return;
			}
			Task finished = _runningCompute;
			_runningCompute = null;
			if (finished.IsFaulted)
			{
				UniLog.Error($"Exception computing {DebugCanvasIdentity}:\n{finished.Exception}");
			}
			else
			{
				SubmitChanges();
			}
			RunQueued(_removalActions);
			RunQueued(_postCycleActions);
			OnLocalSubmissionFinished?.Invoke(this);
		}
		if (HasPendingChanges)
		{
			_runningCompute = PrepareAndCompute();
		}
	}

	private bool HasPendingChanges
	{
		get
		{
			lock (_autoInvalidated)
			{
				return _dirtyTransforms.Count > 0 || _removedTransforms.Count > 0 || _changedChildrenTransforms.Count > 0 || _autoInvalidated.Count > 0 || _chunksDirty;
			}
		}
	}

	private static void RunQueued(List<Action> actions)
	{
		List<Action> list = Pool.BorrowList<Action>();
		lock (actions)
		{
			list.AddRange(actions);
			actions.Clear();
		}
		foreach (Action action in list)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception in canvas action: " + ex);
			}
		}
		Pool.Return(ref list);
	}

	/// <summary>
	/// The main-thread part of a cycle: removals, the settings of every changed element, the
	/// children changes and the chunks. It then starts the background part.
	/// </summary>
	private Task PrepareAndCompute()
	{
		UpdateCycleIndex++;
		foreach (RectTransform removed in _removedTransforms)
		{
			removed.FinishRemove();
			if (removed.GraphicsChunk != null)
			{
				RemoveChunk(removed.GraphicsChunk);
			}
		}
		_removedTransforms.Clear();
		lock (_autoInvalidated)
		{
			foreach (RectTransform rect in _autoInvalidated)
			{
				if (!rect.IsRemoved && rect.Canvas == this && !_dirtyTransforms.Contains(rect))
				{
					_dirtyTransforms.Add(rect);
				}
			}
			_autoInvalidated.Clear();
		}
		_preparedTransforms.Clear();
		// Preparing can queue more changes (children found or lost), so the lists are drained.
		for (int i = 0; i < _dirtyTransforms.Count; i++)
		{
			RectTransform rect = _dirtyTransforms[i];
			if (rect.Canvas != this)
			{
				continue;
			}
			bool compute = rect.PrepareCompute();
			if (compute || (rect == RootRect && !rect.IsRemoved && !rect.IsRectDisabled))
			{
				_preparedTransforms.Add(rect);
			}
			rect.ClearDataModelFlags();
		}
		_dirtyTransforms.Clear();
		UpdateChunks();
		for (int i = 0; i < _changedChildrenTransforms.Count; i++)
		{
			RectTransform rect = _changedChildrenTransforms[i];
			if (!rect.IsRemoved && rect.Canvas == this)
			{
				rect.PrepareChildrenSort();
				rect.ProcessChangedChildren();
			}
		}
		_changedChildrenTransforms.Clear();
		foreach (RectTransform rect in _preparedTransforms)
		{
			rect.ProcessChanges();
		}
		List<RectTransform> preLayout = new List<RectTransform>();
		List<RectTransform> preGraphics = new List<RectTransform>();
		foreach (RectTransform rect in _preparedTransforms)
		{
			if (rect.RequiresPreLayoutCompute)
			{
				preLayout.Add(rect);
			}
			if (rect.RequiresPreGraphicsCompute)
			{
				preGraphics.Add(rect);
			}
		}
		_committedTransforms.Clear();
		_committedTransforms.AddRange(_preparedTransforms);
		float2 size = Size.Value / MathX.Max(UnitScale.Value, 1E-06f);
		Rect rootRect = new Rect(size * -0.5f, size);
		ComputeRootSlot.LocalScale = float3.One * UnitScale.Value;
		return Compute(rootRect, preLayout, preGraphics);
	}

	/// <summary>
	/// Chunks follow the elements that need one; a change of which elements have one rebuilds the
	/// chunk hierarchy.
	/// </summary>
	private void UpdateChunks()
	{
		foreach (RectTransform rect in _preparedTransforms)
		{
			if (rect.RequiresGraphicChunk && !rect.HasGraphicsChunk)
			{
				_chunks.Add(new GraphicsChunk(this, rect));
				_chunksDirty = true;
			}
			else if (!rect.RequiresGraphicChunk && rect.HasGraphicsChunk)
			{
				RemoveChunk(rect.GraphicsChunk);
			}
		}
		for (int i = _chunks.Count - 1; i >= 0; i--)
		{
			if (_chunks[i].Root == null || _chunks[i].Root.IsRemoved)
			{
				RemoveChunk(_chunks[i]);
			}
		}
		if (ShowDebugRects.Value != (_debugChunk != null))
		{
			if (_debugChunk == null)
			{
				_debugChunk = new GraphicsChunk(this, RootRect, isDebugChunk: true);
			}
			else
			{
				_removedChunks.Add(_debugChunk);
				_debugChunk = null;
			}
		}
		if (!_chunksDirty)
		{
			return;
		}
		foreach (GraphicsChunk chunk in _chunks)
		{
			chunk.ClearHiearchy();
		}
		foreach (GraphicsChunk chunk in _chunks)
		{
			chunk.RegisterInHierarchy();
			chunk.MarkComputeDirty();
		}
		foreach (GraphicsChunk chunk in _chunks)
		{
			chunk.SortChildren();
			if (chunk.IsRoot)
			{
				chunk.MarkEnabled();
			}
		}
		_debugChunk?.MarkEnabled();
		_chunksDirty = false;
	}

	private void RemoveChunk(GraphicsChunk chunk)
	{
		if (chunk.Root != null)
		{
			chunk.Unregister();
		}
		_chunks.Remove(chunk);
		_removedChunks.Add(chunk);
		_chunksDirty = true;
	}

	/// <summary>
	/// The background part: the preprocessing the graphics ask for, the layout and rects, the
	/// bounds, and the meshes of the chunks whose content changed.
	/// </summary>
	private async Task Compute(Rect rootRect, List<RectTransform> preLayout, List<RectTransform> preGraphics)
	{
		foreach (RectTransform rect in preLayout)
		{
			await rect.RunPreLayoutCompute().ConfigureAwait(continueOnCapturedContext: false);
		}
		RectTransform root = RootRect;
		root.ComputeRootRect(in rootRect);
		root.ComputeBounds(float2.Zero, null);
		foreach (RectTransform rect in preGraphics)
		{
			await rect.RunPreGraphicsCompute().ConfigureAwait(continueOnCapturedContext: false);
		}
		_computedChunks.Clear();
		List<Task> tasks = new List<Task>();
		foreach (GraphicsChunk chunk in _chunks)
		{
			if (chunk.IsEnabled && chunk.IsComputeDirty)
			{
				// The chunk's mesh is reused: its last upload must finish before it is computed
				// (and uploaded) again.
				await chunk.WaitForLastUpload().ConfigureAwait(continueOnCapturedContext: false);
				chunk.ClearComputeDirty();
				_computedChunks.Add(chunk);
				tasks.Add(chunk.ComputeGraphics());
			}
		}
		if (_debugChunk != null)
		{
			_computedChunks.Add(_debugChunk);
			tasks.Add(_debugChunk.ComputeGraphics());
		}
		await Task.WhenAll(tasks).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The main-thread end of a cycle: chunk slots, render order, mesh uploads and the committed
	/// rects that interaction reads.
	/// </summary>
	private void SubmitChanges()
	{
		foreach (GraphicsChunk chunk in _removedChunks)
		{
			chunk.RemoveComponents();
		}
		_removedChunks.Clear();
		foreach (RectTransform rect in _committedTransforms)
		{
			if (!rect.IsRemoved)
			{
				rect.Controller?.OnPreSubmitChanges();
				rect.CommitRect();
			}
		}
		_committedTransforms.Clear();
		// Chunk slots are made from the top down, since each is placed under its parent's slot.
		foreach (GraphicsChunk chunk in _chunks)
		{
			if (chunk.IsRoot)
			{
				SetupSlots(chunk);
			}
			else if (!chunk.IsEnabled)
			{
				chunk.Disable();
			}
		}
		int renderOffset = StartingOffset.Value;
		int start = renderOffset;
		foreach (GraphicsChunk chunk in _chunks)
		{
			if (chunk.IsRoot)
			{
				chunk.Submit(ref renderOffset, StartingMaskDepth.Value, default(Rect));
			}
		}
		if (_debugChunk != null)
		{
			_debugChunk.SetupSlot();
			_debugChunk.Submit(ref renderOffset, 0, default(Rect));
		}
		LastRendererCount = renderOffset - start;
		foreach (GraphicsChunk chunk in _computedChunks)
		{
			if (chunk.ChunkSlot != null)
			{
				chunk.UploadMesh(highPriority: false);
			}
		}
		_computedChunks.Clear();
	}

	private static void SetupSlots(GraphicsChunk chunk)
	{
		chunk.SetupSlot();
		foreach (GraphicsChunk child in chunk.ChildrenChunks)
		{
			SetupSlots(child);
		}
	}

	public DistanceResult<T> FindNearest<T>(float2 point, Predicate<T> filter = null) where T : class
	{
		if (RootRect == null)
		{
			return new DistanceResult<T>(null, float.MaxValue);
		}
		return RootRect.FindNearest(point, filter);
	}

	public bool CanTouchInteract(TouchSource source)
	{
		return !BlockAllInteractions.Value;
	}

	public void OnTouch(in TouchEventInfo eventInfo)
	{
		if ((eventInfo.type == TouchType.Remote && !AcceptRemoteTouch.Value) || (eventInfo.type == TouchType.Physical && !AcceptPhysicalTouch.Value))
		{
			return;
		}
		ProcessTouchEvent(eventInfo);
	}

	public bool IsInteracting(TouchSource source)
	{
		if (source != null && _interactions.TryGetValue(source, out InteractionData data))
		{
			return data.hovered.Count > 0;
		}
		return false;
	}

	/// <summary>
	/// Sends one touch event to the elements under its point, topmost first. Each element's
	/// interactables get it in turn until one handles it; those that got the last event of the
	/// source and not this one get a hover (and touch) end. Returns whether any element took it.
	/// </summary>
	public bool ProcessTouchEvent(in TouchEventInfo eventInfo, List<Predicate<IUIInteractable>> filters = null)
	{
		if (RootRect == null || eventInfo.source == null)
		{
			return false;
		}
		if (!_interactions.TryGetValue(eventInfo.source, out InteractionData data))
		{
			data = new InteractionData();
			data.source = eventInfo.source;
			_interactions.Add(eventInfo.source, data);
		}
		data.hover = eventInfo.hover;
		data.touch = eventInfo.touch;
		data.position = ComputeRootSlot.GlobalPointToLocal(in eventInfo.point).xy;
		data.direction = eventInfo.direction;
		data.tip = eventInfo.tip;
		data.type = eventInfo.type;
		data.filters.Clear();
		if (filters != null)
		{
			data.filters.AddRange(filters);
		}
		if (BlockAllInteractions.Value)
		{
			EndInteraction(data, new HashSet<IUIInteractable>());
			return true;
		}
		data.hits.Clear();
		if (eventInfo.hover != EventState.End)
		{
			RootRect.GetIntersectingTransforms(data.position, data.hits);
		}
		foreach (RectTransform hit in data.hits)
		{
			foreach (IUIPreprocessInteractable preprocess in hit.Slot.GetComponents<IUIPreprocessInteractable>())
			{
				preprocess.PreprocessInteraction(data, in eventInfo);
			}
		}
		EventState touch = eventInfo.touch;
		HashSet<IUIInteractable> current = new HashSet<IUIInteractable>();
		bool handled = false;
		// A touch locked to an element stays with it wherever the point goes.
		foreach (IUIInteractable locked in new List<IUIInteractable>(data.touched))
		{
			if (locked.TouchExitLock && !locked.IsRemoved && touch != EventState.None)
			{
				handled |= Dispatch(locked, data, current, touch);
			}
		}
		foreach (RectTransform hit in data.hits)
		{
			if (handled)
			{
				break;
			}
			foreach (IUIInteractable interactable in hit.Slot.GetComponents<IUIInteractable>())
			{
				if (current.Contains(interactable) || !Accepts(data, interactable))
				{
					continue;
				}
				EventState state = touch;
				if (!data.touched.Contains(interactable) && (touch == EventState.Stay || touch == EventState.End))
				{
					// A touch that began elsewhere enters as a new touch unless the element locks
					// entering touches out.
					state = interactable.TouchEnterLock ? EventState.None : (touch == EventState.Stay ? EventState.Begin : EventState.None);
				}
				if (Dispatch(interactable, data, current, state))
				{
					handled = true;
					break;
				}
			}
		}
		UpdateHoverables(data);
		EndInteraction(data, current);
		if (eventInfo.hover == EventState.End)
		{
			_interactions.Remove(eventInfo.source);
		}
		return handled;
	}

	private static bool Accepts(InteractionData data, IUIInteractable interactable)
	{
		foreach (Predicate<IUIInteractable> filter in data.filters)
		{
			if (!filter(interactable))
			{
				return false;
			}
		}
		return ((Component)interactable).Enabled;
	}

	private static bool Dispatch(IUIInteractable interactable, InteractionData data, HashSet<IUIInteractable> current, EventState touch)
	{
		current.Add(interactable);
		EventState hover = data.hover;
		if (hover != EventState.End)
		{
			hover = data.hovered.Contains(interactable) ? EventState.Stay : EventState.Begin;
		}
		data.hover = hover;
		data.touch = touch;
		if (touch == EventState.Begin || touch == EventState.Stay)
		{
			data.touched.Add(interactable);
		}
		else
		{
			data.touched.Remove(interactable);
		}
		return interactable.ProcessEvent(data);
	}

	/// <summary>
	/// Interactables hovered by the last event and not by this one get their hover (and a held
	/// touch) ended.
	/// </summary>
	private static void EndInteraction(InteractionData data, HashSet<IUIInteractable> current)
	{
		foreach (IUIInteractable interactable in data.hovered)
		{
			if (current.Contains(interactable) || interactable.IsRemoved)
			{
				continue;
			}
			data.hover = EventState.End;
			data.touch = data.touched.Remove(interactable) ? EventState.End : EventState.None;
			interactable.ProcessEvent(data);
		}
		data.touched.RemoveWhere((IUIInteractable i) => !current.Contains(i));
		data.hovered.Clear();
		data.hovered.AddRange(current);
	}

	private static void UpdateHoverables(InteractionData data)
	{
		List<IUIHoverable> hovering = new List<IUIHoverable>();
		foreach (RectTransform hit in data.hits)
		{
			hovering.AddRange(hit.Slot.GetComponents<IUIHoverable>());
		}
		foreach (IUIHoverable hoverable in data.hoverables)
		{
			if (!hovering.Contains(hoverable) && !hoverable.IsRemoved)
			{
				hoverable.EndHover();
			}
		}
		foreach (IUIHoverable hoverable in hovering)
		{
			if (!data.hoverables.Contains(hoverable))
			{
				hoverable.BeginHover();
			}
		}
		data.hoverables.Clear();
		data.hoverables.AddRange(hovering);
	}

	public bool TriggerContextMenu(Component source)
	{
		return TriggerOnHovered(source, (IUIContextMenuActionReceiver r, InteractionData data) => r.TriggerContextMenu(source, data));
	}

	public bool TriggerSecondary(Component source)
	{
		return TriggerOnHovered(source, (IUISecondaryActionReceiver r, InteractionData data) => r.TriggerSecondary(source, data));
	}

	public bool ProcessAxis(Component source, float2 axis)
	{
		return TriggerOnHovered(source, (IUIAxisActionReceiver r, InteractionData data) => r.ProcessAxis(source, axis, data));
	}

	/// <summary>
	/// Offers an action of the source to the receivers under its last point, topmost first, until
	/// one takes it.
	/// </summary>
	private bool TriggerOnHovered<R>(Component source, Func<R, InteractionData, bool> trigger) where R : class
	{
		if (!(source is TouchSource touchSource) || !_interactions.TryGetValue(touchSource, out InteractionData data))
		{
			return false;
		}
		foreach (RectTransform hit in data.hits)
		{
			foreach (R receiver in hit.Slot.GetComponents<R>())
			{
				if (trigger(receiver, data))
				{
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnDispose()
	{
		foreach (GraphicsChunk chunk in _chunks)
		{
			chunk.RemoveComponents();
		}
		_chunks.Clear();
		_debugChunk?.RemoveComponents();
		_debugChunk = null;
		if (_computeRoot != null && !_computeRoot.IsDestroyed)
		{
			_computeRoot.Destroy();
		}
		base.OnDispose();
	}
}
