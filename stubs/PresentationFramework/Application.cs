// Stand-in for WPF's System.Windows.Application (PresentationFramework is not in Mono): the
// process's application object and its dispatcher's unhandled-exception event. There is no
// dispatcher loop here, so the event is never raised.
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            if (Current != null)
                throw new InvalidOperationException("Only one Application can be created in an AppDomain.");

            Current = this;
        }

        public static Application Current { get; private set; }

        public event DispatcherUnhandledExceptionEventHandler DispatcherUnhandledException;
    }
}
