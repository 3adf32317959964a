/*
 * Creates a COM fiscal printer driver late-bound from its ProgID and drives it through reflection
 * calls. LoadFP creates the driver type and instance once and keeps them in static fields shared
 * by every instance. LoadFP must succeed before PrintDisable, which writes one table field through
 * that instance. The constructor reads the device ID and builds a MethodsFiscalPrint helper from
 * the context data.
 */
using System;
using System.Linq;
using System.Reflection;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json.Linq;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        #region Vars

        // ReSharper disable once IdentifierTypo
        static Type FPObject;
        /// <summary>
        /// Driver instance created by LoadFP and reused by all instances; here it is called only
        /// through FPObject.InvokeMember.
        /// </summary>
        static dynamic FPC;


        private int DeviceID;
        private bool IsOnlineFP = true;
        private int ResultCode { get; set; }
        private string ffdVersion = string.Empty;
        private bool isCutCheck;
        private const int DEFAULT_PASSWORD = 30;

        const int TotalSaleRegister = 121;
        const int TotalRefundRegister = 123;
        const int SaleCashRegister = 193;
        const int SaleCardRegister = 197;
        const int RefundCashRegister = 123;
        const int RefundCardRegister = 199;
        const int TotalMoneyInRegister = 242;
        const int TotalMoneyOutRegister = 243;
        MethodsFiscalPrint methodsFiscal;
        #endregion

        public R2Electro(IFiscalPrinterContext context) : base(context)
        {
            // A non-numeric ID leaves DeviceID at 0 instead of throwing.
            int.TryParse(_context.Device.ID, out DeviceID);
            if (_context.Data != null)
            {
                // With no context data the helper stays null.
                methodsFiscal = new MethodsFiscalPrint(_context.Data);
            }
        }

        /// <summary>
        /// Returns true when the driver is ready. Returns false when the ProgID is not registered,
        /// the instance cannot be created or creation throws, and each of these failures is logged.
        /// </summary>
        private bool LoadFP()
        {
            try
            {
                // Cached from an earlier successful call, so the COM object is created only once
                // per process.
                if (FPObject != null && FPC != null)
                {
                    return true;
                }

                // With throwOnError false, an unregistered ProgID yields null rather than an
                // exception.
                FPObject = Type.GetTypeFromProgID("AddIn.KKTDrv", false);

                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера ШтрихМ.", ELogStatus.Error);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);
                if (FPC == null)
                {
                    AppLogs.MessageLog(string.Format(Lang.НеУдаетсяСоздатьОбъектКомпоненты, _context.Device.Name), ELogStatus.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // This error code gets its own warning text; any other exception falls through to
                // the generic warning and the false return below.
                if (ex.Message.Contains("80040154"))
                {
                    AppLogs.MessageLog(ex, _context.Device.Name + ". Не удаётся создать объект компоненты, вероятно установлен x64 драйвер, а ведь в базе знаний указано использовать x86(32) драйвер.", ELogStatus.Warning);
                    return false;
                }
                AppLogs.MessageLog(ex, Lang.НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты, ELogStatus.Warning);
            }
            return false;
        }

        /// <summary>
        /// Sets field 7 of row 1 in table 17 to 0 or 1 and then writes the table. It needs LoadFP
        /// to have succeeded and _context.Data to be non-null.
        /// </summary>
        private void PrintDisable(bool isPrint = true)
        {
            if (string.IsNullOrEmpty(_context.Data.ClientAddress) && isPrint)
            {
                FPObject.InvokeMember("Password", BindingFlags.SetProperty, null, FPC, new object[1] { DEFAULT_PASSWORD });
                FPObject.InvokeMember("TableNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 17 });
                FPObject.InvokeMember("RowNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 1 });
                FPObject.InvokeMember("FieldNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 7 });
                FPObject.InvokeMember("ValueOfFieldInteger", BindingFlags.SetProperty, null, FPC, new object[1] { 0 });
                FPObject.InvokeMember("WriteTable", BindingFlags.InvokeMethod, null, FPC, new object[0] { });
            }
            else
            {
                FPObject.InvokeMember("Password", BindingFlags.SetProperty, null, FPC, new object[1] { DEFAULT_PASSWORD });
                FPObject.InvokeMember("TableNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 17 });
                FPObject.InvokeMember("RowNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 1 });
                FPObject.InvokeMember("FieldNumber", BindingFlags.SetProperty, null, FPC, new object[1] { 7 });
                // Example: with a client address, isPrint true and IsElectronicReceipt false, 0 is
                // written; with isPrint false, 1 is written even when the address is empty.
                FPObject.InvokeMember("ValueOfFieldInteger", BindingFlags.SetProperty, null, FPC, new object[1] { _context.Device.IsElectronicReceipt || !isPrint ? 1 : 0 });
                FPObject.InvokeMember("WriteTable", BindingFlags.InvokeMethod, null, FPC, new object[0] { });
            }
        }
    }
}
