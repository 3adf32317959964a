/*
 * Extension methods that run a call against an IDesktopChannel's ClientService, log any exception
 * through NLog and rethrow it with its stack trace intact. On a ProtocolException the channel is
 * reopened before the rethrow; the ResponseInfo overload does the same on
 * CommunicationObjectFaultedException. The failing call itself is never retried. The ResponseInfo
 * overload also unwraps the envelope: a null service, a null response or an unsuccessful response
 * each become an InvalidOperationException.
 */
using System;
using NLog;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.OperationContract;

namespace PRINORA.Channel.Contract.Tools
{
    public static class ClientServiceExt
    {
        /// <summary>
        /// This is a property, so the logger is fetched from LogManager on every access rather than
        /// held in a field.
        /// </summary>
        private static NLog.Logger Log
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        #region Public Methods

        /// <summary>
        /// Runs <paramref name="action"/> by specified <see cref="IDesktopChannel"/>.
        /// Reopen DesktopChannel in case <see cref="System.ServiceModel.ProtocolException"/> occurred.
        /// </summary>
        public static void RunV(this IDesktopChannel channel, Action<IDesktopAppService> action)
        {
            try
            {
                action(channel.ClientService);
            }
            catch (System.ServiceModel.ProtocolException e)
            {
                Log.Error(e, "RunF");
                // Reopen runs before the rethrow, so the caller's handler sees the channel already
                // reopened. If Reopen itself throws, that exception replaces the original one.
                channel.Reopen();
                throw;
            }
            catch (Exception e)
            {
                Log.Error(e, "RunV");
                throw;
            }
        }

        /// <summary>
        /// Runs <paramref name="action"/> by specified <see cref="IDesktopChannel"/>.
        /// Reopen DesktopChannel in case <see cref="System.ServiceModel.ProtocolException"/> occurred.
        /// </summary>
        public static T RunF<T>(this IDesktopChannel channel, Func<IDesktopAppService, T> action)
        {
            try
            {
                return action(channel.ClientService);
            }
            catch (System.ServiceModel.ProtocolException e)
            {
                Log.Error(e, "RunF");
                channel.Reopen();
                throw;
            }

            catch (Exception e)
            {
                Log.Error(e, "RunF");
                throw;
            }
        }

        /// <summary>
        /// Runs <paramref name="action"/> by specified <see cref="IDesktopChannel"/>.
        /// Reopen DesktopChannel in case <see cref="System.ServiceModel.CommunicationObjectFaultedException"/>
        /// or <see cref="System.ServiceModel.ProtocolException"/> occurred.
        /// </summary>
        public static T RunF<T>(this IDesktopChannel channel, Func<IDesktopAppService, ResponseInfo<T>> action)
        {
            try
            {
                // A null ClientService fails here with a clear message instead of causing a
                // NullReferenceException inside action.
                var service = channel.ClientService ?? throw new InvalidOperationException("DesktopAppService has not been initialized yet.");

                var response = action.Invoke(service) ?? throw new InvalidOperationException("Received an unexpected response.");

                // A success response returns Value directly; for example, a successful
                // ResponseInfo<int> with Value 5 returns 5.
                if (response.IsSuccess)
                {
                    return response.Value;
                }

                // The failure carries Error.Message. When Error is null, the message argument is
                // null, and the exception falls back to the framework's default message.
                throw new InvalidOperationException(response.Error?.Message);
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                Log.Error(e, "RunF");
                channel.Reopen();
                throw;
            }
            catch (System.ServiceModel.ProtocolException e)
            {
                Log.Error(e, "RunF");
                channel.Reopen();
                throw;
            }
            catch (Exception e)
            {
                // The InvalidOperationExceptions thrown above land here: they are logged and
                // rethrown without reopening the channel.
                Log.Error(e, "RunF");
                throw;
            }
        }
        #endregion
    }
}
