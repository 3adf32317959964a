/*
 * Pairs an email address with an EmailState value and a reason text.
 */
namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email;

public class ValidationEmailResultInfo
{
    public EmailState EmailState { get; set; }
    public string Email { get; set; }
    public string Reason { get; set; }
}
