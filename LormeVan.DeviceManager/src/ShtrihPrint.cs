/*
 * Uploads a product list to a label scale through a COM driver component that is called late-bound
 * via dynamic. LoadGoodsScale walks the bsDictionary rows in order and writes each one as a
 * numbered PLU record. A row with a description also gets a numbered message, split into
 * 50-character strings. For each row, bsProperties is filtered to find a shelf-life value. Every
 * driver call goes through the shared FPC instance, which LoadFP creates once and ConnectionOpen
 * binds to the logical device in DeviceID; each result lands in ResultCode, and CheckError turns a
 * non-zero code into a log entry plus a disconnect.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public class ShtrihPrint : IDisposable, IScale
    {
        /// <summary>
        /// Only zero is named, so every other driver result code falls to the default branch of
        /// CheckError.
        /// </summary>
        enum ErrorFP
        {
            NotError = 0
        };

        /// <summary>
        /// FPObject is the COM type resolved from the ProgID and FPC is the single driver instance
        /// created from it; both stay set after the first successful LoadFP and are reused by every
        /// later call.
        /// </summary>
        Type FPObject = null;
        object FPC = null;

        /// <summary>
        /// These are the row sources for LoadGoodsScale. With the single-argument or device
        /// constructor they stay null until Inizialization fills them, and LoadGoodsScale reads
        /// both.
        /// </summary>
        BindingSource bsDictionary;
        BindingSource bsProperties;

        const int DEFAULT_PASSWORD = 30;

        #region Данные, необходимые для работы
        /// <summary>
        /// Путь подключения оборудования
        /// </summary>
        private string DeviceID { get; set; }

        /// <summary>
        /// Код ошибки
        /// </summary>
        int ResultCode { get; set; }
        #endregion

        /// <summary>
        /// Нуллификация
        /// </summary>
        private bool disposed = false;

        /// <param name="DeviceID">Путь подключения оборудования</param>
        public ShtrihPrint(BindingSource bsDictionary, BindingSource bsProperties, string DeviceID) { this.DeviceID = DeviceID; this.bsDictionary = bsDictionary; this.bsProperties = bsProperties; }
        /// <param name="DeviceID">Путь подключения оборудования</param>
        public ShtrihPrint(string DeviceID) { this.DeviceID = DeviceID; }

        public ShtrihPrint(Models.Devices_v3.ScaleDevice device, IDeviceResponse responseHost = null) : this(device.ID) { scaleDevice = device; }

        Models.Devices_v3.ScaleDevice scaleDevice;

        public bool IsRequestWeight { get; set; }

        /// <summary>
        /// Товары для выгрузки (ScaleService): справочник и свойства - как при выгрузке из Devices.ProgrammingAllScales
        /// </summary>
        public void Inizialization(List<Good_v3> goods) => ScaleService.ToBindingSources(scaleDevice, goods, out bsDictionary, out bsProperties);

        #region Работа с Драйвером
        /// <summary>
        /// Загрузка драйвера
        /// </summary>
        private bool LoadFP()
        {
            try
            {
                // Returns early once the driver object exists, so repeated connects reuse one
                // instance.
                if (FPObject != null && FPC != null)
                    return true;


                // With throwOnError set to false, a missing registration yields null rather than
                // an exception, and the check below handles that case.
                FPObject = Type.GetTypeFromProgID("AddIn.DrvLP", false);

                if (FPObject == null)
                {
                    AppLogs.MessageLog($"Не найдена компонента драйвера Штрих.", ELogStatus.Error, true);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog($"Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, $"Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Critical, true, true);
                return false;
            }
        }

        /// <summary>
        /// Подключение к оборудованию
        /// </summary>
        bool ConnectionOpen()
        {
            if (!LoadFP())
                return false;

            // The logical device number must be set and made active before Connect, so that the
            // connection targets DeviceID.
            dynamic device = FPC;
            device.LDNumber = DeviceID;
            device.SetActiveLD();

            // Connect's result is kept in ResultCode so that CheckError can log it and disconnect
            // on failure.
            ResultCode = device.Connect();
            if (!CheckError())
                return false;

            return true;
        }

        /// <summary>
        /// Отключение от оборудования
        /// </summary>
        void Disconnect()
        {
            dynamic device = FPC;
            device.Disconnect();
        }

        /// <summary>
        /// Отобразить окно свойств оборудования
        /// </summary>
        /// <returns>Номер логического устройства</returns>
        public string ShowProperties()
        {
            if (LoadFP())
            {
                dynamic device = FPC;
                device.LDNumber = DeviceID;
                device.SetActiveLD();
                device.ShowProperties();
                // GetActiveLD reads back the logical device chosen in the dialog, so the returned
                // number may differ from DeviceID; when the driver cannot load, "1" is returned
                // instead.
                device.GetActiveLD();
                return device.LDNumber.ToString();
            }
            else
                return "1";
        }

        /// <summary>
        /// Процедура выгрузки данных
        /// </summary>
        public bool LoadGoodsScale()
        {
            if (!ConnectionOpen())
                return false;

            // RowNumber becomes the PLU number and counts every row from 1, while MessageCount
            // counts only rows with a non-blank Description; for descriptions blank, "A", blank,
            // "B" the message numbers are 0, 1, 0, 2.
            int RowNumber = 1;
            int MessageCount = 0;
            foreach (DataRowView row in bsDictionary)
            {
                int MessageNumber = 0;
                if (!string.IsNullOrWhiteSpace(row["Description"].ToString()))
                {
                    MessageNumber = ++MessageCount;
                }
                SetPLUData(row, RowNumber, MessageNumber);
                // On failure CheckError has already logged and disconnected, so returning is
                // enough.
                if (!CheckError())
                    return false;

                SetMessageData(row["Description"].ToString(), MessageNumber);
                // SetMessageData already ran CheckError itself, so only the stored code is tested
                // here, which avoids logging the same error twice.
                if ((ErrorFP)ResultCode != ErrorFP.NotError)
                    return false;

                RowNumber++;
            }

            // Reached only after every row succeeded; the failure paths disconnect inside
            // CheckError.
            Disconnect();
            return true;
        }

        /// <summary>
        /// Разделение строки
        /// </summary>
        /// <param name="str"></param>
        static IEnumerable<string> Split(string str)
        {
            // Yields 50-character chunks, with the last one possibly shorter; a 120-character
            // string gives 50, 50 and 20, and an empty string yields nothing.
            while (str.Length > 0)
            {
                yield return new string(str.Take(50).ToArray());
                str = new string(str.Skip(50).ToArray());
            }
        }

        /// <summary>
        /// Запись дополнительного описания
        /// </summary>
        void SetMessageData(string Description, int MessageNumber)
        {
            // Zero marks a row without a description, so no message is written for it.
            if (MessageNumber == 0)
                return;

            dynamic device = FPC;
            int StringNumber = 1;
            foreach (var str in Split(Description))
            {
                device.Password = DEFAULT_PASSWORD;
                device.MessageNumber = MessageNumber;
                device.StringNumber = StringNumber;
                device.MessageString = str;
                ResultCode = device.SetMessageData();
                // StringNumber moves on only after a successful write; a failed write stops the
                // message.
                if (!CheckError())
                    return;
                StringNumber++;
            }
        }

        /// <summary>
        /// Перезапись данных по товару
        /// </summary>
        void SetPLUData(DataRowView good, int RowNumber, int MessageNumber)
        {
            // A barcode containing a dot gives GoodsType 0, and any other barcode gives 1.
            int GoodsType = good["Barcode"].ToString().Contains('.') ? 0 : 1;
            int ShelfLife = 0;
            // The filter narrows bsProperties to this good's entries with TypeID 16, and the
            // current match's Value becomes ShelfLife; a missing or non-numeric value leaves
            // ShelfLife at 0.
            bsProperties.Filter = $"GoodID = {Convert.ToInt32(good["ID"])} AND TypeID = 16";
            if (bsProperties.Count > 0)
            {
                int.TryParse(((DataRowView)bsProperties.Current)["Value"].ToString(), out ShelfLife);
            }

            dynamic device = FPC;
            device.Password = DEFAULT_PASSWORD;
            device.PLUNumber = RowNumber;
            device.Price = Convert.ToDecimal(good["PriceOut"]);
            device.ItemCode = Convert.ToInt32(good["Code"]);
            device.NameFirst = good["PrintName"].ToString();
            // NameFirst gets the whole name and NameSecond the part after its first 28 characters;
            // a 35-character name gives a 7-character NameSecond, and a name of 28 characters or
            // fewer gives an empty one.
            device.NameSecond = good["PrintName"].ToString().Length > 28 ? good["PrintName"].ToString().Substring(28) : string.Empty;
            device.ShelfLife = ShelfLife;
            device.MessageNumber = MessageNumber;
            device.GoodsType = GoodsType;

            // The result is only stored here, and the caller checks it with CheckError.
            ResultCode = device.SetPLUDataEx();
        }
        #endregion

        #region Обработка ошибок
        /// <summary>
        /// Обработка ошибок
        /// </summary>
        private bool CheckError()
        {
            // Zero returns true; any other code is logged with its value, the device is
            // disconnected and false is returned.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                default:
                    AppLogs.MessageLog($"Штрих. Возникла не опознанная [{ResultCode}] ошибка. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, false);

                    Disconnect();
                    return false;
            }
        }
        #endregion

        #region Нуллификация
        /// <summary>
        /// Runs Dispose(true) and then suppresses the finalizer, since cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Passes false, so the disposing branch is skipped when run from the finalizer.
        /// </summary>
        ~ShtrihPrint()
        {
            Dispose(false);
        }
        #endregion
    }
}
