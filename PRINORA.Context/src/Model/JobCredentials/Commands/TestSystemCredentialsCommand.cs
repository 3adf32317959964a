using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.JobCredentials.Commands
{
    /// <summary>Asks the service to log on with the Windows account; a failed logon fails the command with its reason.</summary>
    public class TestSystemCredentialsCommand : AbstractCommand
    {
        public TestSystemCredentialsCommand(SystemCredentialsModel systemCredentials)
        {
            SystemCredentials = systemCredentials;
        }

        public SystemCredentialsModel SystemCredentials { get; }

        protected override void OnExecute(object parameter)
        {
            var result = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.TestSystemCredentials(SystemCredentials.Info));
            if (parameter is TestArgsModel args)
            {
                args.IsSucces = result?.IsSuccess;
                args.ErrorMessage = result?.ErrorMessage;
            }

            if (result?.IsSuccess != true)
            {
                throw new InvalidOperationException(result?.ErrorMessage);
            }
        }
    }
}
