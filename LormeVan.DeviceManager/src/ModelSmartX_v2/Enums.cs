namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    /// <summary>
    /// Налоговая ставка позиции (передаётся именем в camelCase).
    /// </summary>
    public enum TaxRate
    {
        Tax0,
        Tax10,
        Tax20,
        Tax25
    }

    /// <summary>
    /// Метод безналичной оплаты (передаётся именем).
    /// </summary>
    public enum CashlessType
    {
        INTERNAL
    }

    /// <summary>
    /// Валюта чека (передаётся именем).
    /// </summary>
    public enum Currency
    {
        BYN
    }
}
