/*
 * Contract for account login data with an integrated-security flag and a nullable process id that
 * may be left unset.
 */
namespace PRINORA.Channel.Contract.DataContract
{
    public interface IIntegratedSecurityCredentials
    {
        string Domain { get; set; }

        string UserName { get; set; }

        string Password { get; set; }

        bool IsIntegratedSecurity { get; set; }

        int? ProcessId { get; set; }
    }
}
