using System;
using System.Collections.Generic;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>One window of a kind per key (a run's backup id): opening it again brings the open one forward.</summary>
    public class WindowManager<T> where T : Window
    {
        private readonly Dictionary<long, T> _windows = new Dictionary<long, T>();

        public void OpenWindow(long key, Func<T> create)
        {
            if (_windows.TryGetValue(key, out var open))
            {
                open.Activate();
                return;
            }

            var window = create();
            _windows[key] = window;
            window.Closed += (sender, e) => _windows.Remove(key);
            window.Show();
        }
    }
}
