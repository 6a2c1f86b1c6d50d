namespace SymbolIconLib.Tests
{
    using System;
    using System.Collections.Generic;
    using StandIn;

    /// <summary>
    /// Disposes the event providers a test created once the test ends, as the Windows runtime does
    /// when a control is released. Left to the finalizer thread, Mono may already have finalized
    /// the provider's connection point, and calling it then aborts the process.
    /// </summary>
    public abstract class HostedTest : IDisposable
    {
        private readonly List<IDisposable> providers = new List<IDisposable>();

        protected TEvent Events<TEvent>(object control)
        {
            TEvent events = ComStandIn.Events<TEvent>(control);
            this.providers.Add((IDisposable) events);
            return events;
        }

        public void Dispose()
        {
            this.providers.ForEach(provider => provider.Dispose());
        }
    }
}
