/*
 * Moves goods data between the application and a barcode device through the Windows clipboard as
 * tab-separated text. ExportData writes goods rows and their stock to the clipboard, and
 * ImportData reads scanned rows back from it into a draft inventory operation. Each method first
 * asks the user to confirm through the ExchangeOptions passed to the constructor. The device type
 * in those options picks one of two row classes, which decides the column layout in both
 * directions. Both methods catch every exception, log it and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LormeVan.BusinesLogic;
using CsvHelper;
using CsvHelper.Configuration;

namespace LormeVan.DeviceManager
{
    public class ExchangeHarvester : IDisposable
    {
        /// <summary>
        /// Supplies the device type, object, partner, group filter and name, and takes the
        /// confirmation prompts.
        /// </summary>
        private readonly ExchangeOptions exchange;
        private bool disposed;

        public ExchangeHarvester(ExchangeOptions exchange)
        {
            this.exchange = exchange;
        }

        public bool ExportData()
        {
            try
            {
                // If the user declines, the method still returns true, so a declined export is not
                // reported as a failure.
                if (!exchange.SetResponse("Будет выполнен экспорт товаров в буфер обмена. Желаете продолжить?", 1))
                    return true;

                List<Good_v3> export = TeltaRexData.Goods.ToList();
                // GoodsGroups is a comma list matched against GroupID as exact text: with "3,7" a
                // good in group 7 matches, but " 7" with a space would not. An empty or null list
                // exports every good.
                if (!string.IsNullOrEmpty(exchange.GoodsGroups))
                {
                    var groups = exchange.GoodsGroups.Split(',');
                    export = TeltaRexData.Goods.Where(g => groups.Any(s => s == g.GroupID.ToString())).ToList();
                }

                // Тсд
                dynamic goods;
                if (exchange.ExchangeDevice == EExchangeDevice.BarcodeHarvester_2)
                    goods = new List<HarvesterGood>();
                else goods = new List<HarvesterGoodTSD>();

                foreach (var good in export)
                {
                    // Goods without a barcode are left out because the device cannot match them.
                    if (!string.IsNullOrEmpty(good.Barcode))
                    {
                        dynamic row;
                        if (exchange.ExchangeDevice == EExchangeDevice.BarcodeHarvester_2)
                        {
                            row = new HarvesterGood
                            {
                                Name = good.DisplayName,
                                Price = good.PriceOut,
                                Quantity = TeltaRexData.Store.FirstOrDefault(s => (s.GoodID == good.ID) && (s.ObjectID == exchange.ObjectID))?.Quantity ?? 0,
                                Barcode = good.Barcode
                            };
                        }
                        else
                        {
                            row = new HarvesterGoodTSD
                            {
                                Name = good.DisplayName,
                                Price = good.PriceOut,
                                Quantity = TeltaRexData.Store.FirstOrDefault(s => (s.GoodID == good.ID) && (s.ObjectID == exchange.ObjectID))?.Quantity ?? 0,
                                Barcode = good.Barcode
                            };
                        }

                        goods.Add(row);
                    }
                }

                // Tab-delimited with no header row, so the receiving side must know the column
                // order of the row class.
                CsvHelper.Configuration.Configuration config = new CsvHelper.Configuration.Configuration
                {
                    Encoding = Encoding.UTF8,
                    Delimiter = "\t",
                    HasHeaderRecord = false
                };

                StringBuilder stringBuilder = new StringBuilder();
                using (System.IO.StringWriter stringWriter = new System.IO.StringWriter(stringBuilder))
                {
                    using (CsvWriter csv = new CsvWriter(stringWriter, config))
                    {
                        csv.WriteRecords(goods);
                    }
                }
                string results = stringBuilder.ToString();

                // An empty export leaves the clipboard as it was, but success is still logged
                // below.
                if (!string.IsNullOrWhiteSpace(results))
                {
                    System.Windows.Forms.Clipboard.Clear();
                    System.Windows.Forms.Clipboard.SetText(results);
                }

                ApplicationLog.Add(AppLogs.MessageLog("Выполнен экспорт данных в буфер обмена.", ELogStatus.Success, true));
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExportData]");
                return false;
            }
        }

        public bool ImportData()
        {
            try
            {
                // A partner ID of 0 is treated as "no partner chosen" and stops the import before
                // any prompt.
                if (exchange.PartnerID == 0)
                {
                    AppLogs.MessageLog("Не указан партнёр для импортирования операции.", ELogStatus.Error, true);
                    return false;
                }

                if (!exchange.SetResponse("Будет выполнен импорт операции из буфера обмена. Желаете продолжить?", 1))
                    return true;

                if (!System.Windows.Forms.Clipboard.ContainsText())
                {
                    AppLogs.MessageLog("Нет данных в буфере обмена. Загрузка операции невозможна.", ELogStatus.Error, true);
                    return false;
                }

                OperationData data = new OperationData();
                // Imported rows always become an inventory zeroing operation, dated now, for the
                // active user.
                data.TypeOperation = (int)ECodeOperationType.InventZeroing;
                data.Partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == exchange.PartnerID);
                data.Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == exchange.ObjectID);
                data.Employee = CurrentSettings_v2.ActiveUser;
                data.Organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == data.Object.OrganizationID);
                data.CurrentDocDate = DateTime.Now;

                // Created as a draft, so nothing is stored until Save runs at the end.
                OperationHelper oper = new OperationHelper().Init(ECodeOperationType.InventZeroing, data, 0, EDocStatusType.Draft);

                using (System.IO.StringReader stringReader = new System.IO.StringReader(System.Windows.Forms.Clipboard.GetText()))
                {
                    using (CsvReader csv = new CsvReader(stringReader))
                    {
                        // Blank lines are skipped so trailing newlines in pasted text do not
                        // become empty records.
                        csv.Configuration.IgnoreBlankLines = true;                       
                        csv.Configuration.HasHeaderRecord = false;
                        csv.Configuration.Delimiter = "\t";

                        // The record class must match the device type used on export, otherwise
                        // columns are read into the wrong fields.
                        dynamic records;
                        // Тсд
                        if (exchange.ExchangeDevice == EExchangeDevice.BarcodeHarvester_2)
                            records = csv.GetRecords<HarvesterGoodImport>();
                        else records = csv.GetRecords<HarvesterGoodImportTSD>();

                        foreach (var row in records)
                        {
                            // Rows whose barcode matches no good are skipped without a message; if
                            // several goods share a barcode, the first one is used.
                            Good_v3 good = TeltaRexData.Goods.FirstOrDefault(g => g.Barcode == row.Barcode);
                            if (good != null)
                            {
                                Operation oRow = new Operation
                                {
                                    Good = good,
                                    GroupID = good.GroupID,
                                    PriceIn = good.PriceIn,
                                    PriceOut = good.PriceOut,
                                    PriceOutNotEdit = good.PriceOut,
                                    Quantity = (row.CalcQuantity == null) ? 0 : (decimal)row.CalcQuantity
                                };

                                oper.AddRow(oRow, $"Импортировано из {exchange.Name}");
                            }
                        }
                    }
                }

                // Returns false when no barcode matched, though the log entry uses a success
                // status. If dtCurrent is null, this comparison is false and the code goes on to
                // Save.
                if (oper.dtCurrent?.Rows.Count == 0)
                {
                    AppLogs.MessageLog("Нет данных для импорта.", ELogStatus.Success, true);
                    return false;
                }

                exchange.SetResponse("Состояние: импортирование операции в базу");
                // A failed save returns false without a message of its own here.
                if (!oper.Save())
                    return false;

                ApplicationLog.Add(AppLogs.MessageLog($"Выполнен импорт документа из {exchange.Name}", ELogStatus.Success, true));
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExchangeHarvester.ImportData]");
                return false;
            }
        }

        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running again after an explicit Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds no resources, so it only sets the flag; repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~ExchangeHarvester()
        {
            // Runs only if Dispose was never called.
            Dispose(false);
        }
    }
}
