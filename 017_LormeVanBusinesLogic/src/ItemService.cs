using LormeVan.BusinesLogic.Documents;
using LormeVan.BusinesLogic.Goods;
using LormeVan.BusinesLogic.Repository;
using LormeVan.BusinesLogic.Suppliers;
using System.Collections.Concurrent;
using LormeVan.BusinesLogic.GoodsTypes;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using LormeVan.Plugins;
using LormeVan.BusinesLogic.FiscalCheck;
using RestSharp;
using TeltaRexResources;
using Svg;
using ZalvaLio;
using ZalvaLio.Models;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.BusinesLogic.OnlineCatalog;
using LormeVan.BusinesLogic.Printer;
using LormeVan.BusinesLogic.SecondHand;
using LormeVan.BusinesLogic.TelraTix;
using LormeVan.BusinesLogic.Payment;
using LormeVan.BusinesLogic.Exchange;
using LormeVan.BusinesLogic.DataMarking;
using System.Security.Cryptography;
using LormeVan.BusinesLogic.Security;
using LormeVan.BusinesLogic.IDM;
using static LormeVan.BusinesLogic.FiscalCheck.OFD_FFD_1_2;
using LormeVan.BusinesLogic.Data;
using QRCoder;
using System.Net.NetworkInformation;
using LormeVan.BusinesLogic.Settings.CurrentSettings;
using LormeVan.BusinesLogic.DiscountCards;
using LormeVan.BusinesLogic.Discounts;
using System.Net.WebSockets;

namespace LormeVan.BusinesLogic
{
	public class ItemService : ItemSimple
	{
		public string Host { get; set; }
		/// <summary>
		/// A new service starts as available, so the first failed check is logged as a change.
		/// </summary>
		public string Response { get; set; } = "Доступен";
		public bool IsStatus { get; set; } = true;

		public ItemService(int id, string host)
		{
			ID = id;
			Host = host;
		}

		public ItemService(int id, string host, string name)
		{
			ID = id;
			Host = host;
			Name = name;
		}
	}
}
