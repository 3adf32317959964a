using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.ModelTsrv_v2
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

        public DateTime OpenDate { get; set; }

        public DateTime CloseDate { get; set; }

        public int FirstSaleNumber { get; set; }

        public int LastSaleNumber { get; set; }

        public int SalesCount { get; set; }

        public CurrencyCounter CurrencyCounters { get; set; }
    }

    /// <summary>
    /// Счётчики смены по валюте.
    /// </summary>
    public class CurrencyCounter
    {
        public CounterGroup BYN { get; set; } = new CounterGroup();
    }

    public class CounterGroup
    {
        public CounterValues Sales { get; set; } = new CounterValues();

        public CounterValues MoneyBacks { get; set; } = new CounterValues();

        public CounterValues Deposits { get; set; } = new CounterValues();

        public CounterValues Withdraws { get; set; } = new CounterValues();
    }

    public class CounterValues
    {
        public int Count { get; set; }

        public string Sum { get; set; }

        public string Cash { get; set; }

        public string Card { get; set; }

        public string Other { get; set; }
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

        public ItemCode_v2 Code { get; set; }
    }

    public class ItemCode_v2
    {
        public string Code { get; set; }

        public List<Scan> Scan { get; set; }
    }

    public class Scan
    {
        public string UKZ { get; set; }

        public string SI { get; set; }

        public string GTIN { get; set; }
    }

    public class Payment
    {
        public string PaymentType { get; set; }

        public string Value { get; set; }
    }
}
