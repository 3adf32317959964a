using System;
using System.Diagnostics;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Ads
{
    /// <summary>
    /// The ads area of the main window (XAML the service hands out) and the opening of web pages in the browser.
    /// </summary>
    public class AdsModel : ModelBase
    {
        private string _content;
        private bool _isVisible;

        public AdsModel()
        {
            RequestAdsCommand = CommandFactory.Create(parameter =>
            {
                var ads = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetAds(parameter as bool? ?? false));
                IsVisible = ads?.IsVisible ?? false;
                Content = IsVisible ? ads.Content : null;
            });
            RequestNavigateCommand = CommandFactory.Create(parameter =>
            {
                var uri = parameter as Uri ?? new Uri(parameter.ToString());
                using (Process.Start(uri.AbsoluteUri))
                {
                }
            });
        }

        /// <summary>The ad as XAML; "Content" changes when a new one comes.</summary>
        public string Content
        {
            get => _content;
            private set => SetProperty(ref _content, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        /// <summary>Asks the service for the ad (the parameter: force a fresh one).</summary>
        public AbstractCommand RequestAdsCommand { get; }

        /// <summary>Opens the address given (a Uri) in the browser.</summary>
        public AbstractCommand RequestNavigateCommand { get; }
    }
}
