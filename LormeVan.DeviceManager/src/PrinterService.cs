using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Управление фискальными регистраторами и шаблонами чеков.
    /// </summary>
    public static class PrinterService
    {
        /// <summary>
        /// Шаблоны чеков.
        /// </summary>
        public static List<TemplateReceipt> AllTemplates { get; set; } = new List<TemplateReceipt>();

        /// <summary>
        /// Guid of the bank slip template that LoadTemplates builds in code; TryGetTemplate looks
        /// up both BankSlip and NotFiscalWMedicalProducts by this value. The inline JSON in
        /// LoadTemplates repeats the same literal, so both must change together.
        /// </summary>
        public const string BankSlipGuid = "bbd1668d-03c3-4045-8a13-65ca027a202d";

        /// <summary>
        /// A new DataTable is built on every get, so each caller receives its own copy and may edit
        /// it freely. ID is typed int and Name takes the default string column type; each row pairs
        /// a driver ID with its display name, and the rows are not sorted by ID.
        /// </summary>
        public static System.Data.DataTable ModelFP
            => new System.Data.DataTable("TypesFP")
            {
                Columns = { { "ID", typeof(int) }, { "Name" } },
                Rows = {
                    { 24, "4ек ПКС (Беларусь)" },
                    { 28, "4ек ПКС 2.0 (Беларусь)" },
                    { 10, "АЛЬФА-TK-Ф (ФФД 1.2)" },
                    { 23, "Daisy (ქართული)" },
                    { 33, "E-POS (Узбекистан)" },
                    { 14, "Epson ESC/POS" },
                    { 19, "АЛЬФА-TK-Ф (ФФД 1.05)" },
                    { 12, "АТОЛ (WEB-сервер)" },
                    { 1, "АТОЛ ДТО 8" },
                    { 7, "АТОЛ ДТО 10 (x86)" },
                    { 20, "Кассатка (Штрих x86)" },
                    { 2, "Штрих драйвер (x86)" },
                    { 26, "Штрих СМАРТПОС-Ф (x86)" },
                    { 3, "ПОРТ" },
                    { 16, "ПОРТ (Казахстан)" },
                    { 4, "Меркурий 119Ф" },
                    { 9, "Меркурий 115Ф/130Ф/180Ф/185Ф" },
                    { 21, "НЕВА-03Ф (x86)" },
                    { 32, "ПРИМ (AzimuthDriver)" },
                    { 31, "РР-Электро" },
                    { 5, "Титан-А" },
                    { 6, "Вики Принт (Пирит)" },
                    { 25, "Вики Принт (VikiDriver)" },
                    { 8, "Стандартный принтер (57 мм)" },
                    { 13, "Стандартный принтер (80 мм)" },
                    { 11, "Феликс-РМФ" },
                    { 15, "Фиктивная касса" },
                    { 17, "iKassa TSRV 1.0 (Беларусь)" },
                    { 29, "iKassa TSRV 2.0 (Беларусь)" },
                    { 22, "iKassa SmartX 1.0 (Беларусь)" },
                    { 30, "iKassa SmartX 2.0 (Беларусь)" },
                    { 27, "iKassa.Cloud (Беларусь)" },
                    { 18, "TeltaRex PDF" }
                },
            };

        /// <summary>
        /// Собрать набор шаблонов для активной группы печати устройства.
        /// </summary>
        public static List<TemplateReceipt> ResolveTemplates(PrinterDevice printer)
        {
            // Returns an empty list for a null printer and for any GroupID outside the three print
            // groups, so callers never get null. Each slot adds at most one entry, in the order
            // Sale, NotFiscal, Precheque, ServiceApplicationPOS, FixationSlip, GoodReceipt, so a
            // lookup by Type finds at most one match.
            var templates = new List<TemplateReceipt>();
            if (printer == null) return templates;

            switch (printer.GroupID)
            {
                case EDeviceType.FiscalPrinter:
                case EDeviceType.NotFiscalPrinter:
                case EDeviceType.LinkedDevice:
                    // Only the Sale slot ignores one fixed Guid, which is treated as no
                    // assignment. A printer whose sale template equals it gets no Sale entry, so
                    // PrintSale passes a null template to Get, and the Default fallback in
                    // TryGetTemplate has no Sale entry to fall back to.
                    AddAssignedTemplate(templates, printer.Template, EReceiptTemplateType.Sale, skipDefaultGuid: true);
                    AddAssignedTemplate(templates, printer.TemplateNotFiscal, EReceiptTemplateType.NotFiscal);
                    AddAssignedTemplate(templates, printer.TemplatePrecheque, EReceiptTemplateType.Precheque);
                    AddAssignedTemplate(templates, printer.TemplateService, EReceiptTemplateType.ServiceApplicationPOS);
                    AddAssignedTemplate(templates, printer.TemplateFixation, EReceiptTemplateType.FixationSlip);
                    AddAssignedTemplate(templates, printer.TemplateGoodReceipt, EReceiptTemplateType.GoodReceipt);
                    break;
            }
            return templates;
        }

        /// <summary>
        /// Найти или завести один слот шаблона в локальном списке.
        /// </summary>
        private static void AddAssignedTemplate(List<TemplateReceipt> templates,
                                                string templateGuid,
                                                EReceiptTemplateType type,
                                                bool skipDefaultGuid = false)
        {
            // A blank Guid means the slot is unassigned. A Guid missing from AllTemplates is
            // skipped without a log entry, so the list returned by ResolveTemplates can hold fewer
            // than six entries.
            if (string.IsNullOrWhiteSpace(templateGuid)) return;
            if (skipDefaultGuid && templateGuid.Equals("ced0c1ff-79e8-46ac-aaf8-9d3d29570bc6")) return;

            // AllTemplates starts as an empty list, so before LoadTemplates runs every lookup
            // fails and no slot is filled. If two loaded files share a Guid, the one read first
            // wins.
            TemplateReceipt found = AllTemplates?.FirstOrDefault(t => t.Guid == templateGuid);
            if (found == null) return;

            // Это один и тот же шаблон, который будет дополнительно переопределен на Type
            // Клонируем, чтобы не перетирать глобальный
            var copy = (TemplateReceipt)found.Clone();
            copy.Type = type;
            templates.Add(copy);
        }
        #region CheckAndPrepareValues
        /// <summary>
        /// Pre-print gate used by PrintSale. Returning true lets printing go on; false blocks it
        /// and leaves the reason in data.Response. The settings checks run first, then the item
        /// checks, then device and organization checks, so organization data is validated only for
        /// Belarus sales that contain alcohol while the AlcoholeSaleNotUTM setting is off.
        /// </summary>
        public static bool CheckDataUtm(DataTemplate data)
        {
            if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Belarus)
            {
                return true;
            }

            if (CurrentSettings_v2.AlcoholeSaleNotUTM)
            {
                return true;
            }

            // An operation with no print items passes, because there is nothing to send.
            if (data.opData.PrintItems.Count == 0)
                return true;

            // Only lines whose good has the Alcohol subtype trigger the UTM requirements; any
            // other mix of goods passes.
            if (!data.opData.PrintItems.Any(i => i.Good.Property.GoodSubType == EGoodSubType.Alcohol))
                return true;

            // Only the first active UtmDevice flagged UseUTMSale is used; other UTM devices are
            // ignored.
            UtmDevice utmOperationSale = DevicesRegistry.OfTypeActive<UtmDevice>()
                .FirstOrDefault(d => d.UseUTMSale);
            // No eligible UTM device blocks the sale, and the message is both logged and returned
            // to the caller through data.Response.
            if (utmOperationSale == null)
            {
                data.Response = AppLogs.MessageLog("Отправка в УТМ не возможна. УТМ не добавлен или не отмечена опция использовать для продажи", ELogStatus.Error, false);
                return false;
            }

            // A device without a Connection yields an empty address, which does not equal the
            // literal below, so validation goes on.
            var addrUtm = utmOperationSale.Connection?.ToAddress() ?? string.Empty;

            // When the UTM address equals this fixed literal, the organization and serial checks
            // are skipped and the sale is allowed.
            if (addrUtm.Equals("255.255.255.255:8080"))
            {
                return true;
            }

            // Messages are accumulated rather than returned one by one, so the user sees every
            // missing field at once; for example, a missing tax number and a missing serial number
            // give two lines in a single message.
            string response = string.Empty;
            if (string.IsNullOrWhiteSpace(data.opData.Organization.IdentityNumber))
            {
                response = "Не указан ИНН организации.\n";
            }
            if (string.IsNullOrWhiteSpace(data.opData.Organization.TaxNumber))
            {
                response += "Не указан КПП организации.\n";
            }
            if (string.IsNullOrWhiteSpace(data.opData.Organization.Address))
            {
                response += "Не заполнен фактический адрес организации.\n";
            }
            // DeviceSerialNumber is filled by PrintSale from printer.SerialNumber just before this
            // check runs, so a register without a configured serial fails here.
            if (string.IsNullOrWhiteSpace(data.DeviceSerialNumber))
            {
                response += "Для ФР не указан серийный номер.\n";
            }

            // Any accumulated text blocks printing and is prefixed with a note that the operation
            // was not recorded.
            if (response != string.Empty)
            {
                data.Response = AppLogs.MessageLog("Чек не был распечатан операция не записана!\n" + response, ELogStatus.Error, false);
                return false;
            }

            return true;
        }
        #endregion

        #region FP

        /// <summary>
        /// Each call re-queries the registry lazily; callers that need a stable set, or need to
        /// iterate twice, call ToList first.
        /// </summary>
        public static IEnumerable<PrinterDevice> ActiveFiscalPrinters()
            => DevicesRegistry.OfTypeActive<PrinterDevice>().Where(d => d.GroupID == EDeviceType.FiscalPrinter);

        public static IEnumerable<PrinterDevice> ActiveKitchenPrinters()
            => DevicesRegistry.OfTypeActive<PrinterDevice>().Where(d => d.GroupID == EDeviceType.NotFiscalPrinter);

        public static IEnumerable<PrinterDevice> ActiveLinkedPrinters()
            => DevicesRegistry.OfTypeActive<PrinterDevice>().Where(d => d.GroupID == EDeviceType.LinkedDevice);

        /// <summary>
        /// Returns whatever the registry returns for the Guid, with no check on Status; FindLinked
        /// adds that check.
        /// </summary>
        public static PrinterDevice FindByGuid(string guid)
            => DevicesRegistry.FindByGuid<PrinterDevice>(guid);

        /// <summary>
        /// Scans every registered device, not only PrinterDevice, and counts print servers but not
        /// linked devices. FiscalPrint and FiscalPrintAdv treat a false result as success with
        /// nothing to do.
        /// </summary>
        public static bool HasAnyPrintRelatedActive()
        {
            return DevicesRegistry.AllDevices.Any(d =>
                    d.Status
                    && (d.GroupID == EDeviceType.FiscalPrinter || d.GroupID == EDeviceType.PrintServer || d.GroupID == EDeviceType.NotFiscalPrinter));
        }

        /// <summary>
        /// Связанный (платежный) принтер из списка зарегистрированных устройств.
        /// </summary>
        public static PrinterDevice FindLinked(string linkedGuid)
        {
            // A blank value and "0" both mean no link. A linked device that exists but is inactive
            // is reported as null, so callers log and skip it instead of printing on it.
            if (string.IsNullOrWhiteSpace(linkedGuid) || linkedGuid == "0") return null;
            var linked = FindByGuid(linkedGuid);
            return (linked != null && linked.Status) ? linked : null;
        }

        /// <summary>
        /// A null printer, an unsupported driver and every driver except the one handled in the
        /// switch all count as success. Exceptions are logged and turn into false, and the finally
        /// block disposes the device on every path.
        /// </summary>
        public static bool SendDoc(PrinterDevice printer, DataTemplate data)
        {
            if (printer == null)
                return true;
            IFiscalPrint fp = null;
            try
            {
                // The null-coalescing only replaces the local parameter, so a caller that passed
                // null never sees the object created here.
                data ??= new DataTemplate();
                data.opData ??= new OperationData();
                SetUser(data, printer);
                fp = Get(null, data, printer);
                if (fp == null)
                    return true;
                // CountPositions is reset before each device call, as in the other print paths, so
                // a count from a previous register does not carry over.
                data.CountPositions = 0;
                switch ((EModelDevice)printer.Driver)
                {
                    // The cast relies on Get building a SmartX_v2 for this driver code, which its
                    // switch does.
                    case EModelDevice.iKassa_SmartX_v2: return ((SmartX_v2)fp).SendDoc();
                    default: return true;
                }
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, "Method [PrinterService.SendDoc]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }

        /// <summary>
        /// There is no catch here, so an exception from Get or from the device reaches the caller,
        /// including CheckDrawerOpen. An unsupported driver reports the drawer as closed.
        /// </summary>
        public static bool IsDrawerOpen(PrinterDevice printer)
        {
            if (printer == null)
                return false;
            IFiscalPrint fp = null;
            try { fp = Get(null, new DataTemplate(), printer); return fp != null && fp.IsDrawerOpen(); }
            finally { fp?.Dispose(); }
        }

        /// <summary>
        /// Any stops at the first register that reports an open drawer, so the remaining registers
        /// are not queried.
        /// </summary>
        public static bool CheckDrawerOpen()
            => ActiveFiscalPrinters().Any(IsDrawerOpen);

        /// <summary>
        /// The host is given the current response before any work starts. Registers are handled one
        /// after another, each on the thread pool, and the first failure stops the loop. A null
        /// data is allowed, because SendDoc creates its own.
        /// </summary>
        public static async Task<bool> SendDocAsync(DataTemplate data, IDeviceResponse responseHost = null)
        {
            responseHost?.SetResponse(data?.Response);
            var printers = ActiveFiscalPrinters().ToList();
            if (!printers.Any())
            {
                if (data != null) data.Response = Lang.ОтсутствуютДоступныеУстройства;
                return false;
            }
            foreach (var printer in printers)
                if (!await Task.Run(() => SendDoc(printer, data))) return false;
            return true;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Builds one text line per fiscal register with the sum of operation lines that register
        /// would print, for display when TotalSumInFP is on. Only registers without payment-type
        /// routing and with the matching IsNotFiscalPrint flag are considered.
        /// </summary>
        public static string GetTotalSumInFP(System.Windows.Forms.BindingSource bsCurrentOperation, bool isNotFiscalPrint, OperationData opData)
        {
            if (!CurrentSettings_v2.TotalSumInFP)
                return string.Empty;
            var strTotalSumArr = new System.Text.StringBuilder();

            // Operations are copied with Clone into a separate BindingSource, and the loop below
            // iterates the copies.
            var bsOperationsByTax = new System.Windows.Forms.BindingSource();
            foreach (Operation op in bsCurrentOperation)
                bsOperationsByTax.Add((Operation)op.Clone());
            bsOperationsByTax.EndEdit();

            var printers = ActiveFiscalPrinters().Where(d => d.IsNotFiscalPrint == isNotFiscalPrint && d.PayType == 0).ToList();

            bool first = true;
            foreach (var fp in printers)
            {
                string strGroups = fp.GoodGroups;
                // "0" means all groups. It is turned into an empty string, which the membership
                // test below treats as match-all.
                if (strGroups == "0")
                    strGroups = string.Empty;
                int taxSystem = fp.TaxSystem;
                // A register with TaxSystem 0 ends the whole method with an empty result,
                // discarding lines already built for earlier registers.
                if (taxSystem == 0)
                    return string.Empty;
                decimal sum = 0;
                foreach (Operation op in bsOperationsByTax)
                {
                    // Group IDs are compared as exact strings after splitting on commas; "3,7"
                    // matches goods in group 3 or 7.
                    if (Array.IndexOf(strGroups.Split(','), op.Good.GroupID.ToString()) != -1 || string.IsNullOrWhiteSpace(strGroups))
                    {
                        // Outside Belarus the tax system is not compared, and every group-matching
                        // line counts. In Belarus a line counts only when ReceiptTaxSystem for it
                        // equals the register's TaxSystem.
                        if (ReceiptTaxSystem(op, opData) == taxSystem || CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Belarus)
                            sum += op.GoodTotal;
                    }
                }
                // Registers with a zero total are left out, and a newline is placed only between
                // entries; registers A with 150 and B with 40 give "A: 150.00" then "B: 40.00" on
                // the next line.
                if (sum == 0)
                    continue;
                strTotalSumArr.Append(first ? $"{fp.Name}: {sum:f2}" : $"\n{fp.Name}: {sum:f2}");
                first = false;
            }
            return strTotalSumArr.ToString();
        }

        /// <summary>
        /// Итоговая сумма в шаблоне [TotalReceipt]. То что не втыкается не фискальный принтер или по газовски фискальный. Посчитать сумму по кассам не возможно.
        /// Что бы нам на фискальном принтере суммы не печатать.
        /// </summary>
        public static string GetSumWithoutFP(System.Windows.Forms.BindingSource bsCurrentOperation, bool isNotFiscalPrint, OperationData opData)
        {
            // Computes the part of the receipt that no active fiscal register will print, for the
            // TotalReceipt block, so the sum need not be printed on a register. A null binding
            // source or the setting being off gives an empty string.
            if (!CurrentSettings_v2.TotalSumInFP || bsCurrentOperation == null)
                return string.Empty;

            var ops = new System.Collections.Generic.List<Operation>();
            foreach (Operation op in bsCurrentOperation)
            {
                // Lines without a good, with good ID 0 or with zero quantity are not part of any
                // receipt and are dropped before summing.
                if (op?.Good == null || op.Good.ID == 0 || op.Quantity == decimal.Zero)
                    continue;
                ops.Add(op);
            }

            // Registers bound to another payment type or set to not print are excluded. A null
            // opData gives pay type 0, so only registers without pay-type routing remain.
            int selectedPayType = opData?.SelectedPayType ?? 0;
            var printers = ActiveFiscalPrinters()
                .Where(d => d.IsNotFiscalPrint == isNotFiscalPrint
                            && d.AskPrint != (int)EAskPrint.DontPrint
                            && (d.PayType == 0 || d.PayType == selectedPayType))
                .ToList();

            // When the tax system comes from the device, the decision is made for the whole
            // receipt: if any register accepts all groups or at least one line's group, the result
            // is empty; otherwise every printable line goes into the sum.
            if (CurrentSettings_v2.IsTaxSystemFromDevice)
            {
                if (printers.Any(p => PrinterOpensWholeReceipt(p, ops)))
                    return string.Empty;
                return FormatSumWithoutFP(SumPrintedLines(ops));
            }

            // Otherwise the decision is made per line. Example: lines of 100 in group 1 and 40 in
            // group 2, with one register taking groups "1" and TaxSystem 0, give "Без ФР: 40.00".
            decimal sumWithoutFP = 0;
            foreach (var op in ops)
            {
                // Lines marked NotPrintGood never reach a receipt, so they are not counted as
                // unprinted either.
                if (op.Good.Property?.NotPrintGood ?? false)
                    continue;
                if (printers.Any(p => PrinterTakesLine(p, op, opData)))
                    continue;
                sumWithoutFP += op.GoodTotal;
            }
            return FormatSumWithoutFP(sumWithoutFP);
        }

        private static decimal SumPrintedLines(System.Collections.Generic.List<Operation> ops)
        {
            // Sums every line except NotPrintGood ones; GetSumWithoutFP uses it only when no
            // register opens the receipt.
            decimal sum = 0;
            foreach (var op in ops)
                if (!(op.Good.Property?.NotPrintGood ?? false))
                    sum += op.GoodTotal;
            return sum;
        }

        private static string FormatSumWithoutFP(decimal sum)
            => sum == decimal.Zero ? string.Empty : $"Без ФР: {sum:f2}";

        /// <summary>
        /// СНО строки для выбора кассы: выбранная в операции, иначе организации, иначе товара.
        /// </summary>
        private static int ReceiptTaxSystem(Operation op, OperationData opData)
        {
            // The last non-zero source wins: the good's value, then the organization's, then the
            // operation's selection. Example: good 2, organization 0, selected 4 gives 4; with
            // selection 0 it gives 2.
            int tax = op?.Good?.Property?.TaxSystem ?? 0;
            if (opData?.Organization != null && opData.Organization.TaxSystemID != 0)
                tax = opData.Organization.TaxSystemID;
            if (opData != null && opData.SelectedTaxSystem != 0)
                tax = opData.SelectedTaxSystem;
            return tax;
        }

        /// <summary>
        /// Касса без настройки по группам берет все строки чека.
        /// </summary>
        private static bool TakesAllGroups(string groups)
            => string.IsNullOrEmpty(groups) || groups == "0";

        private static bool InPrinterGroups(Operation op, string groups)
        {
            // TakesAllGroups treats null, empty and "0" as all groups, so a register without group
            // settings accepts every line.
            if (TakesAllGroups(groups))
                return true;
            // Membership is an exact string match against each comma-separated item, the same rule
            // as the other group checks in this class.
            string groupId = op.Good.GroupID.ToString();
            foreach (string g in groups.Split(','))
                if (g == groupId)
                    return true;
            return false;
        }

        /// <summary>
        /// Является ли касса той, кто откроет чек целиком для блока Все позиции.
        /// </summary>
        private static bool PrinterOpensWholeReceipt(PrinterDevice printer, System.Collections.Generic.List<Operation> ops)
        {
            // A filtered register still opens the receipt if at least one line falls into its
            // groups. An empty line list with a filtered register gives false.
            if (TakesAllGroups(printer.GoodGroups))
                return true;
            foreach (var op in ops)
                if (InPrinterGroups(op, printer.GoodGroups))
                    return true;
            return false;
        }

        /// <summary>
        /// Попадает ли строка в чек кассы: группа товара и СНО кассы
        /// </summary>
        private static bool PrinterTakesLine(PrinterDevice printer, Operation op, OperationData opData)
        {
            // The group test comes first. A register with TaxSystem 0 then accepts any line;
            // otherwise the line's ReceiptTaxSystem must equal the register's value.
            if (!InPrinterGroups(op, printer.GoodGroups))
                return false;
            if (printer.TaxSystem == 0)
                return true;
            return ReceiptTaxSystem(op, opData) == printer.TaxSystem;
        }

        /// <summary>
        /// Проверка с устройства
        /// </summary>
        public static bool CheckTaxSystem(PrinterDevice device, DataTemplate data)
        {
            // A null device passes, so callers continue without tax filtering.
            if (device == null) return true;
            return CheckTaxSystem(device.TaxSystem, device.AskPrint, device.Name, data);
        }

        private static bool CheckTaxSystem(int taxSystem, int askPrint, string deviceName, DataTemplate data)
        {
            // data.TaxSystem is assigned before any early return, so after this call it always
            // holds the register's value, even when filtering is skipped.
            data.TaxSystem = taxSystem;
            if (CurrentSettings_v2.IsTaxSystemFromDevice)
                return true;

            // Registers set to not print, and registers with TaxSystem 0 just below, pass without
            // checking items.
            if (askPrint == ((int)EAskPrint.DontPrint))
            {
                return true;
            }

            if (data.TaxSystem == 0)
            {
                return true;
            }

            // Items are matched by their own TaxSystem. If none match, the register is skipped,
            // not failed: the caller continues with the next register, and the log entry is
            // informational.
            if (!data.opData.PrintItems.Any(d => d.TaxSystem == data.TaxSystem))
            {
                AppLogs.MessageLog($"{deviceName}. Нет товаров попадающих под выбранную СНО. Печать чека не требуется.", ELogStatus.Information, false);
                return false;
            }

            // An empty PrintGroups, which callers use for all groups, becomes "0" here.
            // ReCalcPaySum then no longer treats the register as printing everything, because "0"
            // is not blank, so payments are split for it.
            data.PrintGroups = string.IsNullOrWhiteSpace(data.PrintGroups) ? "0" : data.PrintGroups;
            return true;
        }

        public static bool CheckFP(DataTemplate data, out FiscalPrintInfo fiscalPrintInfo)
        {
            // Returns true when no register is active, or when GetInfo on every register returns
            // null; the out value is then null. At the first non-null info its Message is replaced
            // by the register name, Check is called, and false is returned, so later registers are
            // not queried.
            fiscalPrintInfo = null;
            try
            {
                var fiscalPrinters = ActiveFiscalPrinters().ToList();
                if (!fiscalPrinters.Any())
                    return true;

                foreach (PrinterDevice fiscalPrinter in fiscalPrinters)
                {
                    fiscalPrintInfo = GetInfo(fiscalPrinter, data);
                    if (fiscalPrintInfo != null)
                    {
                        fiscalPrintInfo.Message = fiscalPrinter.Name;
                        fiscalPrintInfo.Check();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, the same result as a register that
                // returned info.
                AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(CheckFP)}]", ELogStatus.Information, false, true);
                return false;
            }
        }

        public static void GetReceipts(DataTemplate data)
        {
            // Without active registers only data.Response is set. Two driver codes fetch
            // documents; the others only create and dispose a device. There is no catch, so an
            // exception stops the loop and reaches the caller.
            var fiscalPrinters = ActiveFiscalPrinters().ToList();
            if (!fiscalPrinters.Any()) { data.Response = Lang.ОтсутствуютДоступныеУстройства; return; }

            foreach (PrinterDevice fiscal in fiscalPrinters)
            {
                IFiscalPrint fiscalPrint = null;
                try
                {
                    fiscalPrint = Get(null, data, fiscal);
                    switch ((EModelDevice)fiscal.Driver)
                    {
                        case EModelDevice.Custom:
                        case EModelDevice.iKassa_SmartX_v2:
                            fiscalPrint?.GetDocs();
                            break;
                    }
                }
                finally
                {
                    fiscalPrint?.Dispose();
                }
            }
        }
        /// <summary>
        /// Печать чеков на кухонных принтерах
        /// </summary>
        public static async Task<bool> ServicePrintAsync(DataTemplate data, EReceiptTemplateType templateType = EReceiptTemplateType.Default)
        {
            // Prints on non-fiscal kitchen printers one at a time. Having no printers counts as
            // success, and each print result is ignored, so the method always returns true.
            var kitchenPrinters = ActiveKitchenPrinters().ToList();
            if (!kitchenPrinters.Any())
            {
                AppLogs.Info(Lang.НетДоступныхПринтеровДляПечати);
                return true;
            }
            AppLogs.Info("Запуск процедуры передачи данных на принтер");
            foreach (PrinterDevice printer in kitchenPrinters)
            {
                // PositionDevice is advanced before the group check, so printers that are skipped
                // still move the position forward.
                data.PositionDevice++;
                data.PrintGroups = printer.GoodGroups;
                // "0" means all groups and becomes an empty PrintGroups. Otherwise the printer is
                // skipped when no print item belongs to any of its groups.
                if (data.PrintGroups != "0")
                {
                    var groups = printer.GoodGroups.Split(',');
                    if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                    {
                        AppLogs.Info(Lang._0НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьНеТребуется, printer.Name);
                        continue;
                    }
                }
                else
                {
                    data.PrintGroups = string.Empty;
                }

                await PrintServiceDocAsync(printer, data, templateType);
            }

            return true;
        }

        #endregion

        #region Печать чека продажи по операции
        /// <summary>
        /// Чек продажи по операции
        /// </summary>
        public static async Task<bool> RequestPrinter(DataTemplate data, EReceiptTemplateType templateType = EReceiptTemplateType.Default)
        {
            // Same loop as ServicePrintAsync, but it reports progress to the operation before each
            // printer and logs whether each print succeeded. A failure is only logged, so the
            // method still returns true.
            var kitchenPrinters = ActiveKitchenPrinters().ToList();
            if (!kitchenPrinters.Any())
            {
                AppLogs.Info(Lang.НетДоступныхПринтеровДляПечати);
                return true;
            }

            foreach (var printer in kitchenPrinters)
            {
                data.PositionDevice++;
                data.PrintGroups = printer.GoodGroups;
                if (data.PrintGroups != "0")
                {
                    var groups = printer.GoodGroups.Split(',');
                    if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                    {
                        AppLogs.Info(Lang._0НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьНеТребуется, printer.Name);
                        continue;
                    }
                }
                else
                {
                    data.PrintGroups = string.Empty;
                }

                // Progress goes through opData.SetResponse with the Process code, so the front end
                // can show which printer is working.
                data.Response = "Выполняется печать на: " + printer.Name;
                data.opData.SetResponse(data.Response, EResponseCodeDevice.Process);
                if (await PrintServiceDocAsync(printer, data, templateType))
                {
                    AppLogs.Info($"{printer.Name}. Чек успешно отправлен на печать.");
                }
                else
                {
                    AppLogs.Warning($"{printer.Name}. Возникла проблема при отправке чека на печать.");
                }
            }

            return true;
        }
        #endregion

        #region Печать чеков
        /// <summary>
        /// Метод получения шаблонов
        /// </summary>
        public static void LoadTemplates()
        {
            // A new list replaces the reference before reading, so readers holding the old list
            // keep it. An exception while reading or parsing a file leaves AllTemplates holding
            // only the files read so far plus no bank slip.
            AllTemplates = new List<TemplateReceipt>();

            // Every *.json file in the template folder is loaded, in the order Directory.GetFiles
            // returns them.
            foreach (string pathReceipt in System.IO.Directory.GetFiles(Paths.GetPathTemplateReceipt, "*.json"))
            {
                TemplateReceipt template = JsonConvert.DeserializeObject<TemplateReceipt>(System.IO.File.ReadAllText(pathReceipt));
                AllTemplates.Add(template);
            }

            // The bank slip template is built in code, not read from disk, and added last. If a
            // file on disk carries the same Guid, it is found first by the Guid lookup in
            // TryGetTemplate.
            TemplateReceipt bankSlip = JsonConvert.DeserializeObject<TemplateReceipt>(@"{""Name"": ""Bank"",""Guid"": ""bbd1668d-03c3-4045-8a13-65ca027a202d"",""Language"": 0,""Header"": [{""Number"": 0,""Line"": ""[BankSlip]""}],""Detail"": [{""Number"": 0,""Line"": """"}],""Footer"": [{""Number"": 0,""Line"": """"}]}");
            // The Type is set after parsing, because the inline JSON does not carry one.
            bankSlip.Type = EReceiptTemplateType.BankSlip;
            AllTemplates.Add(bankSlip);
        }
        /// <summary>
        /// Метод для получения валидного шаблона в зависимости от подключенного устройства
        /// </summary>
        /// <param name="printer">Устройство</param>
        /// <param name="templateType">Тип шаблона</param>
        /// <param name="template">Полученный шаблон</param>
        public static bool TryGetTemplate(PrinterDevice printer, EReceiptTemplateType templateType, out TemplateReceipt template)
        {
            // template is null on every false result. Which source is used depends on the
            // requested type: printer slots, the global list, or a built-in file.
            template = null;

            var templates = ResolveTemplates(printer);

            switch (templateType)
            {
                // These types must be assigned on the printer and have no fallback; if missing,
                // the caller skips printing.
                case EReceiptTemplateType.ServiceApplicationPOS:
                case EReceiptTemplateType.FixationSlip:
                case EReceiptTemplateType.TestCheck:
                    template = templates.FirstOrDefault(t => t.Type == templateType);
                    return template != null;

                // Both types use the global bank slip by Guid and ignore the printer's slots, so
                // any printer can print them once LoadTemplates has run.
                case EReceiptTemplateType.NotFiscalWMedicalProducts:
                case EReceiptTemplateType.BankSlip:
                    template = AllTemplates?.FirstOrDefault(t => t.Guid == BankSlipGuid);
                    return template != null;

                // A template assigned on the printer wins; otherwise the built-in file is tried.
                case EReceiptTemplateType.GoodReceipt:
                    template = templates.FirstOrDefault(t => t.Type == templateType);
                    return template != null || TryLoadBuiltinTemplate(templateType, out template);

                // These types always come from files in the default template folder named after
                // the enum value, for example MoneyIn.json.
                case EReceiptTemplateType.MoneyIn:
                case EReceiptTemplateType.MoneyOut:
                case EReceiptTemplateType.EgaisSlip:
                case EReceiptTemplateType.Prepayment:
                case EReceiptTemplateType.ReportFromString:
                case EReceiptTemplateType.CloseShiftReport:
                    return TryLoadBuiltinTemplate(templateType, out template);

                // Any other type, including Default, uses the slot of that exact type and
                // otherwise the Sale slot; for example, an unassigned Precheque prints with the
                // sale template.
                default:
                    template = templates.FirstOrDefault(t => t.Type == templateType);
                    if (template == null) // Если шаблона нет, берем шаблон чека продажи.
                        template = templates.FirstOrDefault(t => t.Type == EReceiptTemplateType.Sale);
                    break;
            }

            return template != null;
        }
        /// <summary>
        /// Печатать или нет чек на выбранном ФР
        /// </summary>
        public static bool IsCheckAskPrint(PrinterDevice printer, DataTemplate data, EReceiptTemplateType templateType = EReceiptTemplateType.Default)
        {
            // true means go on with printing and false means the user declined. The
            // medical-products type and a null printer never prompt. The return value of
            // opData.SetResponse with AskRequire is used as the user's answer.
            if (printer == null || templateType == EReceiptTemplateType.NotFiscalWMedicalProducts)
                return true;

            switch ((EAskPrint)printer.AskPrint)
            {
                case EAskPrint.Yes:
                    if (data.opData.SetResponse(string.Format(Lang._0ТребуетсяЛиПечатьЧека, printer.Name), (int)EResponseCodeDevice.AskRequire))
                        return true;
                    else
                    {
                        // A refusal is written both to the application log and to the user-visible
                        // log, and the caller stops printing on this printer.
                        string message = string.Format(Lang._0ПользовательОтказалсяОтПечатиЧека, printer.Name);
                        AppLogs.Warning(message);
                        ApplicationLog.AddWarning(message);
                        return false;
                    }
                case EAskPrint.AskIf_PayNonCash:
                    // The prompt is shown only when a cash payment with a positive sum is present;
                    // otherwise printing goes on without asking.
                    if ((data.opData?.Payments?.Any(p => p.PayType == (int)ECodeTypePay.Cash && p.PaySum > 0) ?? false)
                        && !data.opData.SetResponse(string.Format(Lang._0ТребуетсяЛиПечатьЧека, printer.Name), (int)EResponseCodeDevice.AskRequire))
                    {
                        string message = string.Format(Lang._0ПользовательОтказалсяОтПечатиЧека, printer.Name);
                        AppLogs.Warning(message);
                        ApplicationLog.AddWarning(message);
                        return false;
                    }
                    return true;
                case EAskPrint.AskIf_PayForeignCurrency:
                    // The prompt is shown only when a card payment with a positive sum is present.
                    if ((data.opData?.Payments?.Any(p => p.PayType == (int)ECodeTypePay.Card && p.PaySum > 0) ?? false)
                        && !data.opData.SetResponse(string.Format(Lang._0ТребуетсяЛиПечатьЧека, printer.Name), (int)EResponseCodeDevice.AskRequire))
                    {
                        string message = string.Format(Lang._0ПользовательОтказалсяОтПечатиЧека, printer.Name);
                        AppLogs.Warning(message);
                        ApplicationLog.AddWarning(message);
                        return false;
                    }
                    return true;
                // Returns true without asking. Registers set to not print are filtered out
                // earlier, in RequestFP and GetSumWithoutFP, not here.
                case EAskPrint.DontPrint:
                    return true;
            }

            return true;
        }
        /// <summary>
        /// Напечатать чек/отчёт продажи
        /// </summary>
        /// <param name="printer">Ф.Р.</param>
        /// <param name="data">Данные для шаблонизатора</param>
        public static bool PrintSale(PrinterDevice printer, DataTemplate data)
        {
            // Steps run in this order: default objects, cashier, serial number, UTM check,
            // template, user prompt, device creation, driver dispatch. The UTM check runs before
            // the prompt, so the user is never asked about a receipt that is blocked anyway.
            if (printer == null)
                return false;

            bool isDone = false;
            IFiscalPrint fp = null;
            try
            {
                data ??= new DataTemplate();
                data.opData ??= new OperationData();
                SetUser(data, printer);
                // CheckDataUtm reads DeviceSerialNumber, so it must be set before that call.
                data.DeviceSerialNumber = printer.SerialNumber;
                if (!CheckDataUtm(data)) return false;
                // The Sale template may be null; Get accepts that, and drivers that need a
                // template get none.
                TemplateReceipt template = ResolveTemplates(printer).FirstOrDefault(t => t.Type == EReceiptTemplateType.Sale);

                // A refusal returns true, so callers carry on as if the receipt had been printed.
                if (!IsCheckAskPrint(printer, data))
                    return true;

                fp = Get(template, data, printer);
                data.CountPositions = 0;
                switch ((EModelDevice)printer.Driver)
                {
                    // This driver delegates to PrintSaleAndLinked, which may forward the receipt
                    // to a linked device.
                    case EModelDevice.EPOS: isDone = PrintSaleAndLinked(printer, fp, data); break;
                    // This driver prints through a static helper. Get has no case for it, so fp
                    // stays null and is not used here.
                    case EModelDevice.ATOL_DTO_8: isDone = ATOLDTO8.Print(data, template, printer); break;
                    case EModelDevice.iKassa_Tsrv_v2:
                    case EModelDevice.Custom:
                    case EModelDevice.iKassa_SmartX:
                    case EModelDevice.iKassa_SmartX_v2:
                    case EModelDevice.iKassa_KassaCloud:
                    case EModelDevice.iKassa_Tsrv:
                        // PrintType 1 means this register does not print at all: the data is
                        // forwarded to the linked device and its result is returned. A missing or
                        // inactive link returns false.
                        if (printer.PrintType == 1)
                        {
                            if (printer.LinkedGUID == "0")
                            {
                                AppLogs.Info(Lang._0НеУказаноСвязанноеУстройствоДляПередачиДанных, printer.Name);
                                return false;
                            }
                            var linkedIKassa = FindLinked(printer.LinkedGUID);
                            if (linkedIKassa == null) return false;
                            AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linkedIKassa.Name);
                            // The recursive call runs the full PrintSale path for the linked
                            // device, including its own UTM check, prompt and tax recording.
                            return PrintSale(linkedIKassa, data);
                        }
                        else
                        {
                            if (fp == null) return false;
                            // The local print must succeed before anything is recorded or
                            // forwarded.
                            if (!(isDone = fp.Print())) return false;
                            // Фиксируем применённую СНО только после успешного пробития чека,
                            // чтобы схлопывание выбора на чужих ККМ проходило только при реальной печати
                            RememberSaleTax(data, printer);
                            // The fiscal receipt is recorded under this register's name before
                            // forwarding, and the linked device's result becomes the return value.
                            if (printer.LinkedGUID != "0")
                            {
                                Devices.AddReceipt(data, printer.Name, EPrintTypeCode.Fiscal);
                                var linked = FindLinked(printer.LinkedGUID);
                                if (linked != null) { AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name); return PrintSale(linked, data); }
                                break;
                            }
                            AppLogs.Info(Lang._0НеУказаноСвязанноеУстройствоДляПередачиДанных, printer.Name);
                            break;
                        }
                    // Every other driver prints locally; an unsupported driver (null fp) is a
                    // failure.
                    default:
                        if (fp == null) return false;
                        isDone = fp.Print();
                        break;
                }
                // Касса фиксирует применённую СНО только после успешного пробития чека,
                // чтобы схлопывание выбора на чужих ККМ проходило только при реальной печати
                if (isDone)
                    RememberSaleTax(data, printer);
                return isDone;
            }
            catch (Exception ex)
            {
                // An exception returns isDone, so a receipt printed before a later exception, for
                // example in RememberSaleTax, is still reported as printed.
                AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintSale)}]", ELogStatus.Information, false, true);
                return isDone;
            }
            finally
            {
                fp?.Dispose();
            }
        }

        /// <summary>
        /// Фиксирует СНО, которой реально пробит чек продажи.
        /// </summary>
        private static void RememberSaleTax(DataTemplate data, PrinterDevice printer)
        {
            // Non-fiscal printers, non-fiscal operations and a missing opData record nothing.
            if (printer == null || printer.IsNotFiscalPrint || data?.opData == null || data.opData.IsNotFiscalPrint)
                return;
            // Фиксация нужна только для схлопывания выбора на бэке, которое есть в Беларуси
            if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Belarus)
                return;
            // Схлопывание нужно только для чеков продажи и возврата продажи
            if (data.opData.OperType != ECodeOperationType.Sale && data.opData.OperType != ECodeOperationType.RefundClient)
                return;

            // A register for which no tax system can be determined records nothing.
            int taxSystem = PrintedTax(printer);
            if (taxSystem == 0)
                return;

            // Lines already fixed keep their tax system; only unfixed lines in this register's
            // print items get the printed value.
            foreach (var item in data.GetReceiptPrintItems(true))
            {
                var op = item?.Operation;
                if (op != null && !op.TaxSystemFixed)
                    op.SetSaleTax(taxSystem);
            }
        }

        /// <summary>
        /// СНО, которой реально пробит чек на этой кассе.
        /// </summary>
        private static int PrintedTax(PrinterDevice printer)
        {
            // A configured TaxSystem from 1 to 6 is used as is. Otherwise a fixed value is chosen
            // by driver group, and 0 for any driver not listed.
            if (printer.TaxSystem >= 1 && printer.TaxSystem <= 6)
                return printer.TaxSystem;

            switch ((EModelDevice)printer.Driver)
            {
                case EModelDevice.Shtrih_Light:
                case EModelDevice.ATOL_Web_Server:
                case EModelDevice.vchs201:
                case EModelDevice.Vega:
                case EModelDevice.Shtrih_SmartPOS:
                case EModelDevice.РР_Электро:
                case EModelDevice.ПРИМ:
                    return 6;
                case EModelDevice.Port:
                case EModelDevice.Incotex:
                case EModelDevice.Viki_Print_57_ENG:
                case EModelDevice.ATOL_DTO_10:
                case EModelDevice.TP18KD:
                case EModelDevice.Альфа_TK_Ф:
                case EModelDevice.Alpha_TK_s_FFD_1_05:
                case EModelDevice.NEVA_03F:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Метод печати чека и отправки чека на связанные устройства
        /// </summary>
        private static bool PrintSaleAndLinked(PrinterDevice printer, IFiscalPrint fiscalPrint, DataTemplate data)
        {
            // "0" is only logged here. FindLinked returns null for it, so the branches below
            // handle it as a missing link.
            if (printer.LinkedGUID == "0") { AppLogs.Info(Lang._0НеУказаноСвязанноеУстройствоДляПередачиДанных, printer.Name); }
            var linked = FindLinked(printer.LinkedGUID);

            // In forward mode with no active link, a warning is written and true is returned, so
            // the sale is treated as done without any print.
            if (printer.PrintType == 1)
            {
                if (linked == null)
                { AppLogs.Warning("{0}. Не найден связанное устройство GUID:{1}", printer.Name, printer.LinkedGUID); return true; }
                AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name);
                return PrintSale(linked, data);
            }
            else
            {
                // In local mode the receipt must print before it is recorded; then the data goes
                // on to the linked device if one is active.
                if (fiscalPrint == null || !fiscalPrint.Print())
                    return false;
                Devices.AddReceipt(data, printer.Name, EPrintTypeCode.Fiscal);

                // A missing link after a successful local print is still success.
                if (linked == null) { AppLogs.Info("{0}. Не найден связанное устройство GUID:{1}", printer.Name, printer.LinkedGUID); return true; }
                AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name);
                return PrintSale(linked, data);
            }
        }
        #endregion

        #region Печать документов сервисной печати
        /// <summary>
        /// Получение "фискального" для печати чеков
        /// </summary>
        internal static IFiscalPrint Get(TemplateReceipt template, DataTemplate data, PrinterDevice printer)
        {
            // A null printer gives null. The context is built once and passed to the chosen
            // implementation; unknown driver codes, including the one served by the static helper,
            // give null. The caller owns the returned object and must dispose it.
            if (printer == null) { return null; }
            var context = new FiscalPrinterContext(template, data, printer);
            switch ((EModelDevice)printer.Driver)
            {
                case EModelDevice.Incotex:
                case EModelDevice.TP18KD:
                    // ConnectType 1 selects the TCP class for these two driver codes; any other
                    // value uses the non-TCP class.
                    return printer.ConnectType == 1 ? new IncotexTCP(context) : new Incotex(context);
                // PaperWidth is set only for these two drivers; the others keep the context's
                // default width.
                case EModelDevice.Standart_57: context.PaperWidth = 57; return new StandartPrinter(context);
                case EModelDevice.Epson_ESCPOS: context.PaperWidth = 57; return new EpsonEscPos(context);
                case EModelDevice.Альфа_TK_Ф: return new AlphaF(context);
                case EModelDevice.Alpha_TK_s_FFD_1_05: return new AlphaTKold(context);
                case EModelDevice.ATOL_DTO_10: return new ATOLDTO10(context);
                case EModelDevice.ATOL_Web_Server: return new ATOLWEB(context);
                case EModelDevice.Custom: return new FakeDevice(context);
                case EModelDevice.Feliks_RMF: return new Feliks(context);
                case EModelDevice.Daisy: return new DaisyGE(context);
                case EModelDevice.iKassa_Tsrv: return new Tsrv(context);
                case EModelDevice.iKassa_Tsrv_v2: return new Tsrv_v2(context);
                case EModelDevice.iKassa_SmartX: return new SmartX(context);
                case EModelDevice.iKassa_SmartX_v2: return new SmartX_v2(context);
                case EModelDevice.iKassa_KassaCloud: return new KassaCloud(context);
                case EModelDevice.NEVA_03F: return new NEVA(context);
                case EModelDevice.Онлайн_Касса_4ек: return new OnlineKassa4ek(context);
                case EModelDevice.Онлайн_Касса_4ек_v2: return new OnlineKassa4ek_v2(context);
                case EModelDevice.Port: return new PORT_v2(context);
                case EModelDevice.Port_KZ: return new PortKZ(context);
                case EModelDevice.Shtrih_Light: return new ShtrihM(context);
                case EModelDevice.vchs201: return new ShtrihM(context);
                case EModelDevice.Shtrih_SmartPOS: return new ShtrihSmartpos(context);
                case EModelDevice.Titan_A: return new TitanA(context);
                case EModelDevice.Vega: return new Viki(context);
                case EModelDevice.Viki_Print_57_ENG: return new VikiPrint_v2(context);
                case EModelDevice.РР_Электро: return new R2Electro(context);
                case EModelDevice.ПРИМ: return new Prim(context);
                case EModelDevice.EPOS: return new EPOS(context);
                case EModelDevice.TeltaRexPDF: return new StandartPrinter(context);
                case EModelDevice.Standart_80: return new StandartPrinter(context);
                default: return null;
            }
        }

        /// <summary>
        /// Печать документов сервисной печати
        /// </summary>
        public static bool PrintServiceDoc(PrinterDevice printer, DataTemplate data, EReceiptTemplateType templateType)
        {
            // Returns false when the printer is null, no template is found, or printing fails;
            // returns true when the user declines. Exceptions are logged and return false.
            if (printer == null)
                return false;
            IFiscalPrint fiscalPrint = null;
            try
            {
                data ??= new DataTemplate();
                data.opData ??= new OperationData();
                SetUser(data, printer);
                // A missing template is reported through data.Response with the translated type
                // name, so the caller can show why nothing printed.
                if (!TryGetTemplate(printer, templateType, out TemplateReceipt template))
                {
                    data.Response = AppLogs.MessageLog($"{printer.Name}. Печать пропущена, так как шаблон чека для [{Translate_v2.Get(templateType.ToString())}] не указан.", ELogStatus.Information);
                    return false;
                }

                if (!IsCheckAskPrint(printer, data, templateType))
                    return true;

                // The medical-products type is turned into BankSlip only after template lookup and
                // the prompt, so a forwarded call to a linked device looks up and prints the bank
                // slip.
                templateType = templateType == EReceiptTemplateType.NotFiscalWMedicalProducts ? EReceiptTemplateType.BankSlip : templateType;

                fiscalPrint = Get(template, data, printer);
                data.CountPositions = 0;
                switch ((EModelDevice)printer.Driver)
                {
                    // This driver prints through the static helper and ignores the instance from
                    // Get.
                    case EModelDevice.ATOL_DTO_8: return ATOLDTO8.Print(data, template, printer, EPrintTypeCode.Service);
                    case EModelDevice.Custom:
                    case EModelDevice.iKassa_Tsrv:
                    case EModelDevice.iKassa_Tsrv_v2:
                    case EModelDevice.iKassa_SmartX:
                    case EModelDevice.iKassa_SmartX_v2:
                    case EModelDevice.iKassa_KassaCloud:
                        // With an active link the document is printed only on the linked device
                        // and its result is returned; the local device prints only when there is
                        // no usable link.
                        if (printer.LinkedGUID != "0")
                        {
                            var linked = FindLinked(printer.LinkedGUID);
                            if (linked != null)
                            {
                                AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name);
                                return PrintServiceDoc(linked, data, templateType);
                            }
                        }

                        return fiscalPrint != null && fiscalPrint.Print(EPrintTypeCode.Service);
                    // Unsupported drivers fail.
                    default: return fiscalPrint == null ? false : fiscalPrint.Print(EPrintTypeCode.Service);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintServiceDoc)}]", ELogStatus.Information, false, true);
                return false;
            }
            finally
            {
                fiscalPrint?.Dispose();
            }
        }

        public static bool PrintServiceDoc(PrinterDevice printer, DataTemplate data, TemplateReceipt template)
        {
            // This overload uses the given template as is: it skips TryGetTemplate and the user
            // prompt. There is no catch, so exceptions reach the caller, or the task in the async
            // wrapper.
            if (printer == null || template == null)
                return false;
            data ??= new DataTemplate();
            data.opData ??= new OperationData();
            SetUser(data, printer);

            // The static-helper driver is handled before Get, because Get has no case for it.
            if (printer.Driver == (int)EModelDevice.ATOL_DTO_8)
                return ATOLDTO8.Print(data, template, printer, EPrintTypeCode.Service);

            IFiscalPrint fiscalPrint = null;
            try
            {
                fiscalPrint = Get(template, data, printer);
                if (fiscalPrint == null) return false;
                data.CountPositions = 0;
                return fiscalPrint.Print(EPrintTypeCode.Service);
            }
            finally
            {
                fiscalPrint?.Dispose();
            }
        }

        /// <summary>
        /// Both async overloads only move the synchronous call to the thread pool and return its
        /// result.
        /// </summary>
        public static Task<bool> PrintServiceDocAsync(PrinterDevice printer, DataTemplate data, TemplateReceipt template)
            => Task.Run(() => PrintServiceDoc(printer, data, template));

        public static Task<bool> PrintServiceDocAsync(PrinterDevice printer, DataTemplate data, EReceiptTemplateType templateType)
            => Task.Run(() => PrintServiceDoc(printer, data, templateType));
        #endregion

        #region Информация о фискальном регистраторе
        /// <summary>
        /// Получение информации о фискальном регистраторе.
        /// </summary>
        public static FiscalPrintInfo GetInfo(PrinterDevice printer, DataTemplate data)
        {
            // Every failure case returns an object with IsSupported false and a message, so
            // callers can rely on a non-null result unless the device's own GetInfo returns null.
            if (printer == null)
            { return new FiscalPrintInfo() { IsSupported = false, Message = Lang.НетСвязиСУстройством }; }

            // data is defaulted for the context, but opData is not, unlike the print paths.
            data ??= new DataTemplate();
            IFiscalPrint fp = null;
            try
            {
                fp = Get(null, data, printer);
                if (fp == null)
                { return new FiscalPrintInfo() { IsSupported = false, Message = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, printer.Name, Lang.Тест) }; }
                return fp.GetInfo();
            }
            finally { fp?.Dispose(); }
        }
        #endregion

        #region Методы
        /// <summary>
        /// Открыть денежный ящик на устройстве.
        /// </summary>
        public static void OpenDrawer(PrinterDevice printer)
        {
            // The static-helper driver opens the drawer by printer.ID. The log entry saying the
            // command was sent is written even when Get returned null and nothing was sent.
            if (printer == null) return;
            IFiscalPrint fp = null;
            try
            {
                fp = Get(null, new DataTemplate(), printer);
                if (((EModelDevice)printer.Driver) == EModelDevice.ATOL_DTO_8)
                    ATOLDTO8.OpenDrawer(printer.ID);
                else
                    fp?.OpenDrawer();
                ApplicationLog.Add(AppLogs.MessageLog(string.Format(Lang.ОтправленаКомандаНаОткрытиеДенежногоЯщика, printer.Name), ELogStatus.Information));
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(OpenDrawer)}]", ELogStatus.Information, false, true); }
            finally { fp?.Dispose(); }
        }
        /// <summary>
        /// Метод для внесения выплат
        /// </summary>
        public static bool MoneyInOut(PrinterDevice printer, DataTemplate data)
        {
            // FiscalPrinterName and the cashier are set before the device is created, so the
            // context sees them. The static-helper driver returns false; the driver that cannot do
            // cash in or out shows a message and returns true.
            if (printer == null)
                return false;
            data ??= new DataTemplate();
            data.opData ??= new OperationData();
            data.FiscalPrinterName = printer.Name;
            SetUser(data, printer);
            IFiscalPrint fp = null;
            try
            {
                fp = Get(null, data, printer);
                switch ((EModelDevice)printer.Driver)
                {
                    case EModelDevice.ATOL_DTO_8: return false;
                    case EModelDevice.TP18KD: AppLogs.ShowInfo(Lang._0ДанноеУстройствоНеПоддерживаетВнесениеВыплату, printer.Name); return true;
                    case EModelDevice.Custom:
                    case EModelDevice.iKassa_Tsrv:
                    case EModelDevice.iKassa_Tsrv_v2:
                    case EModelDevice.iKassa_SmartX:
                    case EModelDevice.iKassa_SmartX_v2:
                    case EModelDevice.iKassa_KassaCloud:
                        // After a successful device call, a MoneyIn document is sent to the linked
                        // device when SumMoneyInOut is positive, and a MoneyOut document
                        // otherwise; the linked print result does not affect the return value.
                        if (fp != null && fp.MoneyInOut())
                        {
                            PrintToLinkedServiceDoc(printer, data, data.SumMoneyInOut > 0 ? EReceiptTemplateType.MoneyIn : EReceiptTemplateType.MoneyOut);
                            return true;
                        }
                        return false;
                    default:
                        // An unsupported driver shows a message and counts as success, so the cash
                        // operation is not blocked.
                        if (fp == null)
                        {
                            AppLogs.ShowInfo(Lang._0ДанноеУстройствоНеПоддерживаетВнесениеВыплату, printer.Name);
                            return true;
                        }
                        else
                        { return fp.MoneyInOut(); }
                }
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(MoneyInOut)}]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }
        /// <summary>
        /// Распечатать отчет.
        /// </summary>
        public static bool PrintReport(PrinterDevice printer, DataTemplate data, EReceiptType receiptType)
        {
            if (printer == null) return false;
            data ??= new DataTemplate();
            data.opData ??= new OperationData();
            data.FiscalPrinterName = printer.Name;
            SetUser(data, printer);
            // Close-shift reports use the CloseShiftReport template and every other report type
            // uses ReportFromString. TryGetTemplate always reads both from built-in files.
            var docType = receiptType == EReceiptType.CloseShiftReport ? EReceiptTemplateType.CloseShiftReport : EReceiptTemplateType.ReportFromString;
            IFiscalPrint fp = null;

            try
            {
                fp = Get(null, data, printer);
                bool isDone;
                switch ((EModelDevice)printer.Driver)
                {
                    case EModelDevice.ATOL_DTO_8:
                        isDone = ATOLDTO8.PrintReport(receiptType, data, printer.ID);
                        break;
                    case EModelDevice.Custom:
                    case EModelDevice.iKassa_Tsrv:
                    case EModelDevice.iKassa_Tsrv_v2:
                    case EModelDevice.iKassa_SmartX:
                    case EModelDevice.iKassa_SmartX_v2:
                    case EModelDevice.iKassa_KassaCloud:
                        // In this driver group the report is copied to the linked device only when
                        // the register itself printed it.
                        if (fp == null) return false;
                        isDone = fp.PrintReport(receiptType);
                        if (isDone) PrintToLinkedServiceDoc(printer, data, docType);
                        break;
                    default:
                        if (fp == null) { data.Response = "Данное устройство не поддерживает Z отчёт."; return false; }
                        isDone = fp.PrintReport(receiptType);
                        break;
                }
                // Log entries, and the SetShiftClose call after a close-shift report, happen only
                // on success. fp is null for the static-helper driver, so SetShiftClose is skipped
                // there.
                if (isDone)
                {
                    switch (receiptType)
                    {
                        case EReceiptType.ReportOperativeGAP:
                            ApplicationLog.Add("{0}. Снят X отчёт №{1}", printer.Name, data.ReceiptNumber);
                            break;
                        case EReceiptType.CloseShiftReport:
                            ApplicationLog.Add("{0}. Снят Z отчёт №{1}", printer.Name, data.ReceiptNumber);
                            fp?.SetShiftClose();
                            break;
                        case EReceiptType.Precheque:
                            ApplicationLog.Add("{0}. Распечатан отчёт из фронта", printer.Name);
                            break;
                    }
                }
                return isDone;
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintReport)}]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }

        /// <summary>
        /// Печать сервисного документа на связанное устройство.
        /// </summary>
        private static void PrintToLinkedServiceDoc(PrinterDevice printer, DataTemplate data, EReceiptTemplateType templateType)
        {
            // Shared by MoneyInOut and PrintReport. The linked print result is ignored, so a
            // failure on the linked device never undoes the register's own operation.
            if (printer.LinkedGUID == "0")
            {
                AppLogs.Info(Lang._0НеУказаноСвязанноеУстройствоДляПередачиДанных, printer.Name);
                return;
            }
            var linked = FindLinked(printer.LinkedGUID);
            if (linked == null) return;
            AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name);
            PrintServiceDoc(linked, data, templateType);
        }

        public static Task<bool> PrintDuplicateReceiptAsync(PrinterDevice printer, DataTemplate data)
            => Task.Run(() => PrintDuplicateReceipt(printer, data));

        /// <summary>
        /// Only one driver supports duplicates; every other driver returns false without creating a
        /// device. The instance is built directly, not through Get, and the using block disposes
        /// it.
        /// </summary>
        public static bool PrintDuplicateReceipt(PrinterDevice printer, DataTemplate data)
        {
            if (printer == null)
                return false;
            if ((EModelDevice)printer.Driver != EModelDevice.Daisy)
                return false;
            var context = new FiscalPrinterContext(null, data, printer);
            using (var fp = new DaisyGE(context))
                return fp.PrintDuplicate();
        }

        public static Task<FnCopyResult> PrintFnCopiesAsync(DataTable receipts)
            => Task.Run(() => PrintFnCopies(receipts));

        /// <summary>
        /// Дернуть копии по строкам чеков. В кассе ищем по имени, чтобы отличались совпадающие номера ФД от разных касс.
        /// </summary>
        public static FnCopyResult PrintFnCopies(DataTable receipts)
        {
            // Each row is handled on its own: a skip or a failure adds a note and the loop goes
            // on. Printed counts only successful copies. A null or empty table returns an empty
            // result.
            var result = new FnCopyResult();
            if (receipts == null || receipts.Rows.Count == 0)
                return result;

            foreach (DataRow row in receipts.Rows)
            {
                // The Name column is found case-insensitively by Cell and is trimmed before
                // comparing.
                string cashName = Cell(row, "Name")?.ToString()?.Trim() ?? string.Empty;
                // A missing or non-numeric number leaves fd at 0, which is reported as an empty
                // number.
                int.TryParse(Cell(row, "ReceiptNumber")?.ToString(), out int fd);
                if (fd <= 0)
                {
                    RememberSkip(result, string.IsNullOrEmpty(cashName) ? "Строка чека без номера ФД." : cashName + ": номер ФД пустой.");
                    continue;
                }
                if (string.IsNullOrEmpty(cashName))
                {
                    RememberSkip(result, string.Format("ФД {0}: в чеке нет имени кассы.", fd));
                    continue;
                }

                // Inactive registers are included in this search so the note can tell "not found"
                // from "disabled". Names are compared exactly after trimming the device name.
                var allWithName = DevicesRegistry.OfType<PrinterDevice>()
                    .Where(d => d.GroupID == EDeviceType.FiscalPrinter
                                && string.Equals((d.Name ?? string.Empty).Trim(), cashName, StringComparison.Ordinal))
                    .ToList();
                var active = allWithName.Where(d => d.Status).ToList();
                if (allWithName.Count == 0)
                {
                    RememberSkip(result, string.Format("{0}: касса с таким именем не найдена. ФД {1} пропущен.", cashName, fd));
                    continue;
                }
                if (active.Count == 0)
                {
                    RememberSkip(result, string.Format("{0}: касса выключена. ФД {1} пропущен.", cashName, fd));
                    continue;
                }
                // Two active registers with the same name are refused rather than guessed, because
                // document numbers are only unique per register.
                if (active.Count > 1)
                {
                    RememberSkip(result, string.Format("{0}: имя кассы встречается несколько раз. ФД {1} не отправлен.", cashName, fd));
                    continue;
                }

                var printer = active[0];
                if (!CanPrintFnCopy(printer))
                {
                    RememberSkip(result, SkipReason(printer, fd));
                    continue;
                }

                // A fresh DataTemplate is used per row. Response starts as a single space, so if
                // the device sets no message the trimmed reason is empty and the generic text
                // below is used.
                var data = new DataTemplate { opData = new OperationData(), Response = " " };
                SetUser(data, printer);
                bool ok;
                try
                {
                    ok = PrintFnDocument(printer, data, fd);
                }
                catch (Exception ex)
                {
                    // An exception for one row is logged, its message becomes the reason, and the
                    // next row is still processed.
                    data.Response = AppLogs.MessageLog(ex, string.Format("{0}. Не удалось напечатать копию ФД {1}.", printer.Name, fd), ELogStatus.Error, false, true);
                    ok = false;
                }

                if (ok)
                    result.Printed++;
                else
                {
                    string reason = (data.Response ?? string.Empty).Trim();
                    if (string.IsNullOrEmpty(reason))
                        reason = string.Format("{0}: не удалось напечатать ФД {1}.", printer.Name, fd);
                    result.Notes.Add(reason);
                }
            }
            return result;
        }

        private static void RememberSkip(FnCopyResult result, string note)
        {
            // Skips are logged with Error status as well as returned in Notes.
            AppLogs.MessageLog(note, ELogStatus.Error);
            result.Notes.Add(note);
        }

        private static object Cell(DataRow row, string column)
        {
            // The column name is matched case-insensitively. DBNull becomes null, and a missing
            // column also gives null, so callers check only for null.
            foreach (DataColumn c in row.Table.Columns)
                if (string.Equals(c.ColumnName, column, StringComparison.OrdinalIgnoreCase))
                    return row[c] == DBNull.Value ? null : row[c];
            return null;
        }

        /// <summary>
        /// Кассы, у которых копия из ФН работает по каналу драйвера.
        /// </summary>
        private static bool CanPrintFnCopy(PrinterDevice printer)
        {
            // Must list the same drivers that PrintFnDocument handles, otherwise a row passes here
            // and then fails there with false.
            switch ((EModelDevice)printer.Driver)
            {
                case EModelDevice.Shtrih_Light:
                case EModelDevice.Viki_Print_57_ENG:
                case EModelDevice.ATOL_DTO_10:
                case EModelDevice.TP18KD:
                case EModelDevice.vchs201:
                case EModelDevice.NEVA_03F:
                case EModelDevice.Shtrih_SmartPOS:
                case EModelDevice.РР_Электро:
                    return true;
                case EModelDevice.Incotex:
                    // This driver is accepted only over TCP; PrintFnDocument always builds its TCP
                    // class.
                    return printer.ConnectType == (int)EConnectType.TCP;
                default:
                    return false;
            }
        }

        private static string SkipReason(PrinterDevice printer, int fd)
        {
            // The skip text names the register and the document number, with a specific wording
            // for the one driver that can print copies only over TCP.
            return ((EModelDevice)printer.Driver) == EModelDevice.Incotex
                ? string.Format("{0}: Меркурий 119Ф по каналу драйвера копию не печатает. ФД {1} пропущен.", printer.Name, fd)
                : string.Format("{0}: для этой модели копия чека из ФН не сделана. ФД {1} пропущен.", printer.Name, fd);
        }

        /// <summary>
        /// Печать конкретного документа по номеру фискального документа (НЕ дубликат).
        /// </summary>
        private static bool PrintFnDocument(PrinterDevice printer, DataTemplate data, int documentNumber)
        {
            // Prints the stored document with the given number, not a duplicate of the last
            // receipt. Each branch builds its own instance inside a using block, so it is disposed
            // even when PrintFnDocument throws.
            var context = new FiscalPrinterContext(null, data, printer);
            switch ((EModelDevice)printer.Driver)
            {
                case EModelDevice.ATOL_DTO_10:
                    using (var fp = new ATOLDTO10(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.NEVA_03F:
                    using (var fp = new NEVA(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.Shtrih_Light:
                case EModelDevice.vchs201:
                    using (var fp = new ShtrihM(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.Shtrih_SmartPOS:
                    using (var fp = new ShtrihSmartpos(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.РР_Электро:
                    using (var fp = new R2Electro(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.Viki_Print_57_ENG:
                    using (var fp = new VikiPrint_v2(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.TP18KD:
                    // ConnectType TCP picks the TCP class; otherwise control falls through to the
                    // non-TCP class on the next statement.
                    if (printer.ConnectType == (int)EConnectType.TCP) using (var fp = new IncotexTCP(context)) return fp.PrintFnDocument(documentNumber);
                    using (var fp = new Incotex(context)) return fp.PrintFnDocument(documentNumber);
                case EModelDevice.Incotex:
                    using (var fp = new IncotexTCP(context)) return fp.PrintFnDocument(documentNumber);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Загрузка встроенных шаблонов из файлов (для JSON-based типов)
        /// </summary>
        private static bool TryLoadBuiltinTemplate(EReceiptTemplateType templateType, out TemplateReceipt template)
        {
            // The path is the default folder string directly followed by the enum name and
            // ".json", with no separator added, so that folder value must end with one. A missing
            // or invalid file is logged and returns false.
            template = null;
            try
            {
                string templatePath = $"{Paths.GetPathTemplateDefault}{templateType}.json";
                string json = System.IO.File.ReadAllText(templatePath);
                // The template's Type is not set here; it keeps whatever the JSON contains.
                template = JsonConvert.DeserializeObject<TemplateReceipt>(json);
                return template != null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(TryLoadBuiltinTemplate)}]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// Печать отчета.
        /// </summary>
        public static Task<bool> PrintReportAsync(PrinterDevice printer, DataTemplate data, EReceiptType receiptType)
            => Task.Run(() => PrintReport(printer, data, receiptType));

        /// <summary>
        /// Проверка или установка даты и времени на устройстве.
        /// </summary>
        public static bool CheckDateTime(PrinterDevice printer, DataTemplate data, bool isCheck = true)
        {
            // A null printer or an unsupported driver passes. isCheck true only compares the
            // device clock; false sets it.
            if (printer == null)
                return true;
            IFiscalPrint fp = null;
            try
            {
                fp = Get(null, data, printer);
                // Exceptions are logged and return false, unlike the null cases above, which
                // return true.
                return fp == null ? true : (isCheck ? fp.CheckDateTime() : fp.ChangeDateTime());
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(CheckDateTime)}]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }
        /// <summary>
        /// Принудительное открытие смены.
        /// </summary>
        public static bool ForcedOpenShift(DataTemplate data)
        {
            // Having no active register is a failure. Unsupported drivers are skipped, and the
            // first register that fails, or throws, stops the loop, so later registers are not
            // tried.
            var fiscalPrinters = ActiveFiscalPrinters().ToList();
            if (!fiscalPrinters.Any())
                return false;
            foreach (var printer in fiscalPrinters)
            {
                IFiscalPrint fp = null;
                try
                {
                    fp = Get(null, data, printer);
                    if (fp == null) continue;
                    if (!fp.ForcedOpenShift()) return false;
                }
                catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(ForcedOpenShift)}]", ELogStatus.Information, false, true); return false; }
                finally { fp?.Dispose(); }
            }
            return true;
        }
        /// <summary>
        /// Печать чека на расход по данным комментария
        /// </summary>
        /// <summary>Расходный чек на устройстве из списка Devices_v2 (окно расходного чека)</summary>
        public static bool PrintExpense(Devices_v2 device, DataTemplate data) => PrintExpense(FindByGuid(device?.GUID), data);

        /// <summary>
        /// Nothing is recorded unless the device prints. The recorded total is the sum of all
        /// payments rounded to two decimals, and the note is taken from opData.Note; data and its
        /// opData must be non-null.
        /// </summary>
        public static bool PrintExpense(PrinterDevice printer, DataTemplate data)
        {
            if (printer == null)
                return false;
            IFiscalPrint fp = null;
            try
            {
                fp = Get(null, data, printer);
                if (fp == null)
                    return false;
                if (!fp.PrintExpense())
                    return false;

                decimal totalSum = data.opData.Payments.Sum(p => p.PaySum);
                var receipt = new Receipt(data.opData.OperType, data.DocNumberWithoutPrefix, data.opData?.Object?.ID, Math.Round(totalSum, 2), printer.Name) { Note = data.opData.Note };
                receipt.Expense(data.ReceiptNumber);
                return true;
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintExpense)}]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }
        #endregion

        public static void ReCalcPaySum(PrinterDevice printer, DataTemplate data, int countFP)
        {
            // Splits payments of one operation across several registers in turn. PaySum becomes
            // the part printed on the current register and SumGroupPay the carry-over, which
            // ChangePaySumAfterPrint moves into PaySum for the next register. PositionDevice says
            // which register is being printed, and countFP how many there are.
            if (printer == null || data?.opData == null)
                return;
            // Blank PrintGroups means this register takes all lines. CheckTaxSystem may have
            // changed it to "0", which then counts as filtered.
            bool isPrintAll = string.IsNullOrWhiteSpace(data.PrintGroups);
            // RestSum is cleared before any early return, so a value from the previous register
            // cannot leak into this one's total.
            Devices.RestSum = 0;

            if (printer.AskPrint == (int)EAskPrint.DontPrint)
                return;

            if (isPrintAll && countFP == 1) // Пробили все на 1 ФР, раскидывать не нужно.
                return;

            // totalItems is the sum of this register's lines; the ordering does not change the
            // sum.
            decimal totalItems = data.GetReceiptPrintItems(true).OrderBy(g => g.Good.GroupID).Sum(i => i.Total);
            var payCard = data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card);
            // Card is settled first. Example: card 100 and items 60 give balance 40; a non-last
            // register prints 60 and carries 40, while the last keeps 100 and also sets
            // SumGroupPay 40. Card 30 against items 60 carries nothing and leaves 30 for the other
            // payments.
            if (payCard != null && payCard.PaySum > 0)
            {
                decimal balance = payCard.PaySum - totalItems;
                if (balance >= 0)
                {
                    if (data.PositionDevice == countFP)
                    { payCard.SumGroupPay = balance; }
                    else
                    { payCard.PaySum = totalItems; payCard.SumGroupPay = balance; }
                    totalItems = 0;
                }
                else
                {
                    payCard.SumGroupPay = 0;
                    totalItems -= payCard.PaySum;
                }
            }

            // A register that takes all lines only adjusts the card payment; other payments stay
            // whole.
            if (isPrintAll)
                return;

            foreach (var payment in data.opData.Payments)
            {
                // Card was handled above, and zero payments have nothing to split.
                if (payment.PayType == (int)ECodeTypePay.Card) continue;

                decimal paySum = payment.PaySum;
                if (paySum == 0)
                    continue;

                // Once the lines are covered, a non-last register carries the remaining payments
                // whole in SumGroupPay. The last register keeps their full PaySum.
                if (totalItems == 0)
                {
                    if (data.PositionDevice < countFP)
                    {
                        payment.PaySum = 0;
                        payment.SumGroupPay = paySum;
                    }
                    continue;
                }

                // Example: cash 50 against 30 of remaining lines on a non-last register prints 30
                // and carries 20. On the last register PaySum stays 50 and RestSum becomes 20,
                // which ChangePaySumAfterPrint subtracts from the recorded total.
                decimal balance = paySum - totalItems;
                if (balance >= 0)
                {
                    if (data.PositionDevice < countFP)
                    {
                        payment.PaySum = totalItems;
                        payment.SumGroupPay = balance;
                    }
                    else
                    { payment.PaySum = paySum; Devices.RestSum = balance; }
                    totalItems = 0;
                }
                else
                {
                    // A payment smaller than what remains is used up on this register and lowers
                    // the remainder for the next payment; cash 20 against 30 leaves 10.
                    payment.SumGroupPay = 0;
                    totalItems -= paySum;
                }
            }
        }
        public static void SetUser(DataTemplate data, PrinterDevice device)
        {
            // A null device leaves data untouched.
            if (device == null)
                return;
            SetUser(data, device.CashierName, device.CashierInn);
        }
        private static void SetUser(DataTemplate data, string userName, string userUniqueCode)
        {
            // Only non-blank values overwrite, so a cashier set earlier stays when the device has
            // none configured; data must be non-null.
            if (!string.IsNullOrWhiteSpace(userName))
                data.User = userName;
            if (!string.IsNullOrWhiteSpace(userUniqueCode))
                data.UserUCode = userUniqueCode;
        }
        public static bool FiscalPrint(DataTemplate data, IDeviceResponse fiscalHost = null)
        {
            // Entry point for sale printing. Nothing print-related being active counts as success;
            // a failed RequestFP also calls UTM.SendChequeForFail with the same data.
            if (data == null)
                return false;
            data.opData ??= new OperationData();

            if (!HasAnyPrintRelatedActive())
                return true;

            ApplicationLog.AddRecord(AppLogs.MessageLog(Lang.ЗапускПроцедурыПередачиДанныхВФискальныйРегистраторТерминал), ELogStatus.Information, "TeltaRex Commerce");
            if (!RequestFP(data, fiscalHost))
            {
                UTM.SendChequeForFail(data);
                return false;
            }
            return true;
        }

        public static bool FiscalPrintAdv(DataTemplate data, IDeviceResponse fiscalHost = null)
        {
            // Same guards as FiscalPrint, but routes to the prepayment flow in SendAdv and sends
            // nothing to UTM on failure.
            if (data == null)
                return false;
            data.opData ??= new OperationData();
            if (!HasAnyPrintRelatedActive())
                return true;
            ApplicationLog.AddRecord(AppLogs.MessageLog(Lang.ЗапускПроцедурыПередачиДанныхВФискальныйРегистраторТерминал), ELogStatus.Information, "TeltaRex Commerce");
            return SendAdv(data, fiscalHost);
        }

        public static bool ReceiptCorrect(DataTemplate data, IDeviceResponse fiscalHost = null)
        {
            // Two passes over the registers: the first counts how many will take lines, the second
            // prints corrections with payments split through ReCalcPaySum. A selected device
            // limits both passes to that register.
            if (data?.opData == null)
                return false;

            var fiscalPrinters = ActiveFiscalPrinters().ToList();
            if (data.SelectedDevicePrint != null)
                fiscalPrinters = fiscalPrinters.Where(p => p.GUID == data.SelectedDevicePrint.GUID).ToList();
            int countFP = 0;
            foreach (var fiscal in fiscalPrinters)
            {
                // Payment-type routing works only with a single payment and without group
                // filtering; either conflict fails the whole correction with a message.
                if (fiscal.PayType != 0)
                {
                    if (data.opData.Payments.Count() > 1)
                    {
                        data.Response = "Не возможно пробить чек с комбинированной оплатой и активным распределением по оплатам.";
                        return false;
                    }

                    if (!fiscal.GoodGroups.Equals("0"))
                    {
                        data.Response = "Не возможно пробить чек с настренным распределением по группам товаров.";
                        return false;
                    }
                }

                if (fiscal.GoodGroups != "0")
                {
                    var groups = fiscal.GoodGroups.Split(',');
                    if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                        continue;
                }
                // A register is counted only when it has lines in its groups and HasTaxSystemItems
                // accepts it, the same tests the print pass applies.
                if (HasTaxSystemItems(fiscal, data))
                    countFP++;
            }

            int count = 0;
            foreach (var fiscal in fiscalPrinters)
            {
                // Registers with payment-type routing print only when the first payment has their
                // type.
                if (fiscal.PayType == 0 || data.opData.Payments.FirstOrDefault().PayType == fiscal.PayType)
                {
                    data.PrintGroups = fiscal.GoodGroups;
                    if (data.PrintGroups != "0")
                    {
                        var groups = fiscal.GoodGroups.Split(',');
                        if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                        {
                            AppLogs.Info(Lang.НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьЧекаНеТребуется, fiscal.Name);
                            continue;
                        }
                    }
                    else { data.PrintGroups = string.Empty; }
                    if (!CheckTaxSystem(fiscal, data)) continue;
                    // PositionDevice is advanced only for registers that pass every check,
                    // continuing from its current value, so it lines up with countFP inside
                    // ReCalcPaySum.
                    data.PositionDevice++;
                    ReCalcPaySum(fiscal, data, countFP);

                    // The print items are taken before printing, so the status set afterwards
                    // applies to exactly this register's lines.
                    var rpis = data.GetReceiptPrintItems(true);
                    data.Response = string.Format("{0}. Выполняется печать чека [{1}].", fiscal.Name, data.opData.OperTypeName);
                    Notify(fiscalHost, data);
                    if (!PrintReceiptCorrect(fiscal, data))
                    {
                        ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.LineNotPrinted);
                        return false;
                    }
                    ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.PositionPrintedSuccessfully);
                    ++count;
                }
            }

            // Success requires at least one printed correction; every register being skipped
            // counts as failure.
            return count > 0;
        }

        private static bool RequestFP(DataTemplate data, IDeviceResponse fiscalHost)
        {
            // With a selected device countFP stays 0, so in ReCalcPaySum its PositionDevice is
            // never below countFP and it is handled as the last register.
            var opData = data.opData;
            int countFP = 0;

            List<PrinterDevice> fiscalPrinters;
            if (data.SelectedDevicePrint == null)
            {
                // Registers with the wrong fiscal flag or set to not print take no part in the
                // operation.
                fiscalPrinters = ActiveFiscalPrinters()
                    .Where(d => d.IsNotFiscalPrint == opData.IsNotFiscalPrint && d.AskPrint != (int)EAskPrint.DontPrint).ToList();
                // Считаем число касс-получателей строк до прохода PreparingRequest,
                // т.к. он меняет суммы оплат (ReCalcPaySum)
                foreach (var fp in fiscalPrinters)
                {
                    if (fp.PayType != 0)
                    {
                        if (data.opData.Payments.Count() > 1)
                        {
                            data.Response = "Не возможно пробить чек с комбинированной оплатой и активным распределением по оплатам.";
                            return false;
                        }

                        if (!fp.GoodGroups.Equals("0"))
                        {
                            data.Response = "Не возможно пробить чек с настренным распределением по группам товаров.";
                            return false;
                        }
                    }

                    if (fp.GoodGroups != "0")
                    {
                        var groups = fp.GoodGroups.Split(',');
                        if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                            continue;
                    }
                    // For non-fiscal operations every group-matching register is counted,
                    // regardless of tax system.
                    if (opData.IsNotFiscalPrint || HasTaxSystemItems(fp, data))
                        countFP++;
                }
            }
            else { fiscalPrinters = new List<PrinterDevice>() { data.SelectedDevicePrint }; }

            // The setting chooses the order: the delayed flow prints the receipt before the
            // terminal, the default flow charges the terminal first.
            if (CurrentSettings_v2.IsDelayedRequestPos)
                return RequestDelayed(data, fiscalHost, fiscalPrinters, countFP);

            return RequestDefault(data, fiscalHost, fiscalPrinters, countFP);
        }

        /// <summary>
        /// Общие предварительные шаги печати одного чека: фильтр по оплате/группам,
        /// проверка СНО.
        /// Возвращает false, если чек пропущен (нет товаров под оплату/группы/СНО).
        /// </summary>
        private static bool PreparingRequest(DataTemplate data, PrinterDevice printer, int countDevices)
        {
            // Runs for each register in both flows. It returns false for a register to skip and
            // sets PrintGroups, TaxSystem, PositionDevice and the split payments for one that will
            // print. The checks match the counting pass in RequestFP, so PositionDevice only
            // counts registers that were also counted there.
            var opData = data.opData;

            // Оплата оплачена этой кассой
            if (printer.PayType != 0 && data.opData.Payments.FirstOrDefault().PayType != printer.PayType)
                return false;

            data.PrintGroups = printer.GoodGroups;
            // Registers set to not print skip the group test and get an empty PrintGroups.
            if (data.PrintGroups != "0" && printer.AskPrint != (int)EAskPrint.DontPrint)
            {
                var groups = printer.GoodGroups.Split(',');
                if (!data.opData.PrintItems.Any(i => groups.Any(g => g == i.Good.GroupID.ToString())))
                {
                    AppLogs.Info(Lang.НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьЧекаНеТребуется, printer.Name);
                    return false;
                }
            }
            else { data.PrintGroups = string.Empty; }

            if (opData.IsNotFiscalPrint == false && !CheckTaxSystem(printer, data))
                return false;

            // PositionDevice is advanced only after all checks pass, and ReCalcPaySum needs the
            // new value to know whether this is the last register.
            data.PositionDevice++;
            if (!opData.IsNotFiscalPrint)
                ReCalcPaySum(printer, data, countDevices);

            return true;
        }

        /// <summary>
        /// Per register, steps run in this order: terminal, optional bank slip, receipt, terminal
        /// confirmation, then payment roll-over, the database record and the EgaisSlip. Any failure
        /// stops the remaining registers and returns false.
        /// </summary>
        private static bool RequestDefault(DataTemplate data, IDeviceResponse fiscalHost, List<PrinterDevice> printers, int countDevices)
        {
            var opData = data.opData;

            foreach (var fiscal in printers)
            {
                if (!PreparingRequest(data, fiscal, countDevices))
                    continue;

                var rpis = data.GetReceiptPrintItems(true);
                // A failed terminal request marks the lines and resets the card payment's
                // SumDefault to its PaySum before stopping.
                if (!PosService.RequestPOS(fiscalHost, data, out bool isPrinted, fiscal.DepartmentPOS, fiscal.PosTerminalID, out var posDevice))
                {
                    ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.RequestTerminal);
                    var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card);
                    payment.SumDefault = payment.PaySum;
                    ApplicationLog.AddWarning("{0}. Не успешная передача данных в терминал. Операция не завершена.{1}", posDevice.Name, data.Response);
                    return false;
                }

                if (isPrinted)
                {
                    data.Response = string.Format(Lang.ВыполняетсяПечатьЧекаСлипаБанкаНа0, fiscal.Name);
                    data.opData.SetResponse(data.Response, EResponseCodeDevice.Process);
                    // If the bank slip cannot be printed, the terminal transaction is cancelled,
                    // since no receipt was printed for it yet.
                    if (!PrintServiceDoc(fiscal, data, EReceiptTemplateType.BankSlip))
                    {
                        ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.Printing);
                        data.Response = data.Response + " " + Lang.ВыполненаОтменаТранзакцииПоТерминалу;
                        PosService.CheckTransaction(posDevice, data, false, fiscalHost);
                        return false;
                    }
                }

                data.Response = $"{fiscal.Name}. Выполняется печать чека [{opData.OperTypeName}].";
                data.opData.SetResponse(data.Response, EResponseCodeDevice.Process);
                if (!(opData.IsNotFiscalPrint ? PrintServiceDoc(fiscal, data, opData.TemplateType) : PrintSale(fiscal, data)))
                {
                    ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.LineNotPrinted);
                    if (isPrinted)
                    {
                        // When the receipt fails after the terminal charged, the rollback setting
                        // decides whether the transaction is cancelled or still confirmed, and the
                        // response says which.
                        switch (CurrentSettings_v2.IsPosTransactionRollback)
                        {
                            case true:
                                PosService.CheckTransaction(posDevice, data, false, fiscalHost);
                                data.Response = data.Response + " " + Lang.ВыполненаОтменаТранзакцииПоТерминалу;
                                break;
                            case false:
                                PosService.CheckTransaction(posDevice, data, true, fiscalHost);
                                data.Response = data.Response + " " + Lang.ОткатТранзакцииПоТерминалуНеВыполненНастройкаОтключенаВПрограмме;
                                break;
                        }
                    }
                    return false;
                }

                // The transaction is confirmed only after the receipt printed; if confirmation
                // fails, the receipt stays printed but the operation is reported as not finished.
                if (isPrinted && !PosService.CheckTransaction(posDevice, data, true, fiscalHost))
                {
                    data.Response = AppLogs.MessageLog("Подтверждение транзакции по терминалу не выполнено. Чек напечатан, но операция не может быть завершена.", ELogStatus.Error, false);
                    return false;
                }

                ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.PositionPrintedSuccessfully);
                // ChangePaySumAfterPrint must run before PreparingReceiptToBase, because it
                // computes the total to record and turns SumGroupPay into PaySum for the next
                // register.
                ChangePaySumAfterPrint(data, out var totalReceipt);
                PreparingReceiptToBase(data, fiscal, totalReceipt);
                PrintEgaisSlip(fiscal, data);
                // TotalSum is cleared so the next register starts from zero.
                data.TotalSum = 0;
            }
            return true;
        }

        /// <summary>
        /// Prints the receipt first and charges the terminal afterwards. A terminal or bank slip
        /// failure therefore undoes the printed receipt with CancelReceipt; the bank slip case also
        /// cancels the terminal transaction.
        /// </summary>
        private static bool RequestDelayed(DataTemplate data, IDeviceResponse fiscalHost, List<PrinterDevice> printers, int countDevices)
        {
            var opData = data.opData;

            foreach (var fiscal in printers)
            {
                if (!PreparingRequest(data, fiscal, countDevices))
                    continue;

                var rpis = data.GetReceiptPrintItems(true);
                data.Response = $"{fiscal.Name}. Выполняется печать чека [{opData.OperTypeName}].";
                Notify(fiscalHost, data);
                if (!(opData.IsNotFiscalPrint ? PrintServiceDoc(fiscal, data, opData.TemplateType) : PrintSale(fiscal, data)))
                {
                    ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.LineNotPrinted);
                    return false;
                }

                if (!PosService.RequestPOS(fiscalHost, data, out bool isPrinted, fiscal.DepartmentPOS, fiscal.PosTerminalID, out var posDevice))
                {
                    ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.RequestTerminal);
                    var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == (int)ECodeTypePay.Card);
                    payment.SumDefault = payment.PaySum;
                    ApplicationLog.AddWarning("{0}. Не успешная передача данных в терминал. Операция не завершена.{1}", posDevice.Name, data.Response);
                    CancelReceipt(fiscal, data);
                    return false;
                }

                if (isPrinted)
                {
                    data.Response = string.Format(Lang.ВыполняетсяПечатьЧекаСлипаБанкаНа0, fiscal.Name);
                    Notify(fiscalHost, data);
                    if (!PrintServiceDoc(fiscal, data, EReceiptTemplateType.BankSlip))
                    {
                        ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.Printing);
                        data.Response = data.Response + " " + Lang.ВыполненаОтменаТранзакцииПоТерминалу;
                        PosService.CheckTransaction(posDevice, data, false, fiscalHost);
                        CancelReceipt(fiscal, data);
                        return false;
                    }

                    // Confirmation is needed only when the terminal reported isPrinted; otherwise
                    // the flow goes straight to recording.
                    if (!PosService.CheckTransaction(posDevice, data, true, fiscalHost))
                    {
                        data.Response = AppLogs.MessageLog("Подтверждение транзакции по терминалу не выполнено. Чек напечатан, но операция не может быть завершена.", ELogStatus.Error, false);
                        return false;
                    }
                }

                ReceiptPrintItem.SetStatus(rpis, EStatusPrintItem.PositionPrintedSuccessfully);
                ChangePaySumAfterPrint(data, out var totalReceipt);
                PreparingReceiptToBase(data, fiscal, totalReceipt);
                PrintEgaisSlip(fiscal, data);
                data.TotalSum = 0;
            }
            return true;
        }

        private static bool HasTaxSystemItems(PrinterDevice printer, DataTemplate data)
        {
            // Uses the same pass conditions as CheckTaxSystem, so the count in RequestFP matches
            // the registers that PreparingRequest lets through.
            if (CurrentSettings_v2.IsTaxSystemFromDevice || printer.AskPrint == (int)EAskPrint.DontPrint || printer.TaxSystem == 0)
                return true;
            return data.opData.PrintItems.Any(i => i.TaxSystem == printer.TaxSystem);
        }

        /// <summary>
        /// Откат напечатанного чека продажи при ошибке печати.
        /// Печатает обратный чек (возврат прихода) тем же списком позиций.
        /// </summary>
        private static void CancelReceipt(PrinterDevice printer, DataTemplate data)
        {
            // Non-fiscal operations and refunds are not undone. The operation type is switched to
            // RefundClient and printed through the full PrintSale path; it is set back to Sale
            // only when that refund prints, otherwise it stays RefundClient.
            if (data.opData.IsNotFiscalPrint)
                return;
            if (data.opData.OperType == ECodeOperationType.RefundClient)
                return;
            string message = $"{printer.Name}. Попытка отмены (возврат прихода) пробитого чека №{data.ReceiptNumber} для документа №{data.DocNumber}.";
            AppLogs.Warning(message);
            ApplicationLog.AddWarning(message);
            data.opData.TypeOperation = (int)ECodeOperationType.RefundClient;
            if (PrintSale(printer, data))
                data.opData.TypeOperation = (int)ECodeOperationType.Sale;
        }

        private static bool SendAdv(DataTemplate data, IDeviceResponse fiscalHost)
        {
            // Every active register with the matching fiscal flag takes part; groups, payment
            // types and tax systems are not checked in this flow.
            foreach (var fiscal in ActiveFiscalPrinters().Where(d => d.IsNotFiscalPrint == data.opData.IsNotFiscalPrint).ToList())
            {
                // Each register makes its own terminal request, and a failure stops the remaining
                // registers.
                if (!PosService.RequestPOS(fiscalHost, data, out bool isPrinted, fiscal.DepartmentPOS, fiscal.PosTerminalID, out var posDevice))
                {
                    ApplicationLog.AddWarning("Не успешная передача данных в терминал. Операция не завершена." + data.Response);
                    return false;
                }

                if (isPrinted)
                {
                    data.Response = $"Выполняется печать чека слипа банка на: {fiscal.Name}";
                    Notify(fiscalHost, data);
                    if (!PrintServiceDoc(fiscal, data, EReceiptTemplateType.BankSlip))
                    {
                        data.Response = data.Response + " " + Lang.ВыполненаОтменаТранзакцииПоТерминалу;
                        PosService.CheckTransaction(posDevice, data, false, fiscalHost);
                        return false;
                    }
                }

                data.Response = "Выполняется печать чека на: " + fiscal.Name;
                Notify(fiscalHost, data);
                // A prepayment failure after the terminal charged is handled by the rollback
                // setting, as in RequestDefault.
                if (!PrintPrepayment(fiscal, data))
                {
                    if (isPrinted)
                    {
                        switch (CurrentSettings_v2.IsPosTransactionRollback)
                        {
                            case true:
                                PosService.CheckTransaction(posDevice, data, false, fiscalHost);
                                data.Response = data.Response + " " + Lang.ВыполненаОтменаТранзакцииПоТерминалу;
                                break;
                            case false:
                                PosService.CheckTransaction(posDevice, data, true, fiscalHost);
                                data.Response = data.Response + " " + Lang.ОткатТранзакцииПоТерминалуНеВыполненНастройкаОтключенаВПрограмме;
                                break;
                        }
                    }
                    return false;
                }
                // The confirmation result is not checked here, unlike RequestDefault.
                if (isPrinted)
                    PosService.CheckTransaction(posDevice, data, true, fiscalHost);
            }
            return true;
        }

        private static void ChangePaySumAfterPrint(DataTemplate data, out decimal totalReceipt)
        {
            // The recorded total excludes AccountingExpenses and Discount payments, but every
            // payment's PaySum is replaced by its carry-over. Example: card PaySum 60 with
            // SumGroupPay 40 records 60 and leaves 40 for the next register; on the last register,
            // cash 50 with RestSum 20 records 30.
            totalReceipt = 0;
            foreach (var payment in data.opData.Payments)
            {
                if (payment.PayType != (int)EPayType.AccountingExpenses && payment.PayType != (int)EPayType.Discount)
                    totalReceipt += payment.PaySum;
                payment.PaySum = payment.SumGroupPay;
            }
            totalReceipt -= Devices.RestSum;
        }

        private static void PreparingReceiptToBase(DataTemplate data, PrinterDevice device, decimal totalReceipt)
        {
            var opData = data.opData;
            // Non-fiscal operations and forwarding registers (PrintType 1) are recorded as service
            // receipts, but only for the Default and NotFiscal templates; other service templates
            // are not recorded.
            var receiptType = opData.IsNotFiscalPrint || device.PrintType == 1 ? EReceiptType.Service : EReceiptType.Fiscal;
            switch (receiptType)
            {
                case EReceiptType.Fiscal:
                    break;
                case EReceiptType.Service:
                    switch (opData.TemplateType)
                    {
                        case EReceiptTemplateType.Default:
                        case EReceiptTemplateType.NotFiscal: break;
                        default: return;
                    }
                    break;
                default: return;
            }

            var receipt = new Receipt(data.opData.OperType, data.DocNumberWithoutPrefix, data.opData?.Object?.ID, Math.Round(totalReceipt, 2), device.Name);
            // The receipt info, when present, is stored as indented JSON in the note.
            if (data.ReceiptInfo != null)
                receipt.Note = data.ReceiptInfo.ToSerializeJson(Formatting.Indented);

            // The payment type sign is computed only for fiscal receipts.
            if (receiptType == EReceiptType.Fiscal)
                receipt.PaymentTypeSign = MethodsFiscalPrint.GetPaymentTypeSign(opData.Payments, opData);

            // The record is written with the receipt type code and the number the device returned.
            receipt.Add((int)receiptType, data.ReceiptNumber);
        }

        /// <summary>
        /// Печать слипа ЕГАИС для маркированного алкоголя — только на кассе продажи.
        /// </summary>
        private static void PrintEgaisSlip(PrinterDevice printer, DataTemplate data)
        {
            // Skipped in Belarus and when the setting is off; both the UTM URL and its signature
            // must be present before the EgaisSlip template is printed on the same register.
            if (!CurrentSettings_v2.IsEgaisSlipPrint || CurrentSettings_v2.Country == (int)LormeVan.Plugins.ECountry.Belarus)
                return;
            if (string.IsNullOrWhiteSpace(data.UrlUTM) || string.IsNullOrWhiteSpace(data.SignUTM))
                return;
            if (printer == null)
                return;
            PrintServiceDoc(printer, data, EReceiptTemplateType.EgaisSlip);
        }

        private static bool PrintReceiptCorrect(PrinterDevice printer, DataTemplate data)
        {
            // Prints a correction on one register, then runs the same payment roll-over as
            // ChangePaySumAfterPrint and records the result with Correct. On an exception isDone
            // is returned, so a correction printed before the error still counts.
            bool isDone = false;
            IFiscalPrint fp = null;
            try
            {
                SetUser(data, printer);
                fp = Get(null, data, printer);
                if (fp == null)
                    return false;
                data.CountPositions = 0;
                if (!(isDone = fp.PrintCorrect()))
                    return false;

                decimal totalReceipt = 0;
                // Same rule as ChangePaySumAfterPrint: AccountingExpenses and Discount are
                // excluded from the total, and every PaySum takes its carry-over.
                foreach (var payment in data.opData.Payments)
                {
                    if (payment.PayType != (int)EPayType.AccountingExpenses && payment.PayType != (int)EPayType.Discount)
                        totalReceipt += payment.PaySum;
                    payment.PaySum = payment.SumGroupPay;
                }
                totalReceipt -= Devices.RestSum;

                if (isDone)
                {
                    var receipt = new Receipt(data.opData.OperType, data.DocNumberWithoutPrefix, data.opData?.Object?.ID, Math.Round(totalReceipt, 2), printer.Name);
                    if (data.ReceiptInfo != null)
                        receipt.Note = data.ReceiptInfo.ToSerializeJson(Formatting.Indented);
                    receipt.Correct(data.ReceiptNumber);
                }
                data.TotalSum = 0;
                return isDone;
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintReceiptCorrect)}]", ELogStatus.Information, false, true); return isDone; }
            finally { fp?.Dispose(); }
        }

        private static bool PrintPrepayment(PrinterDevice printer, DataTemplate data)
        {
            // For the three driver codes in the first case, a successful prepayment is also
            // printed on an active linked device with the Prepayment template; the linked result
            // does not change the return value. Other drivers print locally only.
            IFiscalPrint fp = null;
            try
            {
                bool result = false;
                data.FiscalPrinterName = printer.Name;
                data.opData ??= new OperationData();
                SetUser(data, printer);
                fp = Get(null, data, printer);

                switch ((EModelDevice)printer.Driver)
                {
                    case EModelDevice.Custom:
                    case EModelDevice.iKassa_Tsrv:
                    case EModelDevice.iKassa_Tsrv_v2:
                        result = fp != null && fp.Prepayment();
                        if (result)
                        {
                            if (printer.LinkedGUID != "0")
                            {
                                var linked = FindLinked(printer.LinkedGUID);
                                if (linked != null)
                                {
                                    AppLogs.Info(Lang._0ПередачаДанныхНаСвязанноеУстройство, linked.Name);
                                    PrintServiceDoc(linked, data, EReceiptTemplateType.Prepayment);
                                }
                            }
                            else { AppLogs.Info(Lang._0НеУказаноСвязанноеУстройствоДляПередачиДанных, printer.Name); }
                        }
                        return result;
                    default:
                        if (fp == null)
                            return false;
                        return fp.Prepayment();
                }
            }
            catch (Exception ex) { AppLogs.MessageLog(ex, $"Method [{nameof(PrinterService)}.{nameof(PrintPrepayment)}]", ELogStatus.Information, false, true); return false; }
            finally { fp?.Dispose(); }
        }

        private static void Notify(IDeviceResponse fiscalHost, DataTemplate data)
        {
            // Sends the same response text to the host, if any, and to the operation with the
            // Process code, so both show the current step.
            fiscalHost?.SetResponse(data.Response);
            data.opData?.SetResponse(data.Response, EResponseCodeDevice.Process);
        }
    }
}
