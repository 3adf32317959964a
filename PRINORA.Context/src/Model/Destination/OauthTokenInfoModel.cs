using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination.Command;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>Where a cloud destination's sign-in stands.</summary>
    public enum Oauth2AuthState
    {
        /// <summary>The user may sign in.</summary>
        Allowed,
        /// <summary>The service address (a SharePoint site) is asked for first.</summary>
        NeedEndPoint,
        /// <summary>The service gave the token.</summary>
        Confirmed
    }

    /// <summary>
    /// The sign-in of a cloud destination: the service gives the address to sign in at, and turns the code
    /// the user brings back (ConfirmCommand) into the token it keeps with the destination.
    /// </summary>
    public class OauthTokenInfoModel : ModelBase
    {
        private Oauth2AuthState _state;
        private string _endpointUrl;
        private string _code;
        private TokenInfo _token;

        public OauthTokenInfoModel(DestinationType destinationType, bool needEndPoint)
        {
            DestinationType = destinationType;
            NeedEndPoint = needEndPoint;
            ConfirmCommand = new ConfirmOauthCommand(this);
        }

        public DestinationType DestinationType { get; }

        /// <summary>The service asks for its address before the sign-in.</summary>
        public bool NeedEndPoint { get; }

        public string EndpointUrl
        {
            get => _endpointUrl;
            set => SetProperty(ref _endpointUrl, value);
        }

        public Oauth2AuthState State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        /// <summary>The code the user brings back from the sign-in page.</summary>
        public string Code
        {
            get => _code;
            set => SetProperty(ref _code, value);
        }

        public TokenInfo Token
        {
            get => _token;
            set
            {
                SetProperty(ref _token, value);
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>The account signed in as.</summary>
        public string DisplayName => Token?.DislayName;

        public ConfirmOauthCommand ConfirmCommand { get; }

        /// <summary>The address to sign in at, from the service.</summary>
        public string GetOauthUrl()
        {
            var url = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetAuthUrl(DestinationType.ToService(), EndpointUrl));
            return string.IsNullOrEmpty(url) ? throw new InvalidOperationException("The service gave no address to sign in at.") : url;
        }
    }
}
