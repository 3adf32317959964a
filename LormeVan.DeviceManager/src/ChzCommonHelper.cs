/*
 * Verifies product marks before a sale, either one item at a time through Check(Item) or for a
 * whole operation through Check(). It chooses among three routes: an online request made with an
 * auth key, the Tspiot route, or a local module. Without Tspiot the online route runs first;
 * otherwise Tspiot runs after the shift is forced open. In both cases a response with StatusCode
 * Failed falls back to the local module, and the Tspiot path first refreshes the cached
 * local-module info from Config.json. For a whole operation, marks are grouped by tax-system code
 * so each group goes out in one request with its own key, and each group that passes records its
 * request data in the operation's ReqData. Keys come from a global setting or the static Tokens
 * map, and the static lmInfo is shared by every instance.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.DeviceManager.API;
using LormeVan.DeviceManager.API.TSPIOT.ESP;
using LormeVan.Resources;
using Newtonsoft.Json;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Holds one operation's data and, for whole-operation checks, its list of operations; the
    /// static members are shared across all instances.
    /// </summary>
    public class ChzCommonHelper
    {
        /// <summary>
        /// Outcome codes the check methods write into UniversalResponse.CustomCode, always cast to
        /// int.
        /// </summary>
        public enum ESpecialCode
        {
            /// <summary>
            /// Set whenever a check method catches an exception, together with StatusCode
            /// Exception.
            /// </summary>
            Exception = -1,
            /// <summary>
            /// Never assigned by the check methods here; a response keeps its constructed
            /// CustomCode until a branch sets one.
            /// </summary>
            None = 0,
            /// <summary>
            /// Expiry notice: the mark passed IsCheck but IsCheckExpirationDate returned false. The
            /// offline policy can still overwrite it.
            /// </summary>
            MessageInfo = 1,
            /// <summary>
            /// Used when a problem may be passed over: missing local-module setup or an unusable
            /// reply while IsBlockNotCheckMarkChz is off, or offline policy 2.
            /// </summary>
            MessageContinue = 2,
            /// <summary>
            /// A returned code failed IsCheck; Description holds the text IsCheck produced and Data
            /// holds the rejected code object.
            /// </summary>
            ResultCheckError = 3,
            /// <summary>
            /// Set when any code in the local module's reply has IsBlocked; this is tested before
            /// the per-code checks.
            /// </summary>
            MessageBlocked = 4,
            /// <summary>
            /// The sale must stop. This covers a missing key, offline policy 1, unmatched rejected
            /// marks, and unconfigured or unusable local-module results when IsBlockNotCheckMarkChz
            /// is on (always so in the whole-operation local-module route).
            /// </summary>
            MessageError = 5
        }

        /// <summary>
        /// Свойство возвращает путь к файлу Config.json для локального модуля
        /// </summary>
        public static string PathConfig => Path.Combine(Paths.GetPathDevices, "ChzLocalModule", "Config.json");

        /// <summary>
        /// Cached local-module info shared by all instances and null until first loaded.
        /// GetTokenLocalModule loads it from Config.json and refreshes it once its ExpDate has
        /// passed, and SaveToken writes it back.
        /// </summary>
        public static LocalModuleInfo lmInfo;
        
        /// <summary>
        /// Supplies the tax-system settings, the shift-opening template and the ReqData map that
        /// successful whole-operation checks fill.
        /// </summary>
        readonly OperationData _opData;

        /// <summary>
        /// Набор данных для проверки
        /// </summary>
        readonly IEnumerable<Operation> _opItems;
        
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="opData">Данные операции</param>
        public ChzCommonHelper(OperationData opData) => _opData = opData;

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// </summary>
        /// <param name="opData">Данные операции</param>
        /// <param name="opItems">Операции для проверки</param>
        public ChzCommonHelper(OperationData opData, IEnumerable<Operation> opItems)
        {
            // Check(Item) never reads _opItems, so the one-argument constructor is enough for it;
            // Check() returns Failed when _opItems is null or empty.
            _opData = opData;

            _opItems = opItems;
        }

        #region Static

        /// <summary>
        /// Keyed by tax-system code and consulted by TryGetAuthKey only when the global ChZ_AuthKey
        /// is blank. An entry's Key is the online auth key and its Data is handed to the local
        /// module. This class only reads it.
        /// </summary>
        public static Dictionary<int, ItemObject> Tokens = new Dictionary<int, ItemObject>();

        #endregion

        #region Common

        /// <summary>
        /// Получить словарь с ключом кода СНО и списком кодов марок присутствующих в операциях
        /// </summary>
        /// <returns>Словарь с ключом кода СНО и списком кодов марок присутствующих в операциях</returns>
        Dictionary<int, List<string>> GetMarkForCheck()
        {
            // Groups marks by tax system so each group can be sent in one request with that
            // system's key. Example: A (code 1, marks a1, a2), B (code 2, mark b1) and C (code 1,
            // mark c1) give {1: [a1, a2, c1], 2: [b1]}. Marks are not de-duplicated, and an
            // operation with no marked goods yields an empty map.
            var codeDictionary = new Dictionary<int, List<string>>();

            // _opItems must be non-null here; Check() returns before calling this when it is null
            // or empty.
            foreach (var item in _opItems)
            {
                if (MarkProduction.IsCheckMarkChz(item))
                {
                    // The code picked here decides which auth key or token entry will check this
                    // item's marks.
                    int code = TaxSystemCode(item.Good);

                    if (codeDictionary.TryGetValue(code, out var listMarks))
                    {
                        // Existing group: append, keeping marks in operation order.
                        listMarks.AddRange(item.Marks.Select(m => m.SafeMark));
                    }
                    else
                    {
                        var newListMarks = new List<string>();
                        newListMarks.AddRange(item.Marks.Select(m => m.SafeMark));
                        codeDictionary.Add(code, newListMarks);
                    }
                }
            }

            return codeDictionary;
        }

        /// <summary>
        /// Chooses the tax-system code in priority order: a non-zero SelectedTaxSystem wins, then a
        /// non-zero organization TaxSystemID, then the good's own property. Example: organization
        /// 0, good 4, selected 0 gives 4; organization 2, good 4, selected 8 gives 8.
        /// </summary>
        int TaxSystemCode(Good_v3 good)
        {
            int code = _opData.Organization.TaxSystemID == 0 ? good.Property.TaxSystem : _opData.Organization.TaxSystemID;
            code = _opData.SelectedTaxSystem == 0 ? code : _opData.SelectedTaxSystem;
            return code;
        }

        /// <summary>
        /// Returns the global ChZ_AuthKey when it is non-blank, leaving itemObject null. Otherwise
        /// it uses the Key of the Tokens entry for the tax system and returns false if there is
        /// none. A set global key therefore always succeeds, and the local module then receives
        /// null Data.
        /// </summary>
        bool TryGetAuthKey(int taxSystem, out string authKey, out ItemObject itemObject)
        {
            authKey = CurrentSettings_v2.ChZ_AuthKey;
            itemObject = null;

            if (string.IsNullOrWhiteSpace(authKey))
            {
                if (!Tokens.TryGetValue(taxSystem, out itemObject))
                {
                    return false; 
                }
                authKey = itemObject.Key;
            }

            return true;
        }

        /// <summary>
        /// Writes lmInfo to the given path as indented JSON and does nothing while lmInfo is null.
        /// Errors are logged and swallowed, so a failed write does not stop the check that
        /// triggered it.
        /// </summary>
        void SaveToken(string path)
        {
            try
            {
                if (lmInfo == null)
                    return;
                
                string data = lmInfo.ToSerializeJson(Formatting.Indented);
                File.WriteAllText(path, data);
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.SaveToken]");
            }
        }
        
        /// <summary>
        /// Brings lmInfo up to date before a local-module fallback. It reads Config.json on first
        /// use and asks Tspiot.GetLocalModuleInfo for fresh data when the file is missing,
        /// unreadable or expired. Nothing is returned; exceptions are logged, and the caller
        /// proceeds with whatever lmInfo then holds.
        /// </summary>
        void GetTokenLocalModule()
        {
            try
            {
                // Builds the same path as PathConfig, but passes the directory through
                // Paths.CheckPath first.
                string path = Paths.CheckPath(Path.Combine(Paths.GetPathDevices, "ChzLocalModule"));
                path = Path.Combine(path, "Config.json");
                
                // The disk is read only while nothing is cached; later calls only run the expiry
                // test below.
                if (lmInfo == null)
                {
                    var file = new FileInfo(path);
                    if (!file.Exists)
                    {
                        // No file yet: request fresh info and save it. The expiry test is skipped
                        // on this path.
                        if (!Tspiot.GetLocalModuleInfo())
                            return;
                        SaveToken(path);
                        
                        return;
                    }

                    // A file that deserializes to null is treated like a missing one.
                    var lm = File.ReadAllText(path).ToDeSerializeJson<LocalModuleInfo>();

                    if (lm == null)
                    {
                        if (!Tspiot.GetLocalModuleInfo())
                            return;
                        SaveToken(path);
                        
                        return;
                    }
                    
                    lmInfo = lm;
                }

                // Still valid, so the cached info is kept. An ExpDate equal to or before now falls
                // through to a refresh.
                if (lmInfo.ExpDate > DateTime.Now)
                    return;
                
                // If the refresh fails, nothing is saved and the expired info stays in lmInfo.
                if (!Tspiot.GetLocalModuleInfo())
                    return;
                SaveToken(path);
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.GetTokenLocalModule]");
            }
        }

        #endregion

        #region Check Item

        /// <summary>
        /// Checks one item's mark as it is added. Only TypeCheckMarkChZ value 2 triggers a check;
        /// any other value, or an item that MarkProduction.IsCheckMarkChz excludes, passes at once
        /// with IsResult true. Nothing is recorded in ReqData on this path.
        /// </summary>
        public UniversalResponse Check(Item item)
        {
            UniversalResponse uResponse = new UniversalResponse();

            if (CurrentSettings_v2.TypeCheckMarkChZ != 2) // 2 - Через ЛМ или ОИСМ
            {
                uResponse.IsResult = true;
                return uResponse;
            }

            if (!MarkProduction.IsCheckMarkChz(item))
            { 
                uResponse.IsResult = true;
                return uResponse;
            }

            // Without Tspiot the online check runs first. Only a StatusCode of Failed, set when
            // the request itself fails, sends the item to the local module. The missing-key and
            // rejected-mark branches do not set Failed and are returned as they are.
            if (!Tspiot.IsAny)
            {
                uResponse = this.CheckOnline(item);

                // При ошибке проверки через онлайн проверку - выполняем проверку по ЛМ если он есть.
                if (!uResponse.IsResult && uResponse.StatusCode == EStatusCode.Failed)
                    return this.CheckViaLocalModule(item);

                return uResponse;
            }
            
            // Tspiot route: a Failed result, from a shift that could not be opened or a failed
            // Tspiot check, refreshes the local-module info before the local-module attempt.
            uResponse = this.CheckViaTspiot(item);
            
            if (!uResponse.IsResult && uResponse.StatusCode == EStatusCode.Failed)
            {
                GetTokenLocalModule();
                return this.CheckViaLocalModule(item);
            }

            return uResponse;
        }

        /// <summary>
        /// Applies the TypeOfflineCheckMarkChZ setting to an offline check. Value 1 gives
        /// MessageError and value 2 gives MessageContinue; both overwrite CustomCode and
        /// Description, including any expiry notice, and return true so the caller returns with
        /// IsResult still false. Any other value returns false and the check goes on to succeed.
        /// </summary>
        private bool ApplyOfflineCheckPolicy(UniversalResponse uResponse)
        {
            switch (CurrentSettings_v2.TypeOfflineCheckMarkChZ)
            {
                case 1: // Запрет продажи
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + "Проверка марки выполнена оффлайн. Добавление товара запрещено настройкой.";
                    AppLogs.Warning(uResponse.Description);
                    return true;

                case 2: // Предупреждение без проверки
                    uResponse.CustomCode = (int)ESpecialCode.MessageContinue;
                    uResponse.Description = uResponse.Header + "Проверка марки выполнена оффлайн. Проверьте срок годности товара самостоятельно.";
                    AppLogs.Info(uResponse.Description);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Single-mark local-module check. IsCheck always gets the offline flag here and the
        /// offline policy is always consulted, so with policy 1 or 2 this route never returns
        /// IsResult true.
        /// </summary>
        UniversalResponse CheckViaLocalModule(Item item)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = string.Format("{0} [{1}]. ", Lang.ЧестныйЗнак, Lang.ЛокальныйМодуль);
            try
            {
                if (!LmChzHelper.IsAny)
                {
                    // IsBlockNotCheckMarkChz chooses between stopping and continuing; the same
                    // choice is made below when the module call fails or its reply is unusable.
                    uResponse.CustomCode = CurrentSettings_v2.IsBlockNotCheckMarkChz ? (int)ESpecialCode.MessageError : (int)ESpecialCode.MessageContinue;
                    uResponse.Description = uResponse.Header + "Не выполнена настройка для проверки марок.";
                    AppLogs.Warning(uResponse.Description);
                    return uResponse;
                }

                var listMarks = new List<string>() { item.Mark.SafeMark };

                // The auth key is not used on this route; only the token entry's Data is passed,
                // which is null when the global key is set.
                if (!TryGetAuthKey(TaxSystemCode(item.Good), out var authKey, out var itemObject))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + Lang.НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден;
                    return uResponse;
                }

                AppLogs.Info(uResponse.Header + "Попытка проверки марки.");

                if (!LmChzHelper.Check(itemObject?.Data, listMarks, out var dataJson))
                {
                    uResponse.CustomCode = CurrentSettings_v2.IsBlockNotCheckMarkChz ? (int)ESpecialCode.MessageError : (int)ESpecialCode.MessageContinue;
                    uResponse.Description = uResponse.Header + string.Format(Lang.МаркированныйТовар0НеПрошёлПроверкуВЧестномЗнаке, item.Good.DisplayName) + Lang.НеУдалосьПолучитьСостояние;
                    return uResponse;
                }

                var resp = dataJson.ToDeSerializeJson<ResponseLocalCheckMark>();
                // Only the first Results entry is read, and it must carry at least one code; this
                // guard also makes the Results[0] accesses below safe from null.
                if (resp == null || resp.Results == null || resp.Results.Length == 0 || resp.Results[0].Codes == null || resp.Results[0].Codes.Length == 0)
                {
                    uResponse.CustomCode = CurrentSettings_v2.IsBlockNotCheckMarkChz ? (int)ESpecialCode.MessageError : (int)ESpecialCode.MessageContinue;
                    uResponse.Description = uResponse.Header + $"Получен некорректный ответ при проверке маркированного товара [{item.Good.DisplayName}].";
                    return uResponse;
                }

                // Blocked marks are reported before any per-code check and take precedence over
                // every other outcome.
                if (resp.Results[0].Codes.Any(b => b.IsBlocked))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageBlocked;
                    uResponse.Description = uResponse.Header + $"Маркированный товар [{item.Good.DisplayName}] не прошёл проверку. Товар заблокирован по решению ОГВ.";
                    return uResponse;
                }

                var codes = resp?.Results[0]?.Codes;
                var reqId = resp?.Results[0]?.ReqId;
                var time = resp.Results[0].ReqTimestamp;
                var resultCode = $", ЛМ: {resp?.Results[0]?.Inst}, Версия: {resp?.Results[0]?.Version}";
                string descr = default;
                // The first code failing IsCheck ends the method. An expiry notice does not, so
                // with several expiring codes the last code's date is kept.
                foreach (var checkMark in codes)
                {
                    if (checkMark.IsCheck(ref descr, true))
                    {
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        
                        return uResponse;
                    }

                    if (!checkMark.IsCheckExpirationDate())
                    {
                        uResponse.CustomCode = (int)ESpecialCode.MessageInfo;
                        uResponse.Description = $"Срок годности [{ item.Good.DisplayName}] истекает [{checkMark.ExpireDate}].";
                    }
                }

                // Если проверка оффлайн - применяем действия согласно настройкам
                if (ApplyOfflineCheckPolicy(uResponse))
                {
                    return uResponse;
                }

                // Reached only when the offline policy did not apply; a MessageInfo expiry notice
                // set above stays in the successful response.
                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;

                // The success line carries request id, timestamp and module instance and version,
                // and goes to both the application log and the diagnostic log.
                string log = uResponse.Header + $"Проверка марки [{item.Mark.SafeMark}] пройдена. Идентификатор проверки: {reqId}, штамп времени: {time}" + resultCode;
                ApplicationLog.AddWithSource(log, Lang.ЧестныйЗнак);
                AppLogs.Info(log);

                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckViaLocalModule]");
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = $"Товар [{item.Good.DisplayName}] не прошёл проверку. Возникла неопознанная ошибка.";
                return uResponse;
            }
        }

        /// <summary>
        /// Single-mark check through Tspiot. The shift is forced open first; if that fails, the
        /// template's Response text becomes the Description and the status is Failed, which sends
        /// Check(Item) to the local module.
        /// </summary>
        UniversalResponse CheckViaTspiot(Item item)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = Lang.ЧестныйЗнак + " [ТС ПИоТ]. ";
            try
            {
                var listMarks = new List<string>() { item.Mark.SafeMark };

                AppLogs.Info($"{uResponse.Header}Проверка состояния смены.");
                var dataTemplate = new DataTemplate() { opData = _opData };

                if (!PrinterService.ForcedOpenShift(dataTemplate))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    uResponse.Description = dataTemplate.Response;
                    return uResponse;
                }

                AppLogs.Info(uResponse.Header + "Попытка проверки марки.");

                // A failed Tspiot call sets only StatusCode Failed with no Description, so the
                // local-module fallback supplies the message the caller sees.
                if (!Tspiot.Check(listMarks, out TspiotResponse resultCheck))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    return uResponse;
                }

                string descr = default;
                foreach (var checkMark in resultCheck.Codes)
                {
                    // Tspiot reports whether its answer was offline; the flag goes to IsCheck and
                    // decides below whether the offline policy is consulted.
                    if (checkMark.IsCheck(ref descr, resultCheck.IsOffline))
                    {
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        return uResponse;
                    }

                    if (!checkMark.IsCheckExpirationDate())
                    {
                        uResponse.CustomCode = (int)ESpecialCode.MessageInfo;
                        uResponse.Description = $"Срок годности [{ item.Good.DisplayName}] истекает [{checkMark.ExpireDate}].";
                    }
                }

                // Если проверка оффлайн - применяем действия согласно настройкам
                if (resultCheck.IsOffline && ApplyOfflineCheckPolicy(uResponse))
                {
                    return uResponse;
                }

                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;

                // ReqData from Tspiot is only logged here; the per-item route does not store it in
                // the operation.
                string temp = $"{Lang.ЧестныйЗнак}. Проверка марки [{item.Mark.SafeMark}] в сервисе пройдена. Результат проверки: {resultCheck.ReqData}";
                ApplicationLog.AddWithSource(temp, Lang.ЧестныйЗнак);
                AppLogs.Info(temp);

                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckViaTspiot]");
                // StatusCode Exception is not Failed, so an exception here does not trigger the
                // local-module fallback in Check(Item).
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = $"Товар [{item.Good.DisplayName}] не прошёл проверку. Возникла неопознанная ошибка.";
                return uResponse;
            }
        }

        /// <summary>
        /// Single-mark online check using the key chosen for the good's tax system. A missing key
        /// returns MessageError without Failed, so Check(Item) does not try the local module; a
        /// failed request returns Failed, which does.
        /// </summary>
        UniversalResponse CheckOnline(Item item)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = Lang.ЧестныйЗнак + ". [Онлайн проверка]. ";

            string descr = default;
            try
            {
                if (!TryGetAuthKey(TaxSystemCode(item.Good), out var authKey, out var itemObject))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + Lang.НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден;
                    return uResponse;
                }

                var chZMethods = new ChZMethods(authKey);

                var listMarks = new List<string>() { item.Mark.SafeMark };
                // The discarded bool out value and _opData are only passed through; the JSON text
                // is all this method uses.
                if (!chZMethods.GetExciseInfoKKT(listMarks, out var dataJson, out bool _, _opData))
                {
                    uResponse.StatusCode = EStatusCode.Failed;

                    return uResponse;
                }

                var resp = dataJson.ToDeSerializeJson<ResponseCheckMark>();
                var codes = resp?.Codes;
                var reqId = resp?.ReqId;
                // A null reply would give timestamp 0, though such a reply is rejected just below.
                var time = resp?.ReqTimestamp ?? 0;

                if (resp == null || resp.Codes == null || resp.Codes.Length == 0)
                {
                    uResponse.CustomCode = CurrentSettings_v2.IsBlockNotCheckMarkChz ? (int)ESpecialCode.MessageError : (int)ESpecialCode.MessageContinue;
                    uResponse.Description = uResponse.Header+ $"Получен некорректный ответ при проверке маркированного товара [{item.Good.DisplayName}].";
                    return uResponse;
                }

                foreach (var checkMark in codes)
                {
                    // IsCheck is called without the offline argument here, unlike on the Tspiot
                    // and local-module routes.
                    if (checkMark.IsCheck(ref descr))
                    {
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        return uResponse;
                    }

                    if (!checkMark.IsCheckExpirationDate())
                    {
                        uResponse.CustomCode = (int)ESpecialCode.MessageInfo;
                        uResponse.Description = $"Срок годности [{ item.Good.DisplayName}] истекает [{checkMark.ExpireDate}].";
                    }
                }

                uResponse.IsResult = true;

                string log = uResponse.Header + $"Проверка марки [{item.Mark.SafeMark}] пройдена. Идентификатор проверки: {reqId}, штамп времени: {time}";
                ApplicationLog.AddWithSource(log, Lang.ЧестныйЗнак);
                AppLogs.Info(log);

                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckOnline]");
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = $"Товар [{item.Good.DisplayName}] не прошёл проверку. Возникла неопознанная ошибка.";
                return uResponse;
            }
        }

        #endregion

        #region Check Sale

        /// <summary>
        /// Проверка марок всех операций, сгруппированных по СНО
        /// </summary>
        /// <returns>Результат проверки</returns>
        public UniversalResponse Check()
        {
            // Whole-operation check. TypeCheckMarkChZ 0 and purchase operations pass at once. Any
            // other setting value proceeds, unlike Check(Item), which needs exactly 2.
            UniversalResponse uResponse = new UniversalResponse();

            if (CurrentSettings_v2.TypeCheckMarkChZ == 0)  // 0 - Проверка не проводится
            {
                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;
                return uResponse;
            }

            if (_opData.OperType == ECodeOperationType.Purchase) // Приход
            {
                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;
                return uResponse;
            }

            // A null or empty operation list is a failure, not a pass. This also keeps
            // GetMarkForCheck from iterating a null collection.
            if (_opItems == null || !_opItems.Any())
            {
                uResponse.StatusCode = EStatusCode.Failed;
                uResponse.Description = $"Нет данны для проверки";
                return uResponse;
            }

            var markToCheckDictionary = GetMarkForCheck();

            if (markToCheckDictionary.Count == 0) // операции с маркированным товаром в продаже отсутствуют
            {
                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;
                return uResponse;
            }

            // Groups run in the dictionary's enumeration order, and the first group that fails
            // ends the loop, leaving later groups unchecked. Each group tries online or Tspiot
            // first, then the local module on Failed only.
            foreach (var pair in markToCheckDictionary)
            {
                if (!Tspiot.IsAny)
                {
                    uResponse = this.CheckOnline(pair);

                    // При ошибке проверки через онлайн проверку - выполняем проверку по ЛМ если он есть.
                    if (!uResponse.IsResult)
                    {
                        if (uResponse.StatusCode == EStatusCode.Failed)
                        {
                            // A local-module success lets the loop move on to the next group; any
                            // other local-module result is returned.
                            uResponse = this.CheckViaLocalModule(pair);
                            if (uResponse.IsResult)
                                continue;
                            return uResponse;
                        }

                        return uResponse;
                    }
                    continue;
                }

                uResponse = this.CheckViaTspiot(pair);
                if (!uResponse.IsResult)
                {
                    if (uResponse.StatusCode == EStatusCode.Failed)
                    {
                        // As in Check(Item), the Tspiot route refreshes local-module info before
                        // falling back; the online route does not.
                        GetTokenLocalModule();
                        
                        uResponse = this.CheckViaLocalModule(pair);
                        if (uResponse.IsResult)
                            continue;
                        return uResponse;
                    }
                    
                    return uResponse;
                }
            }

            // Reached only when every group passed; the flags are set again so the result reads as
            // success whichever route handled the last group.
            uResponse.IsResult = true;
            uResponse.StatusCode = EStatusCode.Success;
            return uResponse;
        }

        /// <summary>
        /// Group local-module check. Unlike the single-item version it answers every problem with
        /// MessageError, checks no expiry dates and applies no offline policy. On success it
        /// records the request in ReqData.
        /// </summary>
        UniversalResponse CheckViaLocalModule(KeyValuePair<int, List<string>> markToCheck)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = string.Format("{0} [{1}]. ", Lang.ЧестныйЗнак, Lang.ЛокальныйМодуль);
            try
            {
                if (!LmChzHelper.IsAny)
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + "Не выполнена настройка для проверки марок.";
                    AppLogs.Warning(uResponse.Description);
                    return uResponse;
                }

                if (!TryGetAuthKey(markToCheck.Key, out var authKey, out var itemObject))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + Lang.НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден;
                    return uResponse;
                }

                AppLogs.Info(uResponse.Header + "Попытка проверки марки.");

                // A failed module call is also marked Failed, but Check() has no further fallback
                // after this route.
                if (!LmChzHelper.Check(itemObject?.Data, markToCheck.Value, out var dataJson))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + "Маркированные товары не прошли проверку. " + Lang.НеУдалосьПолучитьСостояние;
                    return uResponse;
                }

                var resp = dataJson.ToDeSerializeJson<ResponseLocalCheckMark>();
                if (resp == null || resp.Results == null || resp.Results.Length == 0 || resp.Results[0].Codes == null || resp.Results[0].Codes.Length == 0)
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + $"Получен некорректный ответ при проверке маркированных товаров.";
                    return uResponse;
                }

                if (resp.Results[0].Codes.Any(b => b.IsBlocked))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageBlocked;
                    uResponse.Description = uResponse.Header + $"Маркированные товары не прошли проверку. Товар заблокирован по решению ОГВ.";
                    return uResponse;
                }

                var codes = resp?.Results[0]?.Codes;
                var reqId = resp?.Results[0]?.ReqId;
                var time = resp.Results[0].ReqTimestamp;
                var resultCode = $", ЛМ: {resp?.Results[0]?.Inst}, Версия: {resp?.Results[0]?.Version}";
                string descr = default;
                foreach (var checkMark in codes)
                {
                    // The rejected code is mapped back to its operation by comparing SafeMark with
                    // the returned CIS, so Note can name the good. If no operation matches, a
                    // generic MessageError is returned instead.
                    if (checkMark.IsCheck(ref descr, true))
                    {
                        var item = _opItems.FirstOrDefault(o => o.Marks != null && o.Marks.Any(m => m.SafeMark.Equals(checkMark.CIS)));
                        if (item == null)
                        {
                            uResponse.CustomCode = (int)ESpecialCode.MessageError;
                            uResponse.Description = Lang.МаркированныеТоварыНеПрошлиПроверку + $"Возникла неопознанная ошибка.";

                            return uResponse;
                        }
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        uResponse.Note = item.Good.DisplayName;
                        return uResponse;
                    }
                }

                // ReqData keeps one entry per tax system; an existing entry, such as one from an
                // earlier Check() on the same operation data, is kept rather than replaced. The
                // value is UUID=<id>&Time=<timestamp> followed by the module instance and version.
                if (!_opData.ReqData.ContainsKey(markToCheck.Key))
                {
                    _opData.ReqData.Add(markToCheck.Key, $"UUID={reqId}&Time={time}" + resultCode);
                }

                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;

                string log = uResponse.Header + $"Проверка марок пройдена. Идентификатор проверки: {reqId}, штамп времени: {time}" + resultCode;
                ApplicationLog.AddWithSource(log, Lang.ЧестныйЗнак);
                AppLogs.Info(log);

                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckViaLocalModule]");
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = Lang.ТоварыНеПрошлиПроверкуВозниклаНеопознаннаяОшибка;
                return uResponse;
            }
        }
        
        /// <summary>
        /// Group check through Tspiot after forcing the shift open. It passes Tspiot's offline flag
        /// to IsCheck but applies no offline policy, and stores Tspiot's ReqData text under the
        /// tax-system key.
        /// </summary>
        UniversalResponse CheckViaTspiot(KeyValuePair<int, List<string>> markToCheck)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = Lang.ЧестныйЗнак + " [ТС ПИоТ]. ";
            try
            {
                AppLogs.Info($"{uResponse.Header}Проверка состояния смены.");
                var dataTemplate = new DataTemplate() { opData = _opData };

                if (!PrinterService.ForcedOpenShift(dataTemplate))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    uResponse.Description = dataTemplate.Response;
                    return uResponse;
                }

                if (!Tspiot.Check(markToCheck.Value, out TspiotResponse resultCheck))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    return uResponse;
                }

                string descr = default;
                foreach (var checkMark in resultCheck.Codes)
                {
                    if (checkMark.IsCheck(ref descr, resultCheck.IsOffline))
                    {
                        // The CIS is compared against both SafeMark and SafeMarkKI of each mark;
                        // no Note is set here, unlike the other group routes.
                        if (_opItems.FirstOrDefault(o => o.Marks != null 
                        && (o.Marks.Any(m => m.SafeMark.Equals(checkMark.CIS)) || o.Marks.Any(m => m.SafeMarkKI.Equals(checkMark.CIS)))) == null)
                        {
                            uResponse.CustomCode = (int)ESpecialCode.MessageError;
                            uResponse.Description = Lang.МаркированныеТоварыНеПрошлиПроверку + $"Возникла неопознанная ошибка.";

                            return uResponse;
                        }
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        return uResponse;
                    }
                }

                // Tspiot's ReqData goes to the application log through a format placeholder; the
                // diagnostic log only points there.
                ApplicationLog.AddWithSource("Проверка марок в сервисе пройдена. Результат проверки: {0}", Lang.ЧестныйЗнак, resultCheck.ReqData);
                AppLogs.Info(uResponse.Header + "Проверка марок пройдена. Идентификаторы проверки доступны в журнале действий.");

                if (!_opData.ReqData.ContainsKey(markToCheck.Key))
                {
                    _opData.ReqData.Add(markToCheck.Key, resultCheck.ReqData);
                }

                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;
                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckViaTspiot]");
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = Lang.ТоварыНеПрошлиПроверкуВозниклаНеопознаннаяОшибка;
                return uResponse;
            }
        }

        /// <summary>
        /// Group online check: all marks of one tax system go in a single request with that
        /// system's key. A failed request returns Failed so Check() tries the local module; a
        /// missing key or unusable reply returns MessageError without Failed and stops the sale.
        /// </summary>
        UniversalResponse CheckOnline(KeyValuePair<int, List<string>> markToCheck)
        {
            var uResponse = new UniversalResponse();
            uResponse.Header = Lang.ЧестныйЗнак + ". [Онлайн проверка]. ";

            string descr = default;
            try
            {
                if (!TryGetAuthKey(markToCheck.Key, out var authKey, out var itemObject))
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + Lang.НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден;
                    return uResponse;
                }

                var chZMethods = new ChZMethods(authKey);

                if (!chZMethods.GetExciseInfoKKT(markToCheck.Value, out var dataJson, out bool _, _opData))
                {
                    uResponse.StatusCode = EStatusCode.Failed;
                    return uResponse;
                }

                var resp = dataJson.ToDeSerializeJson<ResponseCheckMark>();
                var codes = resp?.Codes;
                var reqId = resp?.ReqId;
                var time = resp?.ReqTimestamp ?? 0;

                if (resp == null || resp.Codes == null || resp.Codes.Length == 0)
                {
                    uResponse.CustomCode = (int)ESpecialCode.MessageError;
                    uResponse.Description = uResponse.Header + $"Получен некорректный ответ при проверке маркированных товаров.";
                    return uResponse;
                }

                foreach (var checkMark in codes)
                {
                    // The first rejected code ends the loop and is mapped back to its operation by
                    // SafeMark to fill Note with the good's name.
                    if (checkMark.IsCheck(ref descr))
                    {
                        var item = _opItems.FirstOrDefault(o => o.Marks != null && o.Marks.Any(m => m.SafeMark.Equals(checkMark.CIS)));
                        if (item == null)
                        {
                            uResponse.CustomCode = (int)ESpecialCode.MessageError;
                            uResponse.Description = Lang.МаркированныеТоварыНеПрошлиПроверку + $"Возникла неопознанная ошибка.";

                            return uResponse;
                        }
                        uResponse.CustomCode = (int)ESpecialCode.ResultCheckError;
                        uResponse.Description = descr;
                        uResponse.Data = checkMark;
                        uResponse.Note = item.Good.DisplayName;
                        return uResponse;
                    }
                }

                ApplicationLog.AddWithSource("Проверка марок в сервисе пройдена. Идентификатор проверки: {0}, штамп времени: {1}", Lang.ЧестныйЗнак, reqId, time);
                AppLogs.Info(uResponse.Header + "Проверка марок пройдена. Идентификаторы проверки доступны в журнале действий.");

                // Stored as UUID=<reqId>&Time=<timestamp>, without the module instance and version
                // the local-module route appends.
                if (!_opData.ReqData.ContainsKey(markToCheck.Key))
                {
                    _opData.ReqData.Add(markToCheck.Key, $"UUID={reqId}&Time={time}");
                }

                uResponse.IsResult = true;
                uResponse.StatusCode = EStatusCode.Success;
                return uResponse;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, "Method [ChzCommonHelper.CheckOnline]");
                uResponse.CustomCode = (int)ESpecialCode.Exception;
                uResponse.StatusCode = EStatusCode.Exception;
                uResponse.Description = Lang.ТоварыНеПрошлиПроверкуВозниклаНеопознаннаяОшибка;
                return uResponse;
            }
        }

        #endregion
    }
}
