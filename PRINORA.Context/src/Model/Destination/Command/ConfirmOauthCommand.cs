using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Destination.Command
{
    /// <summary>Hands the sign-in code to the service, which gives the destination's token.</summary>
    public class ConfirmOauthCommand : AbstractCommand
    {
        public ConfirmOauthCommand(OauthTokenInfoModel tokenInfoModel)
        {
            TokenInfoModel = tokenInfoModel;
        }

        public OauthTokenInfoModel TokenInfoModel { get; }

        protected override void OnExecute(object parameter)
        {
            var code = parameter as string ?? TokenInfoModel.Code;
            if (string.IsNullOrWhiteSpace(code))
            {
                throw new InvalidOperationException("Enter the code the sign-in page gave.");
            }

            TokenInfoModel.Token = AppModel.Instance.AppController.ChannelHandler.RunF(service =>
                service.ConfirmAuthorization(TokenInfoModel.DestinationType.ToService(), code.Trim(), TokenInfoModel.EndpointUrl));
        }
    }
}
