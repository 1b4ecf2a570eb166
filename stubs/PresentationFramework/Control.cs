/*
 * Stand-in for WPF's PresentationFramework, which Mono lacks. It is not a renderer: it holds only
 * the control type that NavObjectCollection names, a DispatcherObject bound to the thread that
 * creates it. It is copied beside programs and tests; the library builds against the real
 * reference assembly.
 */
using System.Windows.Threading;

namespace System.Windows.Controls
{
    public class Control : DispatcherObject
    {
        /// <summary>
        /// Runs before the base constructor, so the creating thread has a Dispatcher when
        /// DispatcherObject looks for one, as it has under WPF.
        /// </summary>
        private readonly Dispatcher _threadDispatcher = Dispatcher.CurrentDispatcher;
    }
}
