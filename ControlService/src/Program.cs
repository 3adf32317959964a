using System;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace ControlService
{
    class Program
    {
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;
        private const int SW_Min = 2;
        private const int SW_Max = 3;
        private const int SW_Norm = 4;
        
        [DllImport("kernel32.dll")]
        static extern IntPtr GetConsoleWindow();
        
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        
        static void Main(string[] args)
        {
            try
            {
                var handle = GetConsoleWindow();
                ShowWindow(handle, SW_HIDE);
                
                ServiceController[] scServices;
                scServices = ServiceController.GetServices();
                
                foreach (ServiceController scTemp in scServices)
                {
                    if (scTemp.ServiceName.Contains("MSSQLSERVER"))
                    {
                        if (scTemp.Status == ServiceControllerStatus.Stopped)
                        {
                            scTemp.Start();
                            scTemp.WaitForStatus(ServiceControllerStatus.Running);
                        }
                    }
                    else if (scTemp.ServiceName.Contains("MSSQL$"))
                    {
                        if (scTemp.Status == ServiceControllerStatus.Stopped)
                        {
                            scTemp.Start();
                            scTemp.WaitForStatus(ServiceControllerStatus.Running);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                
            }
        }
    }
}
