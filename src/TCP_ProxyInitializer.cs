using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// Callback for <see cref="TCP_StreamProxy"/>. This provides the means to establish a full
/// authenticated TCP connection after the basic connection was established. Note that the
/// task must complete or fail in a timely fashion, waiting only on <paramref name="client"/>
/// I/O until either the task completes or the <paramref name="cancellation"/> token is
/// signaled. Failure to do so will result in resource leaks.
/// </summary>
/// <param name="user">User on the other end.</param>
/// <param name="client">A TCP client.</param>
/// <param name="cancellation">This token will be signaled when the proxy is closed, if you
/// are still using the TCP client when this happens, you will get a resource leak.</param>
/// <returns>Awaitable completion or failure status of the callback.</returns>
public delegate Task TCP_ProxyInitializer(User user, TcpClient client, CancellationToken cancellation);
