using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    /// Sign-in page display modes; each member's StringValue is the value sent as the display
    /// parameter.
    /// </summary>
    public enum DriveDisplayType
    {

        /// <summary>
        ///     Requests a popup window.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.DisplayPopupParameterValue)]
        Popup,

        /// <summary>
        ///     Request touch-enabled popup window.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.DisplayTouchParameterValue)]
        Touch,

        /// <summary>
        ///     Requests a full page window.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.DisplayPageParameterValue)]
        Page,

        /// <summary>
        ///     Specifies that the login process must not display any user interface.
        /// </summary>
        [StringValue(Defs.ServiceDefs.Auth.DisplayNoneParameterValue)]
        None
    }
}
