using LormeVan.BusinesLogic;
using System;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    //ATOL DTO8
    public static partial class ATOLDTO8
    {
        //Объект фискального регистратора
        static Type FPObject;
        //Объект для запуска методов FP
        static object FPC;

        // Инициализация объекта ККТ (прописано в справке).
        //Возвращает: true - объект ККТ успешно создан
        //            false - объект ККТ не создан
        static bool LoadFP()
        {
            //Проверка
            if (FPObject != null && FPC != null) { return true; }

            // The driver is found only through its COM ProgID; if it is not registered, no receipt
            // or report can run.
            FPObject = Type.GetTypeFromProgID("AddIn.FprnM45");

            //Проверка
            if (FPObject == null)
            {
                AppLogs.MessageLog("Не найдена компонента драйвера АТОЛ.", ELogStatus.Error, true);
                return false;
            }

            // Both objects are cached in static fields and shared by every call, so device number,
            // mode and password set by one operation stay in place for the next.
            FPC = Activator.CreateInstance(FPObject);

            //Проверка
            if (FPC == null)
            {
                AppLogs.MessageLog("АТОЛ. Не удается создать объект компоненты.", ELogStatus.Error, true);
                return false;
            }

            return true;
        }

        //Открытие окна свойств Дриавера ККТ АТОЛ
        //
        // Возвращает: string - выбранное устройство в драйвере АТОЛ
        public static string ShowProperties()
        {
            if (LoadFP())
            {
                DeviceMethod.GetMethod("ShowProperties", FPObject, FPC);

                // CurrentDeviceNumber is cast through Int16, so a value outside the Int16 range
                // throws instead of being returned.
                return (Convert.ToInt16(DeviceMethod.GetProp("CurrentDeviceNumber", FPObject, FPC))).ToString();
            }
            return "0";
        }

        /// <summary>
        /// X отчет
        /// </summary>
        public static bool ReportX(ref Scripts.DataTemplate data, string DeviceID)
        {
            //Вывод в окно AppLogs разные сообщения от ЭККА
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            if (!LoadFP()) return false;
            // DeviceID must parse as an integer, otherwise Convert throws before the device is
            // touched.
            DeviceMethod.SetProp("CurrentDeviceNumber", Convert.ToInt32(DeviceID), FPObject, FPC);
            
            //Включаем устройство
            if (DeviceEnabled(ref data) != 0) { return false; }

            //Новый документ
            if (NewDocument(ref data) != 0) { return false; }

            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }

            // Password and Mode must be set before SetMode, which applies them on the device.
            DeviceMethod.SetProp("Password", "30", FPObject, FPC);
            DeviceMethod.SetProp("Mode", (int)ModeFP.ReportX, FPObject, FPC);

            //Устанавливаем режим отчета
            if (SetMode(ref data, DeviceID) != 0) { return false; }

            //Печатаем отчет
            DeviceMethod.SetProp("ReportType", 2, FPObject, FPC);
            
            // A failed report returns without disabling the device, so it stays enabled for the
            // next call.
            if ((int)(DeviceMethod.GetMethod("Report", FPObject, FPC)) != 0)
                {return false;}

            //Отключаем устройство
            DeviceMethod.SetProp("DeviceEnabled", false, FPObject, FPC);

            if ((int)(DeviceMethod.GetProp("ResultCode", FPObject, FPC)) != 0)
            {
                return false;
            }

            AppLogs.MessageLog("АТОЛ. X отчет снят успешно.", ELogStatus.Success);
            return true;
        }

        /// <summary>
        /// Z отчет
        /// </summary>
        public static bool ReportZ(ref Scripts.DataTemplate data, string DeviceID, bool IsAuto = false)
        {
            //Вывод в окно AppLogs разные сообщения от ЭККА
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            if (!LoadFP()) return false;
            //Определяет номер ККТ, с которым будет работать компонента.
            DeviceMethod.SetProp("CurrentDeviceNumber", Convert.ToInt32(DeviceID), FPObject, FPC);

            //Включаем устройство
            if (DeviceEnabled(ref data) != 0) { return false; }
            
            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }

            //Определяем открыта смена или закрыта
            if ((int)(DeviceMethod.GetMethod("GetStatus", FPObject, FPC)) != 0)
                { return false; }
            
            // A Z report on a closed shift raises an error on the device, so it is only requested
            // while a shift is open.
            if ((bool)DeviceMethod.GetProp("SessionOpened", FPObject, FPC))
            {
                DeviceMethod.SetProp("Password", "30", FPObject, FPC);
                DeviceMethod.SetProp("Mode", (int)ModeFP.ReportZ, FPObject, FPC);

                //Устанавливаем режим отчета
                if ((int)DeviceMethod.GetMethod("SetMode", FPObject, FPC) != 0)
                {
                    //Если возникает ошибка при попытке установить этот режим, выводим код ошибки
                    System.Windows.Forms.MessageBox.Show(((int)DeviceMethod.GetMethod("SetMode", FPObject, FPC)).ToString());
                }
                
                //Печатаем отчет
                DeviceMethod.SetProp("ReportType", 1, FPObject, FPC);
                // ReportType 1 is the Z report and 2 the X report in this component.
                if ((int)DeviceMethod.GetMethod("Report", FPObject, FPC) != 0) { return false; }

                //Отключаем устройство
                DeviceMethod.SetProp("DeviceEnabled", false, FPObject, FPC);
                
                if ((int)(DeviceMethod.GetProp("ResultCode", FPObject, FPC)) != 0)
                {
                    return false;
                }
                
                // Only an automatic close from SetMode records a Z entry in the receipts table.
                if (IsAuto)
                {
                    Receipts.InsertReceipt(ECodeOperationType.Sale, (int)ECodeTypePay.NotDefined, data.ReceiptNumber, (int)EReceiptType.ReportZ, data.FiscalPrinterName, 0, "");
                }

                AppLogs.MessageLog("АТОЛ. Z отчет снят успешно.", ELogStatus.Success);
                return true;
            }
            else
            {
                //значит смена закрыта не снимаем Z отчет, иначе будет Исключение
                data.Response = AppLogs.MessageLog("Z отчет снять невозможно, так как смена уже закрыта.", ELogStatus.Success, NotPrint);
                return false;
            }
        }

        /// <summary>
        /// Фискальный чек продажи
        /// </summary>
        public static bool Sale(int TypePrint, string DeviceID, ref Scripts.DataTemplate data, TemplateReceipt Template)
        {
            //Вывод в окно AppLogs разные сообщения от ЭККА
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            if (!LoadFP()) return false;
            //Определяет номер ККТ, с которым будет работать компонента.
            DeviceMethod.SetProp("CurrentDeviceNumber", Convert.ToInt32(DeviceID), FPObject, FPC);

            //Включаем устройство
            if (DeviceEnabled(ref data) != 0) { return false; }

            //Проверки на закрытие смены и истечение 24 ч.
            if (!SessionExceedLimit(ref data, DeviceID)) { return false; }

            DeviceMethod.SetProp("Password", "30", FPObject, FPC);
            DeviceMethod.SetProp("Mode", (int)ModeFP.Registration, FPObject, FPC);

            //Установка режима регистрации
            if (SetMode(ref data, DeviceID) != 0) { return false; }
            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }


            //Новый документ
            if (NewDocument(ref data) != 0) { return false; }

            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }

            
            //Отправка чека в ОФД
            if (!UTM.SendCheque(ref data))
            {
                //Строка будетвыведена в область сообщений плагина, когда чек будет отправлен, 
                //если возникнет проблема с подключением к ОФД, это сообщение не появится.
                return false;
            }

            //Открываем чек
            DeviceMethod.SetProp("CheckType", 1, FPObject, FPC);
            DeviceMethod.SetProp("CheckMode", 1, FPObject, FPC);
            if ((int)DeviceMethod.GetMethod("OpenCheck", FPObject, FPC) != 0) { return false; }

            //Передача адреса клиента
            if (!string.IsNullOrWhiteSpace(data.ClientAddress))
            {
                if (WriteAttribute(data.ClientAddress, (int)AttributeNumber.ClientAddress) != 0)
                { return false; }
            }

            //Цикл по продажам
            if (data.dsDetails != null)
            {
                // Each row must carry PrintName, PriceOut, Quantity, VatGroupCode and
                // TypeGoodFPID; a DBNull in a numeric column makes Convert throw in the middle of
                // the receipt.
                foreach (System.Data.DataRow row in data.dsDetails.Tables["Details"].Rows)
                {
                    if (GetMethod("BeginItem") != 0) { return false; }
                    DeviceMethod.SetProp("Name", row["PrintName"].ToString(), FPObject, FPC);
                    DeviceMethod.SetProp("Price", Convert.ToDouble(row["PriceOut"]), FPObject, FPC);
                    DeviceMethod.SetProp("Quantity", Convert.ToDouble(row["Quantity"]), FPObject, FPC);
                    DeviceMethod.SetProp("Department", 0, FPObject, FPC);
                    DeviceMethod.SetProp("TaxTypeNumber", Convert.ToInt16(row["VatGroupCode"]), FPObject, FPC);
                    DeviceMethod.SetProp("ItemType", Convert.ToInt16(row["TypeGoodFPID"]), FPObject, FPC);
                    if (GetMethod("EndItem") != 0) { return false; }
                }
            }

            //Оплата
            foreach (System.Data.DataRow pRow in data.dtPayClientSum.Rows)
            {
                // Only positive sums are passed to the device; zero or negative rows are skipped.
                // A row with a null or DBNull Sum is skipped.
                if (pRow["Sum"] != null && pRow["Sum"] != DBNull.Value)
                    if (Convert.ToDouble(pRow["Sum"]) > 0)
                    {
                        // The ID column must box an int, since the direct cast throws for any
                        // other type.
                        DeviceMethod.SetProp("TypeClose", PaidMode((int)pRow["ID"]), FPObject, FPC);
                        DeviceMethod.SetProp("Summ", Convert.ToDouble(pRow["Sum"]), FPObject, FPC);
                        if (GetMethod("Payment") != 0) { return false; }
                    }
            }

            //Закрытие чека
            if (GetMethod("CloseCheck") != 0) { return false; }

            AppLogs.MessageLog(string.Format("АТОЛ. Чек №{0} распечатан успешно. Документ закрыт.", data.ReceiptNumber.ToString()), ELogStatus.Success);

            // Отключение - с разрывом, возможно отключать сразу же
            if (DeviceEnabled(ref data, false) != 0) { return false; }

            return true;
        }

        /// <summary>
        /// Чек выдачи денег
        /// </summary>
        public static bool RefundSale(int TypePrint, string DeviceID, ref Scripts.DataTemplate data)
        {
            //Вывод в окно AppLogs разные сообщения от ЭККА
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            if (!LoadFP()) return false;
            //Определяет номер ККТ, с которым будет работать компонента.
            DeviceMethod.SetProp("CurrentDeviceNumber", Convert.ToInt32(DeviceID), FPObject, FPC);

            //Включаем устройство
            if (DeviceEnabled(ref data) != 0) { return false; }

            //Проверки на закрытие смены и истечение 24 ч.
            if (!SessionExceedLimit(ref data, DeviceID)) { return false; }

            DeviceMethod.SetProp("Password", "30", FPObject, FPC);
            DeviceMethod.SetProp("Mode", (int)ModeFP.Registration, FPObject, FPC);

            //Установка режима регистрации
            if (SetMode(ref data, DeviceID) != 0) { return false; }

            //Новый документ
            if (NewDocument(ref data) != 0) { return false; }

            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }

            //Открыть смену
            if (OpenSession(ref data) != 0) { return false; }

            //Новый документ
            if (NewDocument(ref data) != 0) { return false; }

            //Передача атрибутов
            if (WriteAttribute(data.User, (int)AttributeNumber.OperatorName) != 0) { return false; }
            if (!string.IsNullOrEmpty(data.UserUCode))
                if (WriteAttribute(data.UserUCode, (int)AttributeNumber.OperatorIdentityNumber) != 0) { return false; }

            //Открываем чек
            DeviceMethod.SetProp("CheckType", 2, FPObject, FPC);//Чек выдачи денег
            DeviceMethod.SetProp("CheckMode", 1, FPObject, FPC);
            if ((int)DeviceMethod.GetMethod("OpenCheck", FPObject, FPC) != 0)  { return false; }

            //Цикл по продажам
            if (data.dsDetails != null)
            {
                foreach (System.Data.DataRow row in data.dsDetails.Tables["Details"].Rows)
                {
                    if (GetMethod("BeginItem") != 0) { return false; }
                    DeviceMethod.SetProp("Name", row["PrintName"].ToString(), FPObject, FPC);
                    DeviceMethod.SetProp("Price", Convert.ToDouble(row["PriceOut"]), FPObject, FPC);
                    DeviceMethod.SetProp("Quantity", Convert.ToDouble(row["Quantity"]), FPObject, FPC);
                    DeviceMethod.SetProp("Department", 0, FPObject, FPC);
                    DeviceMethod.SetProp("TaxTypeNumber", Convert.ToInt16(row["VatGroupCode"]), FPObject, FPC);
                    DeviceMethod.SetProp("ItemType", Convert.ToInt16(row["TypeGoodFPID"]), FPObject, FPC);
                    if (GetMethod("EndItem") != 0) { return false; }
                }
            }

            //Оплата
            foreach (System.Data.DataRow pRow in data.dtPayClientSum.Rows)
            {
                if (pRow["Sum"] != null && pRow["Sum"] != DBNull.Value)
                    if (Convert.ToDouble(pRow["Sum"]) > 0)
                    {
                        DeviceMethod.SetProp("TypeClose", PaidMode((int)pRow["ID"]), FPObject, FPC);
                        DeviceMethod.SetProp("Summ", Convert.ToDouble(pRow["Sum"]), FPObject, FPC);
                        if (GetMethod("Payment") != 0) { return false; }
                    }
            }

            //Закрытие чека
            if (GetMethod("CloseCheck") != 0) { return false; }

            AppLogs.MessageLog(string.Format("АТОЛ. Чек №{0} распечатан успешно. Документ закрыт.", data.ReceiptNumber.ToString()), ELogStatus.Success);

            //Отключение - с разрывом, возможно отключать сразу же
            if (DeviceEnabled(ref data, false) != 0) { return false; }
            return true;
        }

        /// <summary>
        /// Включние проверки соединения с кассой
        /// </summary>
        /// <returns>0 кассовый аппарат найден</returns>
        static int DeviceEnabled(ref Scripts.DataTemplate data, bool Enabled = true)
        {
            bool NotPrint = string.IsNullOrEmpty(data.Response);
            // ResultCode is read right after the property is set, so it reflects this enable or
            // disable attempt. Codes other than those listed are returned without a message.
            DeviceMethod.SetProp("DeviceEnabled", Enabled, FPObject, FPC);
            
            int result = (int)DeviceMethod.GetProp("ResultCode", FPObject, FPC);
            switch (result)
            {
                case (int)ErrorFP.NotError:  //0
                    break;
                case (int)ErrorFP.NotConn: //-1
                    data.Response = AppLogs.MessageLog("АТОЛ. Нет связи с фискальным регистратором.", ELogStatus.Error, NotPrint);
                    break;
                case (int)ErrorFP.PortUsed: //-3
                    data.Response = AppLogs.MessageLog("АТОЛ. Нет связи с фискальным регистратором. Порт не доступен.", ELogStatus.Error, NotPrint);
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Создание нового документа
        /// </summary>
        /// <returns>0 документ успешно создан</returns>
        static int NewDocument(ref Scripts.DataTemplate data)
        {
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            int result = (int)(DeviceMethod.GetMethod("NewDocument", FPObject, FPC));

            // Receipt and shift numbers are read whatever the result code, so on failure data may
            // carry values from the device's current state.
            data.ReceiptNumber = (int)DeviceMethod.GetProp("CheckNumber", FPObject, FPC);
            data.ShiftNumber = (int)DeviceMethod.GetProp("Session", FPObject, FPC);

            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    AppLogs.MessageLog(string.Format("АТОЛ. Документ №{0} успешно открыт.", data.ReceiptNumber.ToString()), ELogStatus.Success);
                    break;
                case (int)ErrorFP.NotConn: //-1
                    data.Response = AppLogs.MessageLog("АТОЛ. Нет связи с фискальным регистратором.", ELogStatus.Error, NotPrint);
                    break;
                // The cashier may retry any number of times; each Yes starts a new NewDocument
                // call, and No returns the paper error so the caller aborts the document.
                case (int)ErrorFP.NotPaper: //-3807
                    if (MessageBox.Show("Нет бумаги. Установите новую ленту и нажмите 'ДА' для продолжения. При нажатии 'НЕТ' чек будет отменен.",
                            "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        return NewDocument(ref data);
                    }
                    break;
                default:
                    data.Response = AppLogs.MessageLog("АТОЛ. Ошибка открытия документа: " + result.ToString(), ELogStatus.Error, NotPrint);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Выполнение метода драйвера по имени
        /// </summary>
        /// <returns>0 метод выполнен успешно</returns>
        static int GetMethod(string NameMethod)
        {
            int result = (int)(DeviceMethod.GetMethod(NameMethod, FPObject, FPC));

            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    AppLogs.MessageLog(string.Format("АТОЛ. Успешное выполнение метода: {0}", NameMethod), ELogStatus.Success);
                    break;
                case (int)ErrorFP.NotFullPay: //-3897
                    AppLogs.MessageLog("АТОЛ. Недостаточно суммы для оплаты документа.", ELogStatus.Error, true);
                    break;
                case (int)ErrorFP.NotCashInFP: //-3800
                    AppLogs.MessageLog("АТОЛ. Недостаточно наличных для выплаты. Сделайте внесение, после повторите операцию.", ELogStatus.Error, true);
                    break;
                // Yes repeats the same driver method after paper is loaded, so the properties set
                // before the call must still hold on the device. No returns the paper error and
                // the caller stops the receipt.
                case (int)ErrorFP.NotPaper: //-3807
                    AppLogs.MessageLog("АТОЛ. Нет бумаги, ожидание действия от пользователя.", ELogStatus.Error);
                    if (MessageBox.Show("Нет бумаги. Установите новую ленту и нажмите 'ДА' для продолжения. При нажатии 'НЕТ' чек будет отменен.",
                            "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        AppLogs.MessageLog("АТОЛ. Пользователь установил бумагу.", ELogStatus.Success);
                        return GetMethod(NameMethod);
                    }
                    else
                    {
                        AppLogs.MessageLog("АТОЛ. Пользователь отказался от установки бумаги.", ELogStatus.Error);
                    }
                    break;
                default:
                    AppLogs.MessageLog(string.Format("АТОЛ. Ошибка выполнения метода {0}: {1}", NameMethod, result.ToString()), ELogStatus.Error, true);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Открытие смены
        /// </summary>
        static int OpenSession(ref Scripts.DataTemplate data)
        {
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            int result = (int)(DeviceMethod.GetMethod("OpenSession", FPObject, FPC));

            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    AppLogs.MessageLog("АТОЛ. Смена открыта успешно", ELogStatus.Success);
                    break;
                // An already open shift counts as success, so callers can call this before every
                // money-out receipt.
                case (int)ErrorFP.SessionOpen: //-3837
                    AppLogs.MessageLog("АТОЛ. Смена уже открыта.", ELogStatus.Success);
                    return 0;
                default:
                    data.Response = AppLogs.MessageLog("АТОЛ. Ошибка открытия смены: " + result.ToString(), ELogStatus.Error, NotPrint);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Установка режима
        /// </summary>
        static int SetMode(ref Scripts.DataTemplate data, string DeviceID)
        {
            bool NotPrint = string.IsNullOrEmpty(data.Response);

            int result = (int)(DeviceMethod.GetMethod("SetMode", FPObject, FPC));

            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    AppLogs.MessageLog("АТОЛ. Установка режима.", ELogStatus.Success);
                    break;
                case (int)ErrorFP.NotConn: //-1
                    AppLogs.MessageLog("АТОЛ. Нет связи с фискальным регистратором.", ELogStatus.Error);
                    break;
                // On an expired shift this closes it with an automatic Z report, re-enables the
                // device and retries SetMode. The retry has no depth limit, so it only ends when
                // the device stops returning this code or a step fails.
                case (int)ErrorFP.Session24Hours: //-3822
                    data.Response = AppLogs.MessageLog("АТОЛ. Смена превысила 24 часа.", ELogStatus.Error, NotPrint);
                    object requestedMode = DeviceMethod.GetProp("Mode", FPObject, FPC);
                    //Попробуем сделать Z отчет автоматически
                    if (!ReportZ(ref data, DeviceID, true))
                    {
                        AppLogs.MessageLog("АТОЛ. Смена превысила 24. Не удалось автоматически снять Z отчёт!",ELogStatus.Error, NotPrint);
                        return result;
                    }
                    //После Z отчета, включаем устройство
                    if (DeviceEnabled(ref data) != 0)
                    {
                        AppLogs.MessageLog("АТОЛ. Смена превысила 24. Не удалость повторно проверить связь с устройством!", ELogStatus.Error, NotPrint);
                        return result;
                    }                    
                    DeviceMethod.SetProp("Password", "30", FPObject, FPC);
                    DeviceMethod.SetProp("Mode", requestedMode, FPObject, FPC);
                    //Повторно выполним установку режима
                    return SetMode(ref data, DeviceID);
                case (int)ErrorFP.NotForCurrentMode: //-16
                case (int)ErrorFP.ReceiptOpen: //-3865
                case (int)ErrorFP.ReceiptRefundOpen: //-3821
                    AppLogs.MessageLog("АТОЛ. Ошибка установки режима. Есть открытый чек, будет предпринята попытка аннулирования.", ELogStatus.Error);
                    // CheckState of zero means no receipt is actually open, so the error is
                    // treated as success and 0 is returned without retrying the mode change.
                    if ((int)DeviceMethod.GetProp("CheckState", FPObject, FPC) != 0)
                    {
                        if ((int)DeviceMethod.GetMethod("CancelCheck", FPObject, FPC) != 0)
                        {
                            AppLogs.MessageLog("АТОЛ. Не удалось аннулировать открытй чек.", ELogStatus.Error);
                            return result;
                        }
                        else
                        {
                            AppLogs.MessageLog("АТОЛ. Открытый чек аннулирован успешно. ", ELogStatus.Error);
                            // After cancelling, the mode change is retried recursively; a device
                            // that keeps reporting an open receipt keeps cancelling and retrying.
                            return SetMode(ref data, DeviceID);
                        }
                    }
                    return 0;
                default:
                    AppLogs.MessageLog("АТОЛ. Ошибка установки режима: " + result.ToString(), ELogStatus.Error);
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Проверки на закрытие смены и истечение 24 ч.
        /// Выполняется перед открытием фискального чека
        /// </summary>
        /// <returns>true - можно открывать чек</returns>
        static bool SessionExceedLimit(ref Scripts.DataTemplate data, string DeviceID)
        {
            bool NotPrint = string.IsNullOrEmpty(data.Response);
            int result = 0;

            // The register number must be set before GetRegister reads the open-shift state.
            DeviceMethod.SetProp("RegisterNumber", (int)RegisterNumberFP.OpenStateRegister, FPObject, FPC);

            result = ((int)DeviceMethod.GetMethod("GetRegister", FPObject, FPC));
            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    // The device returned no error but no shift is open, so the caller gets true
                    // and may proceed; the message only reports the state.
                    if (!(bool)DeviceMethod.GetProp("SessionOpened", FPObject, FPC))
                    {
                        data.Response = AppLogs.MessageLog("АТОЛ. Смена уже закрыта.", ELogStatus.Success, NotPrint);
                        return true;
                    }

                    // An expired shift is closed here with a Z report that is not flagged as
                    // automatic, so no Z receipt row is inserted on this path, unlike the SetMode
                    // path.
                    if ((bool)DeviceMethod.GetProp("SessionExceedLimit", FPObject, FPC))
                    {
                        data.Response = AppLogs.MessageLog("АТОЛ. Смена превысила 24 часа.", ELogStatus.Error, NotPrint);
                        //Попробуем сделать Z отчет автоматически
                        if (!ReportZ(ref data, DeviceID)) { return false; }
                        //После Z отчета, включаем устройство
                        if (DeviceEnabled(ref data) != 0) { return false; }
                        return true;
                    }

                    return true;
                case (int)ErrorFP.NotConn: //-1
                    data.Response = AppLogs.MessageLog("АТОЛ. Нет связи с фискальным регистратором.", ELogStatus.Error, NotPrint);
                    break;
                default:
                    data.Response = AppLogs.MessageLog("АТОЛ. Ошибка получение регистров: " + (result).ToString(), ELogStatus.Error, NotPrint);
                    break;
            }

            return false;
        }

        /// <summary>
        /// Запись аттрибута на кассу
        /// </summary>
        static int WriteAttribute(string Value, int AttributeNumber)
        {
            //Присваиваем значение атрибута
            DeviceMethod.SetProp("AttrValue", Value, FPObject, FPC);
            //Присваиваем номер атрибута
            DeviceMethod.SetProp("AttrNumber", AttributeNumber, FPObject, FPC);

            int result = (int)DeviceMethod.GetMethod("WriteAttribute", FPObject, FPC);

            switch (result)
            {
                case (int)ErrorFP.NotError: //0
                    AppLogs.MessageLog("АТОЛ. Передача аттрибута: " + Value, ELogStatus.Success);
                    break;
                case (int)ErrorFP.NotValidIdentityNumber: //-3809
                    AppLogs.MessageLog("АТОЛ. Введенный ИНН не корректный: " + Value, ELogStatus.Error);
                    break;
                // An unsupported attribute is reported as success so that older hardware can still
                // print the document without it.
                case (int)ErrorFP.NotForCurrentFP: //-12
                    AppLogs.MessageLog("АТОЛ. Данный метод не поддерживается в данной версии оборудования.", ELogStatus.Error);
                    return 0;
                default:
                    AppLogs.MessageLog(string.Format("АТОЛ. Ошибка ({0}) передачи аттрибута {1} со значением '{2}'", result, AttributeNumber, Value), ELogStatus.Error);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Печать служебной информации УТМ, подпись и штрих код
        /// </summary>
        static void PrintServiceDocument(ref Scripts.DataTemplate data)
        {
            //Возврат строки целиком при обрезании строки
            DeviceMethod.SetProp("TextWrap", 2, FPObject, FPC);

            //Подпись в ЗУ УТМ
            DeviceMethod.SetProp("Caption", "Подпись:", FPObject, FPC);
            DeviceMethod.GetMethod("PrintString", FPObject, FPC);
            DeviceMethod.SetProp("Caption", data.SignUTM, FPObject, FPC);
            DeviceMethod.GetMethod("PrintString", FPObject, FPC);

            //Штрих-код с данными о фискальном документе
            DeviceMethod.SetProp("Barcode", data.UrlUTM, FPObject, FPC);
            //Выбираем тип штрихкода
            DeviceMethod.SetProp("BarcodeType", 84, FPObject, FPC);
            //Центровка
            DeviceMethod.SetProp("Alignment", 1, FPObject, FPC);
            //Признак автоматичекого ввода ШК в строку (1.02.1 - проверить версию компоненты)
            DeviceMethod.SetProp("AutoSize", 1, FPObject, FPC);
            //Масштаб
            DeviceMethod.SetProp("Scale", 200, FPObject, FPC);
            //Печать ШК
            DeviceMethod.GetMethod("PrintBarcode", FPObject, FPC);
            //Строка под штрих-кодом
            DeviceMethod.SetProp("Caption", data.UrlUTM, FPObject, FPC);
            DeviceMethod.GetMethod("PrintString", FPObject, FPC);
        }

        /// <summary>
        /// Возвращает тип оплаты для АТОЛ
        /// </summary>
        /// <param name="PayType">ID типа оплаты</param>
        /// <returns></returns>
        static int PaidMode(int PayType)
        {
            // Any pay type other than bank or card, including unknown IDs, is printed as cash.
            switch (PayType)
            {
                case (int)EPayType.EMoney:
                    return (int)TypePayFP.Cash;

                case (int)EPayType.Bank:
                case (int)EPayType.Card:
                    return (int)TypePayFP.NotCash;

                default:
                    return (int)TypePayFP.Cash;
            }
        }

        #region ----- Константы ------ 
        /// <summary>
        /// Values follow the result codes returned by the ATOL driver; the driver compares them as
        /// integers.
        /// </summary>
        enum ErrorFP : int
        {
            //0	Ошибок нет
            NotError = 0,
            //-1	Нет связи с фискальным регистратором или order находится в недопустимом состоянии.
            NotConn = -1,
            //-3	Ошибка открытия порта — невозможно открыть указанный в настройках order. Возможно, order уже открыт драйвером или другой компонентой. (нет используется)
            PortUsed = -3,
            //-12	Данный метод не поддерживается в текущей версии оборудовании АТОЛ.
            NotForCurrentFP = -12,
            //-16	Для этого метода необходимо установить другой режим регистрации
            NotForCurrentMode = -16,

            //Недостаточно наличных в кассе
            NotCashInFP = -3800,

            //Нет бумаги
            NotPaper = -3807,

            //Требуется передача ИНН покупателя	Для регистрации данной чековой операции требуется передача ИНН покупателя.
            NotValidIdentityNumber = -3809,
            //Кассовая смена превысила 24 часа – выполните отчет о закрытии смены.
            Session24Hours = -3822,
            //Смена уже открыта
            SessionOpen = -3837,

            //Невозможно выполнить операцию в открытом чеке возврата. Выполните или отмените чек возврата. -метод AddMediaPos
            ReceiptRefundOpen = -3821,
            //Невозможно выполнить операцию в открытом чеке. Выполните или отмените его.
            ReceiptOpen = -3865,

            //Общая сумма платежей не достаточна для закрытия чека.
            NotFullPay = -3897,
        }

        //Номер атрибута
        enum AttributeNumber : int
        {
            //Адрес покупателя
            ClientAddress = 1008,

            //Имя оператора фискальных признаков чека
            OperatorName = 1021,

            //ИНН оператора фискальных признаков чека
            OperatorIdentityNumber = 1203,
        }

        enum ModeFP : int
        {
            //Стандартный режим регистрации
            Registration = 1,
            //Отчет X
            ReportX = 2,
            //Отчет Z
            ReportZ = 3,
        }

        /// <summary>
        /// Виды оплаты, как их называет драйвер (номера ECodeTypePay)
        /// </summary>
        enum EPayType
        {
            None = ECodeTypePay.NotDefined,
            EMoney = ECodeTypePay.Electron,
            Bank = ECodeTypePay.Account,
            Card = ECodeTypePay.Card,
        }

        /// <summary>
        /// Тип закрытия чека (свойство TypeClose), выбирается PaidMode по типу оплаты
        /// </summary>
        enum TypePayFP : int
        {
            /// Наличные (также все типы оплаты кроме карты и безнала)
            Cash = 0,
            /// Безналичные (карта, счёт)
            NotCash = 1,
        }

        /// <summary>
        /// Номер регистра (свойство RegisterNumber) перед GetRegister
        /// </summary>
        enum RegisterNumberFP : int
        {
            /// Регистр состояния смены, читается перед открытием чека (SessionExceedLimit)
            OpenStateRegister = 0,
        }
        #endregion ----- Константы ------
    }
}
