/*
 * Carries one registration id string, referenced from Position through its FormaA property.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class FormaA
    {
        public string RegId { get; set; }
    }
}
