using System;
using System.Diagnostics;
using System.Windows;

namespace Net.Tortevik.PRINORA.Context
{
    /// <summary>Hands WPF's data-binding errors to a callback (the main window logs them).</summary>
    public sealed class BindingErrorListener : TraceListener
    {
        private readonly Action<string> _logAction;

        private BindingErrorListener(Action<string> logAction)
        {
            _logAction = logAction;
        }

        public static void Listen(Action<string> logAction)
        {
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Listeners.Add(new BindingErrorListener(logAction));
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Error;
        }

        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            _logAction(message);
        }
    }
}
