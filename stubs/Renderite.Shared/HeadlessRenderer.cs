// Stand-in for the renderer process: the engine runs headless, so this takes the renderer's place at
// the other end of the message link inside the same process. It draws nothing. It takes the frames
// and asset uploads the engine sends and answers what the engine waits on, as a renderer would: the
// init result, a result for each asset upload (with the asset's id, and whether a new instance was
// made), material property ids, the end of each frame, and the outcome of render tasks, which a
// renderer that draws nothing reports as not rendered.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Elements.Assets;

namespace Renderite.Shared
{
	public sealed class HeadlessRenderer : IDisposable
	{
		public const string IDENTIFIER = "Headless";

		/// <summary>
		/// The two links the engine opens, named as its messaging host names them.
		/// </summary>
		public const string PRIMARY_SUFFIX = "Primary";
		public const string BACKGROUND_SUFFIX = "Background";

		private sealed class ReusingPool : IMemoryPackerEntityPool
		{
			private readonly ConcurrentDictionary<Type, ConcurrentBag<object>> _free = new ConcurrentDictionary<Type, ConcurrentBag<object>>();

			// Taken objects are copied into field by field, so a reused one needs no cleaning.
			public T Borrow<T>() where T : class, new() => _free.TryGetValue(typeof(T), out var bag) && bag.TryTake(out object value) ? (T)value : new T();

			public void Return<T>(T value) where T : class, new() => Recycle(value);

			public void Recycle(object value) => _free.GetOrAdd(value.GetType(), _ => new ConcurrentBag<object>()).Add(value);
		}

		private readonly ReusingPool _pool = new ReusingPool();
		private readonly MessagingManager _primary;
		private readonly MessagingManager _background;
		private readonly object _lock = new object();
		private readonly HashSet<(Type kind, int assetId)> _assets = new HashSet<(Type, int)>();
		private readonly Dictionary<string, int> _propertyIds = new Dictionary<string, int>();
		private readonly Stopwatch _frameTimer = new Stopwatch();
		private SharedMemoryAccessor _memory;

		public Action<Exception> FailureHandler { get; set; }

		/// <summary>
		/// Joins the links the engine opened under the given base name.
		/// </summary>
		public HeadlessRenderer(string queueName, long capacity)
		{
			_primary = Connect(queueName + PRIMARY_SUFFIX, capacity);
			_background = Connect(queueName + BACKGROUND_SUFFIX, capacity);
		}

		private MessagingManager Connect(string name, long capacity)
		{
			MessagingManager link = new MessagingManager(_pool);
			link.CommandHandler = command => Handle(command, link);
			link.FailureHandler = ex => FailureHandler?.Invoke(ex);
			link.Connect(name, false, capacity);
			return link;
		}

		private void Handle(RendererCommand command, MessagingManager link)
		{
			RendererCommand answer;
			lock (_lock)
			{
				answer = Answer(command);
			}
			if (answer != null)
			{
				link.SendCommand(answer);
			}
			_pool.Recycle(command);
		}

		/// <summary>
		/// Records a new asset of a kind; false when it is already there.
		/// </summary>
		private bool AddInstance<T>(int assetId) => _assets.Add((typeof(T), assetId));

		private void RemoveInstance<T>(int assetId) => _assets.Remove((typeof(T), assetId));

