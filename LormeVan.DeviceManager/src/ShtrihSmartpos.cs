/*
 * Drives a fiscal printer through a COM driver object created late-bound from a ProgID. The driver
 * type and instance sit in static fields, so all instances in the process share one driver once
 * LoadFP succeeds. PrintDisable calls FPC directly, so LoadFP must have returned true first.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Static fields hold the driver type and instance; once both are set, later LoadFP calls
        /// reuse them.
        /// </summary>
        static Type FPObject;
        static dynamic FPC;
        int DeviceID;
        int resultCode;
        bool isCutCheck;
        const int DEFAULT_PASSWORD = 30;
        const int TotalSaleRegister = 121;
        const int TotalRefundRegister = 123;
        const int SaleCashRegister = 193;
        const int SaleCardRegister = 197;
        const int RefundCashRegister = 123;
        const int RefundCardRegister = 199;
        const int TotalMoneyInRegister = 242;
        const int TotalMoneyOutRegister = 243;
        MethodsFiscalPrint methodsFiscal;

        public ShtrihSmartpos(IFiscalPrinterContext context) : base(context)
        {
            // If the ID is not numeric, TryParse leaves DeviceID at 0.
            int.TryParse(_context.Device.ID, out DeviceID);
            if (_context.Data != null)
            {
                // When context data is null, methodsFiscal stays null.
                methodsFiscal = new MethodsFiscalPrint(_context.Data);
            }
        }

        bool LoadFP()
        {
            try
            {
                if (FPObject != null && FPC != null)
                    return true;

                // Passing false makes a missing ProgID return null instead of throwing.
                FPObject = Type.GetTypeFromProgID("AddIn.Drvfr", false);
                
                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера ШтрихМ.", ELogStatus.Error, true);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog(String.Format(Lang.НеУдаетсяСоздатьОбъектКомпоненты, _context.Device.Name), ELogStatus.Error, true);
                    return false;
                }
            }
            catch (Exception e)
            {
                // A message containing this code gets a hint about a bitness mismatch between the
                // installed driver and the process. Any other exception is logged as a generic
                // warning. Both paths return false.
                if (e.Message.Contains("80040154"))
                {
                    AppLogs.MessageLog(e, _context.Device.Name + ". Не удаётся создать объект компоненты, вероятно установлен x64 драйвер, а ведь в базе знаний указано использовать x86(32) драйвер.", ELogStatus.Warning, true, false);
                    return false;
                }
                AppLogs.MessageLog(e, Lang.НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты, ELogStatus.Warning, true, false);
                return false;
            }
            return true;
        }

        void PrintDisable(bool isPrint = true)
        {
            // With no client address and printing requested, the field is set to 0. Otherwise the
            // other branch decides it.
            if (string.IsNullOrEmpty(_context.Data.ClientAddress) && isPrint)
            {
                FPC.Password = DEFAULT_PASSWORD;//Пароль администратора(30 по умолчанию)
                FPC.TableNumber = 17; //Печать фискального документа
                FPC.RowNumber = 1;//Позиция печати(1-выключен)
                FPC.FieldNumber = 7; //Тип заголовка(7-номер столбца)
                FPC.ValueOfFieldInteger = 0; //выключить печать заголовка
                FPC.WriteTable();
            }
            else
            {
                FPC.Password = DEFAULT_PASSWORD;//Пароль администратора(30 по умолчанию)
                FPC.TableNumber = 17; //Печать фискального документа
                FPC.RowNumber = 1;//Позиция печати(1-выключен)
                FPC.FieldNumber = 7; //Тип заголовка(7-номер столбца)
                // For example, with an address set, isPrint true and no electronic receipt, the
                // value is 0. If isPrint is false, the value is 1.
                FPC.ValueOfFieldInteger = _context.Device.IsElectronicReceipt || !isPrint ? 1 : 0;
                FPC.WriteTable();
            }
        }
    }
}
