using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos:FiscalPrintBase    {

        /// <summary>
        /// Сумма наличных в денежном ящике
        /// </summary>
        private decimal GetCashReg(int regNumber)
        {
            // Returns 0 when the device reports an error, so 0 does not tell an empty drawer from
            // a failed read.
            decimal result = 0;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.RegisterNumber = regNumber;
            resultCode = FPC.GetCashReg();
            if (!CheckError())
                return result;

            result = FPC.ContentsOfCashRegister;

            return result;
        }

        
        /// <summary>
        /// Привязка печати кодов маркировки к позиции
        /// </summary>
        private bool CheckMark(ReceiptPrintItem printItem)
        {
            // A line without a mark needs no binding and is treated as success.
            if (printItem.ItemMark == null)
                return true;

            if (SetMark1162(printItem))
                return true;

            // A DataBar mark the device refused is not bound again by length.
            if (printItem.ItemMark.MarkCodeType == EMarkCodeType.eGS1_DataBar)
                return false;

            return SetMark120(printItem);
        }

        /// <summary>
        /// Привязка печати кодов маркировки к позиции по ФФД 1.2
        /// </summary>
        private bool SetMark1162(ReceiptPrintItem printItem)
        {
            switch (printItem.ItemMark.MarkCodeType)
            {
                case EMarkCodeType.eGS1_M:
                    //Для КМ DataMatrix 18.0 и выше ничего не делаем. КМ будет напечтатана ФР
                    return true;
                case EMarkCodeType.eGS1_DataBar:
                    //Для КМ DataBar устанавливаем тип кода маркировки 21062 GS1 DataBar38
                    //В этом случае требуется вызвать только FNSendItemCodeData
                    FPC.MarkingType = 21062;
                    // SafeMark is sent as the serial number with marking type 21062; the shown
                    // comment notes that for this type only FNSendItemCodeData is needed.
                    FPC.SerialNumber = printItem.ItemMark.SafeMark;
                    resultCode = FPC.FNSendItemCodeData();
                    return CheckError();
            }

            // Any other mark type falls through to the length-based binding in SetMark120.
            return false;
        }
        
        private bool SetMark120(ReceiptPrintItem printItem)
        {
            var mark = printItem.ItemMark.SafeMark;
            var markLen = mark.Length;

            //коды маркировки 1240 версии 4.15 и выше уже содержат КПВ. Ничего делать не требуется
            if (markLen == 68 || markLen == 150)
                return true;

            AppLogs.MessageLog($"{_context.Device.Name}. Привязка марки [{mark}] к позиции по ФФД 1.2");

            FPC.Password = DEFAULT_PASSWORD;
            FPC.Barcode = mark;
            resultCode = FPC.FNSendItemBarcode();
            // 0x5E from FNSendItemBarcode is handled apart from CheckError: the cashier gets a
            // message pointing at the item's payment subject attribute and the connection is
            // closed.
            if (resultCode == 0x5E)
            {
                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Некорректный признак предмета расчёта товара. Проверьте значение в карточке товара.", ELogStatus.Error);
                CloseConnection();
                return false;
            }
            if (!CheckError())
                return false;


            // The industry attribute set (FOIV id, foundation document date and number, Tag1265
            // value) is written only when Tag1265 holds non-blank text.
            if (!string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
            {
                SetAttribute(EReceiptProperty.ForSendCheckMark, string.Empty);
                SetAttribute(EReceiptProperty.IdentityFOIV, "030");
                SetAttribute(EReceiptProperty.DateFoundationDoc, "21.11.2023");
                SetAttribute(EReceiptProperty.NumberFoundationDoc, "1944");
                SetAttribute(EReceiptProperty.ValueSpecial, printItem.ItemMark.Tag1265);
            }


            return true;
        }
        /// <summary>
        /// Проверка печати чека
        /// </summary>
        /// <returns>True - чек напечатан. False - чек не напечатан</returns>
        private bool CheckPrint()
        {
            // Polls until the device reports no paper (-34), 0x50 or success (0), or the same code
            // twice in a row; any other new code repeats the wait.
            int previousCode;
            do
            {
                previousCode = resultCode;
                resultCode = FPC.WaitForPrinting();
            } while (resultCode != -34
                    && resultCode != 0x50
                    && resultCode != 0
                    && resultCode != previousCode);

            if (resultCode == (int)ErrorFP.NotPaper34)
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Нет бумаги. Проверьте и установите буману и после нажмите [OK] для продолжения операции.", ELogStatus.Error, true);
                // While the operator does not confirm that paper is loaded, SetResponse is asked
                // again without polling the device, so this loop can wait indefinitely.
                do
                {
                    if (!_context.Data.opData.SetResponse(string.Format("{0}. Нет бумаги. Проверьте и установите бумагу. Бумага установлена?", _context.Device.Name),
                       EResponseCodeDevice.eDataRequiredForDeviceOperation))
                        continue;

                    previousCode = resultCode;
                    resultCode = FPC.WaitForPrinting();

                } while (resultCode != -34
                        && resultCode != 0x50
                        && resultCode != 0
                        && resultCode != previousCode);
            }

            // The outcome rests on the last resultCode, so -34 or 0x50 left by the polling is
            // reported through CheckError.
            return CheckError();
        }

        /// <summary>
        /// Maps the program's VAT group codes to device tax codes; the mapping is not one to one (1
        /// gives 11, 8 and 9 swap), and unknown codes fall back to 4.
        /// </summary>
        private int GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                case 1: return 11;
                case 2: return 2;
                case 3: return 3;
                case 4: return 4;
                case 5: return 12;
                case 6: return 6;
                case 7: return 7;
                case 8: return 9;
                case 9: return 8;
                case 10: return 10;
                case 1020: return 1;
                case 1120: return 5;
                default: return 4;
            }
        }

        /// <summary>
        /// НАЛОГОВАЯ СИСТЕМА
        /// </summary>
        private int GetTaxSystem()
        {
            switch (_context.Data.TaxSystem)
            {
                case 1: return 1; //ОСН
                case 2: return 2; //УСН 0-6
                case 3: return 4; //УСН 15
                case 4: return 8;//ЕНВД
                case 5: return 16;//ЕСХН
                case 6: return 32;//ПАТЕНТ
                default: return 32;//ПАТЕНТ
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
