/*
 * Starts a Windows Forms console under a named mutex so that only one instance runs. A second
 * launch restores and focuses the first instance's main window, then sends it its own arguments as
 * one semicolon-joined UTF-16 string through WM_COPYDATA, and exits. In the first instance the
 * arguments are read twice. Before the form is built, only "app" arguments are applied, which set
 * ConsoleOptions.AppName. On the form's Load event, arguments naming existing files are also
 * handed to the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Linq;
using System.Threading;


namespace Console
{
    internal static class Program
    {
        /// <summary>
        /// Sequential layout keeps the fields in the order and sizes Win32 expects for WM_COPYDATA:
        /// a caller value, a byte count, and a data pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        const int SW_RESTORE = 9;
        const int WM_COPYDATA = 0x004A;

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [STAThread]
        static void Main(string[] args)
        {
            // The mutex is created already owned. createdNew is false when another process created
            // the name "Console" first. The using block keeps the mutex alive until
            // Application.Run returns.
            using (Mutex mutex = new Mutex(true, "Console", out bool createdNew))
            {
                if (!createdNew)
                {
                    //app is already running! Exiting the application  
                    BringExistingProcessToFront(args); // Если процесс уже запущен
                    return; // Завершаем выполнение нового экземпляра приложения
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // -appN names the settings file, which the form takes as it is built.
                HandleCommandLineArgs(null, args);
                fConsole_v2 mainForm = new fConsole_v2(args);

                // Load fires after the window handle exists, which form.Invoke needs.
                mainForm.Load += (sender, e) =>
                {

                    HandleCommandLineArgs(mainForm, args);
                };

                Application.Run(mainForm);

            }
        }

        static void BringExistingProcessToFront(string[] args)
        {
            string mutexName = "Console"; // Тот же самый уникальный идентификатор, что и в основном коде
            var currentProcess = Process.GetCurrentProcess();
            // The mutex name is reused as the process name to look up, and the current process is
            // excluded by Id.
            var runningProcess = Process.GetProcessesByName(mutexName)
                                        .FirstOrDefault(p => p.Id != currentProcess.Id);

            if (runningProcess != null)
            {
                IntPtr handle = runningProcess.MainWindowHandle;
                // MainWindowHandle is zero when the other instance has no visible main window, as
                // happens when it is hidden to the tray.
                if (handle != IntPtr.Zero)
                {
                    // The window is restored first, so a minimized window is shown before it is
                    // given focus.
                    ShowWindowAsync(handle, SW_RESTORE);
                    SetForegroundWindow(handle);
                    SendArgsToRunningInstance(handle, args);

                }
                else
                {

                    MessageBox.Show("Не удалось найти главное окно запущенного процесса. Возможно, Консоль уже запущена и спрятана в трей. Разверните окно.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }
        }

        static void SendArgsToRunningInstance(IntPtr handle, string[] args)
        {
            if (args != null && args.Length > 0)
            {
                // Arguments are not escaped, so an argument that itself contains ';' joins into
                // the same separator sequence as the others.
                string argsString = string.Join(";", args);
                // cbData is the UTF-16 byte length plus one. For "a;b", 3 chars give 6 bytes, so
                // cbData is 7. StringToHGlobalUni also writes a two-byte terminator, so those 7
                // bytes lie inside the allocation.
                var data = new COPYDATASTRUCT
                {
                    dwData = IntPtr.Zero,
                    cbData = System.Text.Encoding.Unicode.GetBytes(argsString).Length + 1,
                    lpData = Marshal.StringToHGlobalUni(argsString)
                };
                try
                {
                    // SendMessage returns only after the target window has handled the message, so
                    // the buffer can be freed right afterwards.
                    SendMessage(handle, WM_COPYDATA, IntPtr.Zero, ref data);
                }
                finally
                {
                    Marshal.FreeHGlobal(data.lpData);
                }
            }
        }

        static void HandleCommandLineArgs(fConsole_v2 form, string[] args)
        {
            if (args != null && args.Length > 0)
            {
                foreach (var arg in args)
                {
                    // Every '-', '/' and '\' is removed, not only a leading switch character. For
                    // example, "-App2" becomes "app2", and AppName becomes "app2.json".
                    string argHandle = arg.ToString().Replace("-", "").Replace("/", "").Replace("\\", "");
                    argHandle = argHandle.ToLower();
                    if (argHandle.StartsWith("app"))
                    {
                        ConsoleOptions.AppName = argHandle + ".json";
                    }
                    else if (form != null && File.Exists(arg))
                    {
                        // The file check uses the argument as given, not the stripped form. Invoke
                        // called from the UI thread, as in Load, runs the action at once.
                        form.openFile = arg.ToString();
                        form.Invoke(new Action(() => form.InsertTextIntoTextBox(form.openFile)));

                    }
                }
            }
        }
    }
}
