using System;
using System.Windows;

namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>Something the service told that the user should read.</summary>
    public class UserMessageEventArgs : EventArgs
    {
        public UserMessageEventArgs(string message, MessageBoxImage messageBoxImage)
        {
            Message = message;
            MessageBoxImage = messageBoxImage;
        }

        public string Message { get; }

        public MessageBoxImage MessageBoxImage { get; }
    }
}
