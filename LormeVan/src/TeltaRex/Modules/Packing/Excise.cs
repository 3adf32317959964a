/*
 * A plain data holder carrying one settable string value with no behavior.
 */
namespace LormeVan.TeltaRex.Modules.Packing
{
    public class Excise
    {
        /// <summary>
        /// Starts as null until assigned; any string is accepted unchecked.
        /// </summary>
        public string Mark { get; set; }
    }
}
