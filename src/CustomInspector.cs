/*
 * Declares hooks for a worker that builds its own inspector UI through a UIBuilder, and for a
 * source that returns a name for a sync element.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public interface ICustomInspector : IWorker, IWorldElement
{
	void BuildInspectorUI(UIBuilder ui);
}

public interface ICustomMemberNameSource : IWorldElement
{
	string GetMemberName(SyncElement element);
}