		private RendererCommand Answer(RendererCommand command)
		{
			switch (command)
			{
				case RendererInitData init:
					_memory?.Dispose();
					_memory = new SharedMemoryAccessor(init.sharedMemoryPrefix);
					_frameTimer.Restart();
					return new RendererInitResult
					{
						rendererIdentifier = IDENTIFIER,
						maxTextureSize = 16384,
						isGPUTexturePOTByteAligned = true,
						// Nothing is kept on a GPU, so every format is taken as it comes.
						supportedTextureFormats = new List<TextureFormat>(Enum.GetValues<TextureFormat>())
					};
				case FreeSharedMemoryView free:
					_memory?.ReleaseView(free.bufferId);
					return null;
				case FrameSubmitData frame:
					return SubmitFrame(frame);
				case MaterialPropertyIdRequest request:
					return AssignPropertyIds(request);
				case MaterialsUpdateBatch batch:
					ApplyMaterialBatch(batch);
					return new MaterialsUpdateBatchResult { updateBatchId = batch.updateBatchId };
				case UnloadMaterial unload:
					RemoveInstance<UnloadMaterial>(unload.assetId);
					return null;
				case UnloadMaterialPropertyBlock unload:
					RemoveInstance<UnloadMaterialPropertyBlock>(unload.assetId);
					return null;

				case MeshUploadData mesh:
					return new MeshUploadResult { assetId = mesh.assetId, instanceChanged = AddInstance<MeshUploadData>(mesh.assetId) };
				case MeshUnload unload:
					RemoveInstance<MeshUploadData>(unload.assetId);
					return null;

				case ShaderUpload shader:
					return new ShaderUploadResult { assetId = shader.assetId, instanceChanged = AddInstance<ShaderUpload>(shader.assetId) };
				case ShaderUnload unload:
					RemoveInstance<ShaderUpload>(unload.assetId);
					return null;

				case SetTexture2DFormat format:
					return new SetTexture2DResult { assetId = format.assetId, type = TextureUpdateResultType.Format, instanceChanged = AddInstance<SetTexture2DFormat>(format.assetId) };
				case SetTexture2DProperties properties:
					return new SetTexture2DResult { assetId = properties.assetId, type = TextureUpdateResultType.Properties };
				case SetTexture2DData data:
					return new SetTexture2DResult { assetId = data.assetId, type = TextureUpdateResultType.Data };
				case UnloadTexture2D unload:
					RemoveInstance<SetTexture2DFormat>(unload.assetId);
					return null;

				case SetTexture3DFormat format:
					format.Validate();
					return new SetTexture3DResult { assetId = format.assetId, type = TextureUpdateResultType.Format, instanceChanged = AddInstance<SetTexture3DFormat>(format.assetId) };
				case SetTexture3DProperties properties:
					return new SetTexture3DResult { assetId = properties.assetId, type = TextureUpdateResultType.Properties };
				case SetTexture3DData data:
					return new SetTexture3DResult { assetId = data.assetId, type = TextureUpdateResultType.Data };
				case UnloadTexture3D unload:
					RemoveInstance<SetTexture3DFormat>(unload.assetId);
					return null;

				case SetCubemapFormat format:
					return new SetCubemapResult { assetId = format.assetId, type = TextureUpdateResultType.Format, instanceChanged = AddInstance<SetCubemapFormat>(format.assetId) };
				case SetCubemapProperties properties:
					return new SetCubemapResult { assetId = properties.assetId, type = TextureUpdateResultType.Properties };
				case SetCubemapData data:
					return new SetCubemapResult { assetId = data.assetId, type = TextureUpdateResultType.Data };
				case UnloadCubemap unload:
					RemoveInstance<SetCubemapFormat>(unload.assetId);
					return null;

				case SetRenderTextureFormat format:
					return new RenderTextureResult { assetId = format.assetId, instanceChanged = AddInstance<SetRenderTextureFormat>(format.assetId) };
				case UnloadRenderTexture unload:
					RemoveInstance<SetRenderTextureFormat>(unload.assetId);
					return null;

				case SetDesktopTextureProperties desktop:
					// There is no desktop to capture, so the texture has no size.
					return new DesktopTexturePropertiesUpdate { assetId = desktop.assetId, size = default };
				case UnloadDesktopTexture:
					return null;

				case VideoTextureLoad video:
					// Nothing is decoded: the video is ready with no length, size or audio.
					return new VideoTextureReady
					{
						assetId = video.assetId,
						playbackEngine = IDENTIFIER,
						audioTracks = new List<VideoAudioTrack>(),
						instanceChanged = AddInstance<VideoTextureLoad>(video.assetId)
					};
				case VideoTextureProperties:
				case VideoTextureUpdate:
				case VideoTextureStartAudioTrack:
					return null;
				case UnloadVideoTexture unload:
					RemoveInstance<VideoTextureLoad>(unload.assetId);
					return null;

				case GaussianSplatUploadRaw raw:
					return new GaussianSplatResult { assetId = raw.assetId, instanceChanged = AddInstance<GaussianSplatResult>(raw.assetId) };
				case GaussianSplatUploadEncoded encoded:
					return new GaussianSplatResult { assetId = encoded.assetId, instanceChanged = AddInstance<GaussianSplatResult>(encoded.assetId) };
				case UnloadGaussianSplat unload:
					RemoveInstance<GaussianSplatResult>(unload.assetId);
					return null;

				case PointRenderBufferUpload points:
					return new PointRenderBufferConsumed { assetId = points.assetId };
				case TrailRenderBufferUpload trails:
					return new TrailRenderBufferConsumed { assetId = trails.assetId };
			}
			throw new NotSupportedException("The headless renderer does not take " + command);
		}

