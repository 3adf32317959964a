/*
 * Plain data shapes: a document holding a list of lines, each pairing a name with an excise
 * string.
 */
using System.Collections.Generic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class UScanFileCheckDocument
    {
        /// <summary>
        /// Starts as an empty list, so lines can be added without creating it first; the setter can
        /// still assign null.
        /// </summary>
        public List<UScanFileCheckLine> Content { get; set; } = new List<UScanFileCheckLine>();
    }

    public class UScanFileCheckLine
    {
        public string Name { get; set; }

        public string Excise { get; set; }
    }
}
