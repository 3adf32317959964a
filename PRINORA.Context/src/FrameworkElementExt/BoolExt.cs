using System;

namespace Net.Tortevik.PRINORA.Context.FrameworkElementExt
{
    public static class BoolExt
    {
        /// <summary>Runs <paramref name="action"/> when the flag is set.</summary>
        public static void IfTrue(this bool value, Action action)
        {
            if (value)
            {
                action();
            }
        }
    }
}
