using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.DaisyWebCommon
{
    /// <summary>
    /// Пакет команд веб-сервиса ФП: устройство и список сообщений, которые выполняются по порядку.
    /// </summary>
    public class WebSrvCmdCommon
    {
        public WebSrvCmdCommon()
        {
        }

        /// <summary>
        /// Пакет с первой командой <paramref name="command"/> для устройства <paramref name="deviceId"/>.
        /// </summary>
        public WebSrvCmdCommon(string deviceId, string command)
        {
            WebSrvCmd = new WebSrvCmd
            {
                DeviceId = deviceId,
                Cmd = new Cmd()
            };
            WebSrvCmd.Cmd.COMPortMsgList.Add(new COMPortMsg(command));
        }

        public WebSrvCmd WebSrvCmd { get; set; }
    }

    public class WebSrvCmd
    {
        public string DeviceId { get; set; }

        public Cmd Cmd { get; set; }

        /// <summary>
        /// Результат выполнения: "Success" или код ошибки.
        /// </summary>
        public string Res { get; set; }

        public bool HasErr { get; set; }
    }

    public class Cmd
    {
        public List<COMPortMsg> COMPortMsgList { get; set; } = new List<COMPortMsg>();
    }

    /// <summary>
    /// Одна команда ФП: запрос и ответ на него.
    /// </summary>
    public class COMPortMsg
    {
        public COMPortMsg()
        {
        }

        public COMPortMsg(string command)
        {
            ReqCommand = new ReqCommand { Command = command };
        }

        public ReqCommand ReqCommand { get; set; }

        public ResCommand ResCommand { get; set; }
    }

    public class ReqCommand
    {
        public string Command { get; set; }

        public CmdData CmdData { get; set; }
    }

    public class ResCommand
    {
        public int SeqNo { get; set; }
    }

    /// <summary>
    /// Параметры команды; не заданные не передаются.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CmdData
    {
        public int? Item { get; set; }

        public string Option { get; set; }

        public decimal? Amount { get; set; }

        public int? Operator { get; set; }

        public int? Password { get; set; }

        public string UnicSaleNum { get; set; }

        public string Invoice { get; set; }

        public string Refund { get; set; }

        public string Text { get; set; }

        public string Text1 { get; set; }

        public string Text2 { get; set; }

        public string TaxGrp { get; set; }

        public string Sign { get; set; }

        public decimal? Price { get; set; }

        public decimal? Qty { get; set; }

        public decimal? Netto { get; set; }

        public decimal? AmountIn { get; set; }

        public string Payment { get; set; }
    }

    /// <summary>
    /// A receipt position of the Details table as DaisyWeb reads it; its property names are the table's column names.
    /// </summary>
    public class Products
    {
        /// <summary>Printed only on the non-fiscal receipt (column NotPrint, DataTemplate.DeclarationDetails.IsNotPrint).</summary>
        public bool NotPrint { get; set; }
    }
}
