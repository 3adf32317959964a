/*
 * Tells whether an organization is the one the current object transfer points to, by comparing its
 * ID with the organization ID in the form's operation data.
 */
using AForge.Video.DirectShow;
using CsvHelper;
using ZalvaLio;
using LormeVan.BusinesLogic;
using Standard.Licensing;
using System.Management;
using System.Net.Http;
using System.Net.WebSockets;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LormeVan.TeltaRex.FormsOperations
{
	public partial class FOperations : Form
	{
        private bool IsTransferOrganization(Organization_v3 o)
        {
            // Only the ID is compared, so any Organization_v3 instance with a matching ID counts.
            return o.ID == opData.ObjectTransfer.OrganizationID;
        }
	}
}
