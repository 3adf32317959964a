/*
 * Drives a fiscal printer object, FPC, through several steps of a sale: reading the cash register
 * total, passing marking codes for goods, waiting for printing and mapping the tax system to a
 * printer value. Each device call stores its code in ResultCode, and CheckError judges it; that
 * result decides whether a method goes on. CheckMark uses ffdVersion, the format field also read
 * by SetMark115 and SetMark120, to pick the marking path. The class also follows the dispose
 * pattern, using a disposed flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер "Актев" для "Штрих М" версии 14 и выше .
    /// </summary>
    public partial class ShtrihM : IDisposable
    {
        #region Models
        /// <summary>
        /// Returns 0 if CheckError rejects the read; otherwise it returns the register contents
        /// divided by 100.
        /// </summary>
        private decimal GetCashReg()
        {
            decimal sum = 0;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.RegisterNumber = NUMBER_CASH_REGISTER;
            ResultCode = FPC.GetCashReg();
            if (!CheckError(EventType.Standart))
                return sum;
            
            sum = FPC.ContentsOfCashRegister / 100;
            return sum;
        }        
        

        private bool CheckMark(DataRow good, int status = 1)
        {
            // A row without a mark needs no marking step and counts as success.
            if (string.IsNullOrWhiteSpace(good["Mark"].ToString()))
                return true;

            // SetMark115 handles every format but 1.2, and its result is returned; SetMark120
            // runs only under 1.2.
            if (ffdVersion != "1.2")
                return SetMark115(good);

            return SetMark120(good, status);
        }

        /// <summary>
        /// For fiscal document format 1.2
        /// </summary>
        /// <param name="good"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private bool SetMark120(DataRow good, int status = 1)
        {
            if (ffdVersion != "1.2")
                return true;

            // A row with no PropertyType counts as success without any device call.
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString()))
                return true;

            AppLogs.MessageLog("Штрих. Передача значения марки по ФФД 1.2", ELogStatus.Debug, false);

            FPC.Password = DEFAULT_PASSWORD;
            string tmp = good["Mark"].ToString();
            FPC.Barcode = tmp;
            FPC.ItemStatus = status;
            FPC.CheckItemMode = 0;

            // The steps run in order: check the code, accept it, then send it. The first failing
            // step returns false.
            ResultCode = FPC.FNCheckItemBarcode();
            if (!CheckError(EventType.Standart))
                return false;

            // Each step's result reaches CheckError before the next call is made.
            ResultCode = FPC.FNAcceptMarkingCode();
            if (!CheckError(EventType.Standart))
                return false;

            // Password and Barcode are set again before the send, using the same mark kept in tmp.
            FPC.Password = DEFAULT_PASSWORD;
            FPC.Barcode = tmp;

            ResultCode = FPC.FNSendItemBarcode();

            return CheckError(EventType.Standart);
        }
        

        /// <summary>
        /// For fiscal document format 1.1
        /// </summary>
        /// <param name="good"></param>
        /// <returns></returns>
        private bool SetMark115(DataRow good)
        {
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString()))
                return true;

            if (ffdVersion == "1.2")
                return false;

            string pt = good["PropertyType"].ToString();

            FPC.Password = DEFAULT_PASSWORD;

            // Only these four PropertyType values send marking data; any other value returns true
            // without a device call.
            if (pt == "5" || pt == "10" || pt == "1520" || pt == "3")
            {
                FPC.MarkingType = 17485; //FFD 1.1
                // GTIN is zero-padded to 14 digits, so 4601234567890 becomes 04601234567890; a
                // GTIN that isn't numeric makes Convert.ToInt64 throw.
                FPC.GTIN = string.Format("{0:00000000000000}", Convert.ToInt64(good["GTIN"]));
                // Serial is right-padded with spaces to at least 13 characters, so "ABC" gets ten
                // trailing spaces.
                FPC.SerialNumber = good["Serial"].ToString().PadRight(13, ' ');

                ResultCode = FPC.FNSendItemCodeData();
                if (!CheckError(EventType.Standart))
                    return false;
            }        

            return true;
        }

        /// <summary>
        /// Проверить готовность чека к печати.
        /// </summary>
        /// <returns></returns>
        private bool CheckPrint()
        {
            // Polls until the printer reports one of three codes: -34 (no paper), 80 or 0, or
            // the same code twice in a row; any other new code keeps the loop going.
            int previousCode;
            do
            {
                // previousCode starts as the last stored ResultCode, so a first WaitForPrinting
                // that returns the same code ends the loop at once.
                previousCode = ResultCode;
                ResultCode = FPC.WaitForPrinting();

            } while (ResultCode != -34 && ResultCode != 80 && ResultCode != 0 && ResultCode != previousCode);


            // After the paper message, the same poll runs once more, and whatever code it ends on
            // goes to CheckError.
            if (ResultCode == (int)ErrorFP.NotPaper34)
            {
                AppLogs.MessageLog("Нет бумаги. Проверьте и установите буману и после нажмите [OK] для продолжения операции.", ELogStatus.Error, true);

                do
                {
                    previousCode = ResultCode;
                    ResultCode = FPC.WaitForPrinting();

                } while (ResultCode != -34 && ResultCode != 80 && ResultCode != 0 && ResultCode != previousCode);
            }
                        
            return CheckError(EventType.Standart);
        }        

        private int GetTaxSystem()
        {
            // Values 1 to 6 map to the bit values 1, 2, 4, 8, 16 and 32, so TaxSystem 3 gives 4;
            // any other value gives 32, the same as 6.
            switch (data.TaxSystem)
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
        
        #endregion

        #region Destructors
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes later calls do nothing; the managed branch is empty, so both
            // paths only set the flag.
            if (!disposed)
            {
                if (disposing)
                {
                 
                }

                disposed = true;
            }
        }

        /// <summary>
        /// The finalizer passes false so the managed branch is skipped, and Dispose() suppresses
        /// the finalizer once it has run.
        /// </summary>
        ~ShtrihM()
        {
            Dispose(false);
        }
        #endregion
    }
}
