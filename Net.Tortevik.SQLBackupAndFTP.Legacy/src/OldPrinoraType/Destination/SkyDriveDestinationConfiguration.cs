/*
 * Destination type that declares no XML-mapped fields of its own, only string constants. Six of
 * them are internal key names for token values; MetaKey is the only public one.
 */
namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    public class SkyDriveDestinationConfiguration : DestinationConfigurationBase
    {
        internal const string ExternalParamAccessToken = @"Info.AccessToken";
        internal const string ExternalParamRefreshToken = @"Info.RefreshToken";
        internal const string ExternalParamTokenType = @"Info.TokenType";
        internal const string ExternalParamAccessTokenIssueDateUtc = @"Info.AccessTokenIssueDateUtc";
        internal const string ExternalParamAccessTokenExpirationUtc = @"Info.AccessTokenExpirationUtc";
        internal const string ExternalParamAuthenticationToken = @"Info.AuthenticationToken";
        public const string MetaKey = "SkyDrive";
    }
}
