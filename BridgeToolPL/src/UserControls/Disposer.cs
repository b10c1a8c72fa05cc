/*
 * Wraps an action so that the first Dispose call runs it and any later call does nothing.
 */
using System;

namespace BridgeTool.PL.UserControls
{
    public class Disposer : IDisposable
    {
        private Action _onDisposal;
        private bool _disposed = false;

        public Disposer(Action onDisposal)
        {
            _onDisposal = onDisposal;
        }

        public void Dispose()
        {

            if (!_disposed)
            {
                // The flag is set before the action runs, so an action that throws is never run a
                // second time.
                _disposed = true;
                _onDisposal();
            }

        }

    }
}
