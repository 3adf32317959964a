/*
 * Int enum of an email address's state, without data-contract attributes; None is 0.
 */
namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email
{
    public enum EmailState
    {
        None,
        Unsubscribed,
        BadEmail
    }
}
