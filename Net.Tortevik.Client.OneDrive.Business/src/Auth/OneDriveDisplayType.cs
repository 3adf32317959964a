/*
 * Display modes for the Live sign-in page; GetStringValue turns each member into its attribute
 * text for the display parameter.
 */
using SqlBak.Data.Common.Meta;

namespace Net.Tortevik.Client.OneDrive.Business.Auth
{
    public enum OneDriveDisplayType
    {
        [StringValue("popup")]
        Popup,
        [StringValue("touch")]
        Touch,
        [StringValue("page")]
        Page,
        [StringValue("none")]
        None
    }
}
