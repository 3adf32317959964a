using LormeVan.BusinesLogic;
using System.Windows.Forms;
using Newtonsoft.Json;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using ClosedXML.Excel;
using Krypton.Navigator;
using Dadata.Model;
using AForge.Video.DirectShow;
using Krypton.Toolkit;
using System.Web;
using ZalvaLio;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        #region Пакупатель
        /// <summary>
        /// Matches on ID alone; o, opData and its ObjectTransfer must be non-null, or this throws.
        /// </summary>
        private bool IsTransferOrganization(Organization_v3 o) { return o.ID == opData.ObjectTransfer.OrganizationID; }
        #endregion
    }
}
