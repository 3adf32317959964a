/*
 * Pairs a numeric ID with a name in a plain settable record.
 */
namespace LormeVan.Modules.ObleVia
{
   public class DocumentsTypes
   {
        public string Name { get; set; }
        public int ID { get; set; }
   }
}
