/*
 * Declares a plain response holder with display texts, an arbitrary payload, a result flag and two
 * codes, with no behaviour of its own.
 */
namespace LormeVan.BusinesLogic
{
    public class UniversalResponse
    {
        public string Title { get; set; }
        public string Header { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public object Data { get; set; }
        public bool IsResult { get; set; }
        public int CustomCode { get; set; }
        public EStatusCode StatusCode { get; set; }

        public UniversalResponse()
        {
        }
    }
}
