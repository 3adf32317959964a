namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Declared without an access modifier, so the interface is internal to this assembly.
    /// </summary>
    interface IFiscalPrint
    {
        /// <summary>
        /// The print mode decides between fiscal, service or fiscal-by-sum printing of the sale.
        /// </summary>
        bool Sale(EPrintTypeCode ePrintTypeCode);
        bool RefundSale(EPrintTypeCode ePrintTypeCode);
        /// <summary>
        /// Unlike the other members, this returns nothing, so a caller gets no result value from
        /// it.
        /// </summary>
        void OpenDrawer();
        bool MoneyInOut();
        bool ReportX();
        bool ReportZ();
    }
}
