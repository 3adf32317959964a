/*
 * Carries one settable Mark string, with no checks on its value.
 */
namespace LormeVan.TeltaRex.Modules.Packing
{
    public class Excises
    {
        public string Mark
        {
            get;set;
        }
    }
}
