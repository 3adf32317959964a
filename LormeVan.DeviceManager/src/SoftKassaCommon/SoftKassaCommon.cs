using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.SoftKassaCommon
{

    /// <summary>
    /// Сообщение сервиса: адресат, заголовки и данные команды.
    /// </summary>
    public class Message
    {
        public Message()
        {
        }

        public Message(string to)
        {
            To = to;
        }

        public string To { get; set; }

        public string Type { get; set; }

        public Headers Headers { get; set; }

        public dynamic Data { get; set; }
    }

    public class Headers
    {
        public Headers()
        {
        }

        public Headers(string command, string session = null)
        {
            Command = command;
            Session = session;
        }

        public string Command { get; set; }

        public string Session { get; set; }

        public string Token { get; set; }

        public string PrinterDummy { get; set; }

        public string Emails { get; set; }
    }

    public class Error
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class TokenInformation
    {
        public string DeviceId { get; set; }

        public string Serial { get; set; }
    }

    public class State
    {
        public ShiftState ShiftState { get; set; }
    }

    public class ShiftState
    {
        public DateTime ShiftOpenDate { get; set; }
    }

    public class Common
    {
        public string PIN { get; set; }

        public string Cashier { get; set; }

        public Header Header { get; set; }

        public SumChequeData SumChequeData { get; set; }
    }

    public class Header
    {
        public string Cashier { get; set; }

        public int Number { get; set; }

        public string Uid { get; set; }
    }

    public class SumChequeData
    {
        public Header Header { get; set; }

        public string Sum { get; set; }
    }

    public class Report
    {
        public int Number { get; set; }

        public string Uid { get; set; }

        public List<Counter> Counters { get; set; } = new List<Counter>();
    }

    public class Counter
    {
        public string SalesSum { get; set; }

        public string DepositsSum { get; set; }

        public string WithdrawsSum { get; set; }

        public string SalesCashSum { get; set; }

        public string SalesCashlessSum { get; set; }

        public string SalesOtherSum { get; set; }

        public string MoneyBacksSum { get; set; }

        public string MoneyBacksCashSum { get; set; }

        public string MoneyBacksCashlessSum { get; set; }

        public string MoneyBacksOtherSum { get; set; }
    }

    public class SaleRequest
    {
        public Sale Sale { get; set; }

        public Sale Refund { get; set; }
    }

    public class Sale
    {
        public Header Header { get; set; }

        public List<Item> Items { get; set; } = new List<Item>();

        public Item Item { get; set; }

        public List<Payment> Payments { get; set; } = new List<Payment>();

        public string ChequeDiscount { get; set; }
    }

    public class Item
    {
        public string Name { get; set; }

        public string Price { get; set; }

        public string Quantity { get; set; }

        public string TaxRate { get; set; }

        public string Discount { get; set; }

        public ItemCode Code { get; set; }
    }

    public class ItemCode
    {
        public ItemCode()
        {
        }

        public ItemCode(long code, int type)
        {
            Code = code;
            Type = type;
        }

        public long Code { get; set; }

        public int Type { get; set; }

        public List<Scan> Scan { get; set; }
    }

    public class Scan
    {
        public string UKZ { get; set; }
    }

    public class Payment
    {
        public string PaymentType { get; set; }

        public string Value { get; set; }
    }
}
