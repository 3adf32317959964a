namespace LormeVan.BusinesLogic
{
  /// <summary>
  /// Позиции документа
  /// </summary>
  public class OperationItems
  { //Товар// [GoodID]

    /// <summary>
    /// Позиция
    /// </summary>
    public Good_v2 Good { get; set; }

    /// <summary>
    /// Количество позиции документа
    /// </summary>
    public decimal Quantity { get; set; }

    /// <summary>
    /// Знак товара в документе
    /// </summary>
    public int Sign { get; set; }

    /// <summary>
    /// НДС закупки
    /// </summary>
    public decimal VatIn { get; set; }
         
    /// <summary>
    /// Цена закупки
    /// </summary>
    public decimal PriceIn { get; set; }
         
    /// <summary>
    /// НДС реализации
    /// </summary>
    public decimal VatOut { get; set; }
         
    /// <summary>
    /// Цена реализации
    /// </summary>
    public decimal PriceOut { get; set; }
         
    /// <summary>
    /// Цена реализации
    /// </summary>
    public decimal PriceOutNotEdit { get; set; }

    /// <summary>
    /// Сумма для округления
    /// </summary>
    public decimal RoundSum { get; set; }

    /// <summary>
    /// Скидки
    /// </summary>
    public decimal Discount { get; set; }

    /// <summary>
    /// Код валюты
    /// </summary>
    public int CurrencyID { get; set; }

    /// <summary>
    /// Курс валюты на момент операции
    /// </summary>
    public decimal CurrencyValue { get; set; }
  }
}
