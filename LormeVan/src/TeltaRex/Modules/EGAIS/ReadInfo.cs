/*
 * Holds scanned mark lists grouped by box, plus a flat per-mark record whose Serial is cut from
 * fixed positions in Mark.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class ReadInfo
    {
        public int Check;
        public BoxInfo[] BoxInfo;
    }

    public class BoxInfo
    {
        public string BoxNumber;
        public string[] amclist;
    }

    public class ReadInfo_v2
    {
        public bool Status { get; set; }
        public string BoxNumber { get; set; }
        public string Mark { get; set; }
        public string FullName { get; set; }
        public string Identity { get; set; }
        public string Serial { get {
               // Needs a non-null Mark of at least 15 characters: characters 3 to 5, a dash, then
               // characters 6 to 13, so any long enough mark gives a 12-character serial; shorter
               // marks give an empty string.
               if(this.Mark.Length >= 15) return this.Mark.Substring(3, 3) + "-" + this.Mark.Substring(6, 8);
                else return string.Empty;
            }
            }
    }
}
