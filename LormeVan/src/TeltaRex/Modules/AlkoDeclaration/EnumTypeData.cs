/*
 * Declares two kinds of declaration data: supplier/producer records, and operations.
 */
using System.Windows.Forms;
using ZalvaLio;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration
{
    public enum EnumTypeData
    {
        SuppliersProducers,
        Operations
    }
}