		private FrameStartData SubmitFrame(FrameSubmitData frame)
		{
			foreach (RenderSpaceUpdate space in frame.renderSpaces)
			{
				if (space.reflectionProbeRenderTasks != null)
				{
					foreach (ReflectionProbeRenderTask task in space.reflectionProbeRenderTasks)
					{
						_background.SendCommand(new ReflectionProbeRenderResult { renderTaskId = task.renderTaskId, success = false });
					}
				}
				if (space.reflectionProbesUpdate != null)
				{
					foreach (ref ReflectionProbeChangeRenderTask task in Access(space.reflectionProbesUpdate.changedProbesToRender))
					{
						if (task.renderableIndex < 0)
						{
							break;
						}
						_primary.SendCommand(new ReflectionProbeChangeRenderResult { renderSpaceId = space.id, renderProbeUniqueId = task.uniqueId });
					}
				}
				if (space.reflectionProbeSH2Taks != null)
				{
					foreach (ref ReflectionProbeSH2Task task in Access(space.reflectionProbeSH2Taks.tasks))
					{
						if (task.renderableIndex < 0)
						{
							break;
						}
						// No probe was rendered to compute the harmonics from.
						task.result = ComputeResult.Dropped;
					}
				}
			}
			float seconds = (float)_frameTimer.Elapsed.TotalSeconds;
			_frameTimer.Restart();
			float fps = seconds > 0f ? 1f / seconds : 0f;
			return new FrameStartData
			{
				lastFrameIndex = frame.frameIndex,
				performance = new PerformanceState
				{
					fps = fps,
					immediateFPS = fps,
					renderedFramesSinceLast = 1
				}
			};
		}

		private MaterialPropertyIdResult AssignPropertyIds(MaterialPropertyIdRequest request)
		{
			List<int> ids = new List<int>(request.propertyNames.Count);
			foreach (string name in request.propertyNames)
			{
				if (!_propertyIds.TryGetValue(name, out int id))
				{
					id = _propertyIds.Count;
					_propertyIds.Add(name, id);
				}
				ids.Add(id);
			}
			return new MaterialPropertyIdResult { requestId = request.requestId, propertyIDs = ids };
		}

		/// <summary>
		/// Walks the batch's update stream for the targets it selects, in order, and marks each target
		/// that was not there before as a new instance.
		/// </summary>
		private void ApplyMaterialBatch(MaterialsUpdateBatch batch)
		{
			BitSpan instanceChanged = new BitSpan(Access(batch.instanceChangedBuffer));
			int target = 0;
			foreach (SharedMemoryBufferDescriptor<MaterialPropertyUpdate> descriptor in batch.materialUpdates)
			{
				foreach (MaterialPropertyUpdate update in Access(descriptor))
				{
					if (update.updateType == MaterialPropertyUpdateType.Update)
					{
						return;
					}
					if (update.updateType == MaterialPropertyUpdateType.SelectTarget)
					{
						bool isNew = target < batch.materialUpdateCount ? AddInstance<UnloadMaterial>(update.propertyID) : AddInstance<UnloadMaterialPropertyBlock>(update.propertyID);
						instanceChanged[target++] = isNew;
					}
				}
			}
		}

		private Span<T> Access<T>(SharedMemoryBufferDescriptor<T> descriptor) where T : unmanaged
		{
			if (descriptor.IsEmpty)
			{
				return Span<T>.Empty;
			}
			if (_memory == null)
			{
				throw new InvalidOperationException("Shared memory was named before the renderer was initialized");
			}
			return _memory.AccessData(descriptor);
		}

		public void Dispose()
		{
			_primary.Dispose();
			_background.Dispose();
			_memory?.Dispose();
		}
	}
}
