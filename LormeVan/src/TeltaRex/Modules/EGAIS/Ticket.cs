/*
 * Parsed ticket; getReportUtm reads Result's Conclusion and Comments to set the status.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Ticket
    {
        public string RegId;
        public string TransportID;
        public TicketResultType Result;
        public string Comment;
        public OperationResultType OperationResult;
    }
}
