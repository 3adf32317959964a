/*
 * A service endpoint polled by GlobalCommon.IsCheckServices. It starts out as available, and the
 * check rewrites Response and IsStatus after each poll. The previous IsStatus lets the check log
 * only transitions between available and unavailable.
 */
using LormeVan.BusinesLogic.Goods;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using LormeVan.Plugins;
using RestSharp;
using Svg;
using ZalvaLio;
using ZalvaLio.Models;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.BusinesLogic.TelraTix;
using System.Security.Cryptography;
using QRCoder;
using System.Net.NetworkInformation;
using System.Net.WebSockets;

namespace LormeVan.BusinesLogic
{
	public partial class ItemService : ItemSimple
	{
		public string Host { get; set; }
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
