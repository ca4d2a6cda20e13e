/*
 * Delegate receiving one World and returning a Task to await.
 */
using System.Threading.Tasks;

namespace FenrefenEngine
{
    public delegate Task WorldActionAsync(World world);
}
