using System;
using NLog;

namespace Net.Tortevik.PRINORA.Context.ChannelToService.OperationHandlers.Service
{
    public static class ServiceHandler
    {
        private static readonly TimeSpan PingTimeout = TimeSpan.FromSeconds(3);

        /// <summary>
        /// True when the backup service answers its Ping over a fresh channel.
        /// </summary>
        public static bool PingService()
        {
            try
            {
                using (var channel = new ChannelHandler(PingTimeout))
                {
                    var response = channel.ClientService.Ping();
                    return response != null && response.IsSuccess && response.Value;
                }
            }
            catch (Exception e)
            {
                Log.Debug("{0}. {1}", nameof(PingService), e.Message);
                return false;
            }
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
