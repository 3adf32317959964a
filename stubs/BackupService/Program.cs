// Stand-in for the backup service (the Windows service behind IDesktopAppService). Started as
//   BackupService.exe [-ConfigurePath <folder>]
// it takes the configuration in <folder> (an unpacked export) as its own, then serves until it is killed.
using System;
using System.ServiceModel;
using System.Threading;
using Net.Tortevik.PRINORA.Context.ChannelToService;
using Net.Tortevik.SqlBak.Provider.Context;
using PRINORA.Channel.Contract.OperationContract;

namespace BackupService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var store = new ConfigurationStore(ProductInfo.ProductProvider.EnvironmentInfo.GetSettingsPath());
            var configurePath = GetArg(args, "-ConfigurePath");
            var service = new DesktopAppService(store, string.IsNullOrEmpty(configurePath) ? null : store.Import(configurePath));

            var host = new ServiceHost(service, new Uri(ChannelSettings.Address));
            host.AddServiceEndpoint(typeof(IDesktopAppService), new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, string.Empty);
            host.Open();
            Console.WriteLine("Listening on " + ChannelSettings.Address + "; settings in " + store.SettingsPath);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static string GetArg(string[] args, string name)
        {
            var index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1].Trim('"') : null;
        }
    }
}
