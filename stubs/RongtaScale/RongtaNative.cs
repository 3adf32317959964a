// Stand-in for the Rongta scale native library that 038's RongtaRls calls through RongtaNative. The code never names
// the library's file, so no P/Invoke can be declared: the library is unavailable, every function answers -1 (error),
// and RongtaRls reports that through its own error messages.
namespace LormeVan.DeviceManager
{
    public static class RongtaNative
    {
        private const int NotAvailable = -1;

        public static int rtscaleLoadIniFile(string configPath)
        {
            System.Diagnostics.Trace.WriteLine("Весы Rongta: нативная библиотека весов недоступна.");
            return NotAvailable;
        }

        public static int rtscaleConnect(string ipAddress, int port, ref int connectionId) => NotAvailable;

        public static int rtscaleDownLoadPLU(int connectionId, string json, int batchIndex) => NotAvailable;

        public static int rtscaleDisConnect(int connectionId) => NotAvailable;
    }
}
