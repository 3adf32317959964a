/*
 * Parks an open sale as a deferred receipt, both on disk and in a grid-bound list. SetDeferReceipt
 * copies the current operations into receiptDetails, writes this whole object as indented JSON to
 * a file, and mirrors it into a row of the BindingSource. That row uses the columns that
 * GetDataTable defines. LoadDeferReceipts reads every file in the deferred-receipt folder back
 * into such rows. Both methods do nothing unless CurrentSettings_v2.FrontMode is 1, and they log
 * exceptions instead of rethrowing them. The GUID column links a row to its receipt, and the Path
 * column links it to its file.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class DeferReceipt
    {
        public string GUID { get; set; }
        public DateTime DateTimeReceipt { get; set; }
        public int UserID { get; set; }
        public int ObjectID { get; set; }
        public int PartnerID { get; set; }
        public string HelpNote { get; set; }
        /// <summary>
        /// Lines of the parked receipt, serialized under this exact name. Each save rebuilds the
        /// list.
        /// </summary>
        public List<ReceiptDetail> receiptDetails { get; set; }
        /// <summary>
        /// Метод возвращает таблицу с чеками.
        /// </summary>
        public DataTable GetDataTable()
        {
            // Columns added by name only get the string type, so every value stored here, dates
            // and IDs included, is kept as text.
            DataTable dtDeferReceipts = new DataTable();
            dtDeferReceipts.TableName = "dtDeferReceipts";
            dtDeferReceipts.Columns.Add("GUID");
            dtDeferReceipts.Columns.Add("DateTimeReceipt");
            dtDeferReceipts.Columns.Add("UserID");
            dtDeferReceipts.Columns.Add("ObjectID");
            dtDeferReceipts.Columns.Add("PartnerID");
            dtDeferReceipts.Columns.Add("HelpNote");
            dtDeferReceipts.Columns.Add("JSON");
            dtDeferReceipts.Columns.Add("Path");

            return dtDeferReceipts;
        }
        /// <summary>
        /// Сохранение отложенного чека.
        /// </summary>
        public void SetDeferReceipt(OperationData opData, BindingSource bsDeferReceipts, BindingSource bsCurrentOperation, decimal TotalSaleSum, string CurrentPathDeferReceipt)
        {
            try
            {
                // Any other front mode returns at once, with no file or row touched.
                if (CurrentSettings_v2.FrontMode != 1) return;

                // Only the first save creates the GUID and timestamp. Later saves keep both, so
                // the same row is found again and the default file name does not change.
                if (string.IsNullOrWhiteSpace(GUID))
                {
                    GUID = Guid.NewGuid().ToString();
                    DateTimeReceipt = DateTime.Now;
                }

                PartnerID = opData.Partner.ID;
                ObjectID = opData.Object.ID;
                UserID = CurrentSettings_v2.ActiveUserID;
                HelpNote = opData.Partner.DisplayName;

                if (receiptDetails == null) receiptDetails = new List<ReceiptDetail>();
                // Cleared so that saving again replaces the lines instead of appending duplicates.
                receiptDetails.Clear();
                // Operations with Good.ID 0 are skipped, so a cancelled last line still shown in
                // the list is not parked.
                foreach (Operation o in bsCurrentOperation)
                {
                    //Если была отменена последняя операция то она все равно будет видна в списке.
                    if (o.Good.ID == 0)
                    {

                    }
                    else
                    {
                        ReceiptDetail rd = new ReceiptDetail()
                        {
                            GoodID = o.Good.ID,
                            AttributeID = o.AttributeID,
                            AttributeValue = o.AttributeValue,
                            ExpirationDate = o.ExpirationDate,
                            TypeID = o.TypeID,
                            Quantity = o.Quantity,
                            PriceOut = o.PriceOut,
                            Discount = o.Discount,
                            Marks = o.Marks,
                            Note = string.Empty,
                        };
                        receiptDetails.Add(rd);
                    }
                }
                // Serializes the whole object, including GUID, IDs, HelpNote and receiptDetails.
                var json = JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
                string path = CurrentPathDeferReceipt;
                // With no path supplied, the name is "Receipt" plus the 14 digits of
                // ddMMyyyyHHmmss plus ".json". It is appended straight to the folder string with
                // no separator added.
                if (string.IsNullOrWhiteSpace(path)) path = $"{Paths.GetPathDeferReceipt}Receipt{DateTimeReceipt.ToString("ddMMyyyyHHmmss")}.json";
                // If every line was skipped, the file is deleted instead of written, but the row
                // below is still added or updated.
                if (receiptDetails.Count > 0)
                {
                    File.WriteAllText(path, json);
                }
                else
                {
                    if (File.Exists(path)) File.Delete(path);
                }

                // Find returns -1 for an unknown GUID. AddNew then makes the new row Current;
                // otherwise Position moves to the existing row, which is overwritten.
                int index = bsDeferReceipts.Find("GUID", GUID);
                if (index == -1) bsDeferReceipts.AddNew(); else bsDeferReceipts.Position = index;

                var receiptRow = (DataRowView)bsDeferReceipts.Current;
                receiptRow["GUID"] = GUID;
                receiptRow["DateTimeReceipt"] = DateTimeReceipt;
                receiptRow["UserID"] = UserID;
                receiptRow["ObjectID"] = ObjectID;
                receiptRow["PartnerID"] = PartnerID;
                // The grid note shows the total and the partner name. The serialized HelpNote
                // keeps only the partner name.
                receiptRow["HelpNote"] = $"Сумма:{TotalSaleSum} [{HelpNote}]";
                receiptRow["JSON"] = json;
                receiptRow["Path"] = path;

                // Commits the pending row edit, so the new or changed row stays in the list.
                bsDeferReceipts.EndEdit();
            }
            catch (Exception ex)
            {
                // A failure partway leaves any file already written in place, with the row
                // possibly not updated.
                AppLogs.MessageLog(ex, "Метод [SetDeferReceipt]", ELogStatus.Error, false, true);
            }
        }
        /// <summary>
        /// Загрузка отложенных чеков.
        /// </summary>
        public void LoadDeferReceipts(ref DeferReceipt deferReceipt, BindingSource bsDeferReceipts)
        {
            try
            {
                if (CurrentSettings_v2.FrontMode != 1) return;

                string path = Paths.GetPathDeferReceipt;
                // Takes every file in the folder, whatever its extension.
                string[] files = Directory.GetFiles(path);
                foreach (var file in files)
                {
                    string json = File.ReadAllText(file);
                    // The ref parameter ends up holding the receipt from the last file read.
                    deferReceipt = JsonConvert.DeserializeObject<DeferReceipt>(json);
                    if (deferReceipt == null)
                    {
                        // Text that yields no object, such as an empty file, gets its file
                        // removed, and the parameter is reset to a blank receipt.
                        File.Delete(file); //Если чек пустой, он удаляется из папки.
                        deferReceipt = new DeferReceipt();
                    }
                    else
                    {
                        decimal TotalSaleSum = 0;
                        // Example: lines of 2 × 50 and 1 × 30 give 130. Discounts are not included
                        // in this total.
                        foreach (var rd in deferReceipt.receiptDetails) TotalSaleSum += rd.Quantity * rd.PriceOut;

                        bsDeferReceipts.AddNew();
                        var receiptRow = (DataRowView)bsDeferReceipts.Current;
                        receiptRow["GUID"] = deferReceipt.GUID;
                        receiptRow["DateTimeReceipt"] = deferReceipt.DateTimeReceipt;
                        receiptRow["UserID"] = deferReceipt.UserID;
                        receiptRow["ObjectID"] = deferReceipt.ObjectID;
                        receiptRow["PartnerID"] = deferReceipt.PartnerID;
                        receiptRow["HelpNote"] = $"Сумма:{TotalSaleSum} [{deferReceipt.HelpNote}]"; ;
                        receiptRow["JSON"] = json;
                        // Path records the file that the row was loaded from.
                        receiptRow["Path"] = file;

                        bsDeferReceipts.EndEdit();
                    }
                }

                // Because the column holds text, this sorts by the date's string form.
                bsDeferReceipts.Sort = "DateTimeReceipt ASC";
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [LoadDeferReceipts]", ELogStatus.Error, false, true);
            }
        }

    }
}
