/*
 * Carries an operation's outcome to a handler. Each constructor fills one group (response text
 * with code, a sum, or an image) and leaves the rest at default values; only IsResult can be set
 * afterwards.
 */
using System.Drawing;

namespace LormeVan.BusinesLogic
{
    public class OperationEventArgs
    {
        public string Response { get; }
        public int ResponseCode { get; }
        public bool IsResult { get; set; }
        public decimal Sum { get; }
        public Bitmap SpecialImage { get; }

        public OperationEventArgs(string response, int responseCode)
        {
            Response = response;
            ResponseCode = responseCode;
        }

        public OperationEventArgs(decimal sum)
        {
            Sum = sum;
        }

        public OperationEventArgs(Bitmap image)
        {
            SpecialImage = image;
        }
    }
}
