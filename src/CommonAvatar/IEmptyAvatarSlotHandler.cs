/*
 * Component interface with one asynchronous method that takes a body node, an avatar manager and a
 * cancellation token, and returns a Task.
 */
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar
{
    public interface IEmptyAvatarSlotHandler : IComponent
    {
        Task FillEmptySlot(BodyNode node, AvatarManager manager, CancellationToken cancellationToken);
    }
}
