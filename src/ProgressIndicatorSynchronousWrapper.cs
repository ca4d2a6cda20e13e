/*
 * Wraps an IProgressIndicator so every call is forwarded through the given world's
 * RunSynchronously instead of running on the caller's thread. The arguments are captured in
 * closures and passed on unchanged.
 */
using Elements.Core;

namespace FenrefenEngine
{
    public class ProgressIndicatorSynchronousWrapper : IProgressIndicator
    {
        World _world;
        IProgressIndicator _indicator;

        public ProgressIndicatorSynchronousWrapper(World world, IProgressIndicator indicator)
        {
            _world = world;
            _indicator = indicator;
        }

        public void ProgressDone(LocaleString message)
        {
            _world.RunSynchronously(() =>
            {
                _indicator.ProgressDone(message);
            });
        }

        public void ProgressFail(LocaleString message)
        {
            _world.RunSynchronously(() =>
            {
                _indicator.ProgressFail(message);
            });
        }

        public void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo)
        {
            _world.RunSynchronously(() =>
            {
                _indicator.UpdateProgress(percent, progressInfo, detailInfo);
            });
        }
    }
}
