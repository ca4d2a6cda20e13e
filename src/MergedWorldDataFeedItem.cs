/*
 * Wraps a MergedWorldData as a feed item with one child entity per session, keyed by session id,
 * and one per world, keyed by its local handle. Both kinds of child are titled with their names.
 * The children are built once, here in the constructor.
 */
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class MergedWorldDataFeedItem : DataFeedItem
{
	public SlimList<DataFeedEntity<SessionInfo>> Sessions;

	public SlimList<DataFeedEntity<World>> Worlds;

	public MergedWorldData Data { get; private set; }

	public MergedWorldDataFeedItem(MergedWorldData worldData)
	{
		// The item is keyed by UniqueId and labelled with MainName as it stands at construction.
		InitBase(worldData.UniqueId, null, null, (LocaleString)worldData.MainName);
		Data = worldData;
		foreach (SessionInfo session in worldData.sessions)
		{
			DataFeedEntity<SessionInfo> dataFeedEntity = new DataFeedEntity<SessionInfo>();
			dataFeedEntity.InitBase(session.SessionId, null, null, (LocaleString)session.Name);
			dataFeedEntity.InitEntity(session);
			Sessions.Add(dataFeedEntity);
		}
		foreach (World world in worldData.worlds)
		{
			DataFeedEntity<World> worldEntity = new DataFeedEntity<World>();
			worldEntity.InitBase(world.LocalWorldHandle.ToString(), null, null, (LocaleString)world.Name);
			worldEntity.InitEntity(world);
			Worlds.Add(worldEntity);
		}
	}
}
