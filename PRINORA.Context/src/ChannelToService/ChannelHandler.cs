using System;
using System.ServiceModel;
using NLog;
using PRINORA.Channel.Contract.OperationContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.ChannelToService
{
    /// <summary>
    /// The duplex channel to the backup service. The channel is opened on first use and made anew by Reopen.
    /// </summary>
    public class ChannelHandler : IDesktopChannel, IDisposable
    {
        private readonly object _syncRoot = new object();
        private readonly TimeSpan _timeout;
        private readonly bool _subscribe;
        private DuplexChannelFactory<IDesktopAppService> _factory;
        private IDesktopAppService _clientService;
        private bool _reopen;

        /// <param name="subscribe">Subscribe each new channel to the service's callbacks (the program's own channel).</param>
        public ChannelHandler(TimeSpan timeout, bool subscribe = false)
        {
            _timeout = timeout;
            _subscribe = subscribe;
        }

        public IDesktopAppService ClientService
        {
            get
            {
                lock (_syncRoot)
                {
                    // A channel that faulted or closed (the service went away), or that Reopen dropped, is made anew.
                    if (_reopen || (_clientService is ICommunicationObject channel
                                    && (channel.State == CommunicationState.Faulted || channel.State == CommunicationState.Closed)))
                    {
                        Close();
                        _reopen = false;
                    }

                    if (_clientService == null)
                    {
                        _factory = CreateFactory();
                        _clientService = _factory.CreateChannel();

                        // Opened here, under the lock: calls from several threads on a channel that opens
                        // itself on first use can meet it while it is still opening.
                        Open((ICommunicationObject)_clientService);
                        if (_subscribe)
                        {
                            _clientService.Subscribe();
                        }
                    }

                    return _clientService;
                }
            }
        }

        /// <summary>
        /// Drops the channel: the next read of ClientService opens a new one. A call still running on the old
        /// channel is left to end.
        /// </summary>
        public void Reopen()
        {
            Log.Debug(nameof(Reopen));
            lock (_syncRoot)
            {
                _reopen = true;
            }
        }

        public void Dispose()
        {
            lock (_syncRoot)
            {
                Close();
            }
        }

        /// <summary>
        /// Opens the channel within the open timeout. Mono's net.tcp channel waits for the service's answer to its
        /// preamble without one, and Mono's listener can leave a connection that came while it started unanswered.
        /// </summary>
        private void Open(ICommunicationObject channel)
        {
            var opening = channel.BeginOpen(null, null);
            if (!opening.AsyncWaitHandle.WaitOne(_timeout))
            {
                channel.Abort();
                throw new TimeoutException("The backup service did not answer within " + _timeout + ".");
            }

            channel.EndOpen(opening);
        }

        private DuplexChannelFactory<IDesktopAppService> CreateFactory()
        {
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                OpenTimeout = _timeout,
                SendTimeout = _timeout,
                ReceiveTimeout = TimeSpan.MaxValue
            };
            return new DuplexChannelFactory<IDesktopAppService>(new InstanceContext(new CallbackHandler()), binding,
                new EndpointAddress(ChannelSettings.Address));
        }

        private void Close()
        {
            if (_clientService is ICommunicationObject channel)
            {
                channel.Abort();
            }

            _factory?.Abort();
            _clientService = null;
            _factory = null;
        }

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
