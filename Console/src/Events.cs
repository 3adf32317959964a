using System;

namespace Console
{
    /// <summary>
    /// Base of the repair scripts: reports the state, the SQL that ran and the progress to the form that runs them.
    /// </summary>
    public class Events
    {
        public event Action<string> TextResult;

        public event Action<string> TextScripts;

        public event Action<string> TextCounter;

        protected void newTextResult(string text)
        {
            TextResult?.Invoke(text);
        }

        protected void newTextScripts(string text)
        {
            TextScripts?.Invoke(text);
        }

        protected void newTextCounter(string text)
        {
            TextCounter?.Invoke(text);
        }
    }
}
