/*
 * Declares fileTTN, a class with no members.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS.Models.GetData.TTN
{
    class fileTTN
    {
    }
}
