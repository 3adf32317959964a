/*
 * Helpers for the R2Electro fiscal printer that read a cash register, attach product marking codes
 * to receipt items, wait for printing to finish and map tax system and VAT codes to device values.
 * Each device call goes through the shared FPC object: properties such as Password, RegisterNumber
 * or Barcode are set first, then the method is invoked and its status is stored in ResultCode for
 * CheckError to inspect. Mark handling is a chain in CheckMark, where each step either handles the
 * item or passes it on, and the ffdVersion field decides which step does the work.
 */
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Reads one register's contents. When CheckError rejects the status the caller gets 0,
        /// which cannot be told apart from a register that really holds zero.
        /// </summary>
        private decimal GetCashReg(int regNumber)
        {
            decimal result = default;
            FPC.Password = DEFAULT_PASSWORD;
            FPC.RegisterNumber = regNumber;
            ResultCode = FPC.GetCashReg();
            if (!CheckError(EventType.Standart))
                return result;
            result = FPC.ContentsOfCashRegister;
            return result;
        }

        /// <summary>
        /// Tries the mark handlers in order and stops at the first that returns true. SetMark115
        /// returns true for every version except "1.2", so SetMark120 is reached only under FFD
        /// 1.2, and only for mark types other than CattleTrace and WaterUltraPure. A false result
        /// means the device rejected the mark.
        /// </summary>
        private bool CheckMark(ReceiptPrintItem printItem)
        {
            if (printItem.ItemMark is null)
                return true;
            if (SetMark1162(printItem))
                return true;
            if (SetMark115(printItem))
                return true;
            return SetMark120(printItem);
        }

        private bool SetMark120(ReceiptPrintItem printItem)
        {
            // When called through CheckMark this guard never triggers.
            if (ffdVersion != "1.2")
                return true;
            var mark = printItem.ItemMark.SafeMark;
            int markLength = mark.Length;

            // Marks of exactly 68 or 150 characters skip binding and count as success.
            if (markLength == 68 || markLength == 150)
                return true;

            // The foundation-document attributes are set only when the mark carries a 1265 value,
            // and always before the barcode is sent.
            if (!string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
            {
                SetAttribute(EReceiptProperty.IdentityFOIV, "030"); //1260
                SetAttribute(EReceiptProperty.DateFoundationDoc, "21.11.2023"); //1261
                SetAttribute(EReceiptProperty.NumberFoundationDoc, "1944"); //1262
                SetAttribute(EReceiptProperty.ValueSpecial, printItem.ItemMark.Tag1265); //1265
            }

            AppLogs.MessageLog(_context.Device.Name + ". Привязка марки [" + mark + "] к позиции по ФФД 1.2");

            FPC.Password = DEFAULT_PASSWORD;

            FPC.Barcode = mark;

            ResultCode = FPC.FNSendItemBarcode();

            // Status 94 is reported as a wrong item-subject sign in the product card, and the
            // connection is closed before returning false.
            if (ResultCode == 94)
            {
                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Некорректный признак предмета расчёта товара. Проверьте значение в карточке товара.", ELogStatus.Error);

                CloseConnection();

                return false;
            }

            return CheckError(EventType.Standart);
        }

        private bool SetMark115(ReceiptPrintItem printItem)
        {
            if (ffdVersion == "1.2")
                return false;
            FPC.Password = DEFAULT_PASSWORD;

            // Only these three subtypes send code data. Other items pass with nothing sent, and
            // the send status is not checked, so the method returns true either way.
            if (printItem.GoodSubType == EGoodSubType.Ware
                || printItem.GoodSubType == EGoodSubType.Medicine1520
                || printItem.GoodSubType == EGoodSubType.OnlineTobacco)
            {
                FPC.MarkingType = 17485;
                // The format pads the GTIN with leading zeros to 14 digits, for example
                // 4601234567890 becomes 04601234567890. The serial is padded with trailing spaces
                // to 13 characters.
                FPC.GTIN = $"{printItem.ItemMark.GTIN:00000000000000}";
                FPC.SerialNumber = printItem.ItemMark.Serial.PadRight(13, ' ');
                FPC.FNSendItemCodeData();
            }

            return true;
        }

        private bool SetMark1162(ReceiptPrintItem printItem)
        {
            // Returns true only for the two mark types handled here, which stops the later
            // handlers from sending anything for them.
            switch (printItem.ItemMark.MarkCodeType)
            {
                case EMarkCodeType.CattleTrace:
                    return true;

                case EMarkCodeType.WaterUltraPure:
                    FPC.MarkingType = 21062;
                    FPC.SerialNumber = printItem.ItemMark.SafeMark;
                    FPC.FNSendItemCodeData();
                    return true;

                default:
                    return false;
            }
        }

        private bool CheckPrint()
        {
            // This polls until the device reports -34, 80 or 0, or the same code twice in a row.
            int previousCode;
            do
            {
                previousCode = ResultCode;
                ResultCode = FPC.WaitForPrinting();
            }
            while (!(ResultCode == (int)EStatusNamber.Busy || ResultCode == (int)EStatusNamber.Printing || ResultCode == (int)EStatusNamber.OK || ResultCode == previousCode));

            // After an out-of-paper status the user is asked to load paper and confirm, then the
            // same polling loop runs once more. A second paper-out is left to CheckError.
            if (ResultCode == (int)ErrorFP.NotPaper34)
            {
                AppLogs.MessageLog(_context.Device.Name + ". Нет бумаги. Проверьте и установите буману и после нажмите [OK] для продолжения операции.", ELogStatus.Error, true);
                do
                {
                    previousCode = ResultCode;
                    ResultCode = FPC.WaitForPrinting();
                }
                while (!(ResultCode == (int)EStatusNamber.Busy || ResultCode == (int)EStatusNamber.Printing || ResultCode == (int)EStatusNamber.OK || ResultCode == previousCode));
            }

            return CheckError(EventType.Standart);
        }

        private int GetTaxSystem()
        {
            // Maps codes 1 to 6 onto single bits 1, 2, 4, 8, 16 and 32, so code 4 gives 8. Any
            // other code, including 0, falls back to 32, the same as code 6.
            switch (_context.Data.TaxSystem)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 4;
                case 4:
                    return 8;
                case 5:
                    return 16;
                case 6:
                    return 32;
                default:
                    return 32;
            }
        }

        private int GetVatGroup(int vatGroupCode)
        {
            // Most codes pass through unchanged, but 8 and 9 swap to 9 and 8, 1020 and 1120 map to
            // 1 and 5, and any unlisted code becomes 4.
            switch (vatGroupCode)
            {
                //НДС 20%
                case 1:
                    return 1;
                //НДС 10%
                case 2:
                    return 2;
                //НДС 18%
                case 3:
                    return 3;
                //НДС 0%
                case 4:
                    return 4;

                //расчётный НДС 20/120
                case 5:
                    return 5;
                //расчётный НДС 10/110
                case 6:
                    return 6;
                //расчётный НДС 20//20
                case 7:
                    return 7;
                //НДС 5%
                case 8:
                    return 9;
                //НДС 7%
                case 9:
                    return 8;
                //расчётный НДС 18/118
                case 10:
                    return 10;

                case 1020:
                    return 1;
                case 1120:
                    return 5;
                //Без НДС
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Adds no cleanup of its own and only passes disposal on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
