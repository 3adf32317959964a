/*
 * Exports a chosen period and set of stores to JSON or XML files. GetFile_New2 loads
 * organizations, partners and objects, then writes a goods file, a partners file, and payments and
 * operations files under Paths; the layout depends on whether output is split by store, by day,
 * both or neither. Goods and partners come from the TeltaRexData collections through
 * SerializeGoods and SerializePartners, which read the FileGoods and FilePartners properties set
 * just before each call. Payments and operations come from GetsDataBase queries per store, are
 * filled into lists by ref and are written only when non-empty. Progress text is raised through
 * the ChangeDocType event, and counts are recorded in ApplicationLog.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Dapper;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using DataTable = System.Data.DataTable;

namespace LanriVex
{
    /// <summary>
    /// GetFile_New2 and the private serializers share state through the output path properties.
    /// GetFile_New2 assigns FileGoods and FilePartners immediately before calling SerializeGoods
    /// and SerializePartners, which read those properties.
    /// </summary>
    public class MethodsExport1CRussia
    {
        public delegate void С1EventArgsHandler(object sender, С1EventArgs e);


        public event С1EventArgsHandler ChangeDocType;

        /// <summary>
        /// Raises ChangeDocType with a status text. With no subscriber the null-conditional call
        /// does nothing, so the export also runs when nothing is listening.
        /// </summary>
        public void newTxtLabel(string text)
        {
            ChangeDocType?.Invoke(this, new С1EventArgs(text));
        }

        /// <summary>
        /// Root output folder under which every file name is built with a backslash separator; only
        /// the per-object subfolders are created here, not this folder.
        /// </summary>
        public string Paths { get; set; }
        /// <summary>
        /// These paths are overwritten on every pass of the export loops, so after a run they hold
        /// the last names assigned; a name may also be assigned without a file being written when
        /// its list was empty.
        /// </summary>
        public string FileGoods { get; set; }
        public string FilePayments { get; set; }
        public string FileOperations { get; set; }
        public string FilePartners { get; set; }

        /// <summary>
        /// Runs one export and returns true when it reaches the end. It returns false only when
        /// settingsOrganization is not 1, and by then the organization, partner and object loads
        /// have already run. isSplitObject gives each store its own subfolder and isSplitDate
        /// writes payments and operations per day; each of the four flag combinations has its own
        /// branch below. objectsID is a comma-separated list of object IDs, and operType and
        /// isFiscal are passed through to the queries.
        /// </summary>
        public bool GetFile_New2(DateTime dtStart, DateTime dtEnd, string objectsID, int settingsOrganization,
            bool isFiscal, bool isXML = false,
            string operType = "", bool isSplitDate = false, bool isSplitObject = false)
        {
            // Picks only the file extension; each write below chooses the XML or JSON serializer
            // by the same isXML flag.
            var formatString = isXML ? "xml" : "json";

            //Лог - начало
            ApplicationLog.AddRecord(
                string.Format("Начата выгрузка в 1С за период [{0:yyyy-MM-dd}] - [{1:yyyy-MM-dd}] ",
                    dtStart, dtEnd), ELogStatus.Success,
                "TeltaRex Commerce");

            //Загрузка инфы об организациях
            newTxtLabel("Загрузка информации об организациях");
            // Runs before any branch, since the branches look up objects and organizations in
            // TeltaRexData by ID and write out TeltaRexData.Partners.
            Organization_v3.GetOrganizations();
            //Загрузка инфы об партнёрах
            newTxtLabel("Загрузка информации об партнёрах");
            Partner_v3.GetAll();

            newTxtLabel("Загрузка информации об объектах");
            Object_v3.GetObjects();

            var gDb = new GetsDataBase();
            // Checked after the loads above, so a rejected call still performs them but writes no
            // files.
            if (settingsOrganization != 1)
                return false;

            // Every calendar day from dtStart to dtEnd inclusive, keeping dtStart's time of day.
            // For 1 to 3 March this gives three entries; dtStart after dtEnd gives an empty list,
            // so the per-day branches then write no payments or operations.
            var dateList = new List<DateTime>();
            for (var dt = dtStart; dt <= dtEnd; dt = dt.AddDays(1))
            {
                dateList.Add(dt);
            }

            // One stamp is shared by every file of this run, so files from separate runs do not
            // overwrite each other. Colons and slashes are replaced because they are not allowed in
            // Windows file names. The text follows the current culture's date format.
            var date = DateTime.Now.ToString().Replace(":", "_").Replace("/", "_");

            #region "Разделение по объекту и по дате"

            // Per object and per day: each object gets its own folder with goods and partners,
            // then one payments file and one operations file per day, named with the
            // organization's INN and the day.
            if (isSplitObject && isSplitDate)
            {
                foreach (var id in objectsID.Split(','))
                {
                    // Entries that convert to 0 are skipped, as are IDs with no loaded object or
                    // whose organization is not loaded, so such entries produce no folder and no
                    // files.
                    var objID = ConvertString.ToInt(id, false);

                    if (objID == 0)
                        continue;

                    var obj = TeltaRexData.Objects.FirstOrDefault(x => x.ID == objID);
                    if (obj == null)
                        continue;

                    var org = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == obj.OrganizationID);
                    if (org == null)
                        continue;

                    // The object's display name with characters not allowed in paths replaced,
                    // used as the subfolder name.
                    var pathObjName = CleanPath(obj.DisplayName);

                    if (!Directory.Exists(Paths + "\\" + pathObjName))
                        Directory.CreateDirectory(Paths + "\\" + pathObjName);

                    //Загрузка инфы о товарах
                    newTxtLabel("Загрузка информации о товарах");
                    // Goods are reloaded for each object with quantities at dtEnd for that object,
                    // so each folder's goods file reflects that store.
                    TeltaRexData.LoadGoods(2, GoodStore.GetQuantities(dtEnd, objID));

                    // Goods whose recipe ID is 0 get a null RecipeInfo, so they are written with
                    // null instead of an empty recipe.
                    foreach (var goodV3 in TeltaRexData.Goods.Where(x => x.RecipeInfo.RecipeID == 0))
                    {
                        goodV3.RecipeInfo = null;
                    }

                    // Goods and partner names carry only the run stamp; they do not collide
                    // because each object writes into its own folder.
                    FileGoods = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_Goods_" + date + "." + formatString;
                    FilePartners = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_Partners_" + date + "." +
                                   formatString;

                    // Both calls read FileGoods and FilePartners set just above, so those
                    // assignments must stay before the calls.
                    SerializePartners(FilePartners, isXML);
                    SerializeGoods(FileGoods, isXML);

                    foreach (var date1 in dateList)
                    {
                        var listPayments = new List<ExportPayments>();
                        var listOperations = new List<ExportOperations>();


                        //Выгрузка оплат и операций
                        //Загрузка инфы об оплатах
                        newTxtLabel("Загрузка информации об оплатах");
                        FilePayments = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                       "_Payments_" + date1.ToString("dd.MM.yyyy") + "_" + date + "." + formatString;

                        FileOperations = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                         "_Operations_" + date1.ToString("dd.MM.yyyy") + "_" + date + "." +
                                         formatString;

                        // Queries one day at a time by passing date1 as both bounds.
                        gDb.GetPaymentsBase(date1, date1, objID, ref listPayments, operType);

                        // A day with no rows writes no file but is still logged below with a count
                        // of 0.
                        if (listPayments.Count > 0)
                            if (isXML)
                                Serializing_v2.SerializeXmlFile(listPayments, FilePayments);
                            else
                            {
                                var serPayments = JsonConvert.SerializeObject(listPayments, Formatting.Indented);
                                File.WriteAllText(FilePayments, serPayments);
                            }

                        ApplicationLog.AddRecord(
                            string.Format("Выгружено {0} оплат для объекта [{1}] на дату {2}", listPayments.Count,
                                obj.DisplayName, date1.ToString("dd.MM.yyyy")), ELogStatus.Success, "TeltaRex Commerce");

                        newTxtLabel("Загрузка информации об операциях");
                        gDb.GetOperationsBase(date1, date1, objID, ref listOperations, operType, isFiscal);

                        if (listOperations.Count > 0)
                            if (isXML)
                                Serializing_v2.SerializeXmlFile(listOperations, FileOperations);
                            else
                            {
                                var serOperations = JsonConvert.SerializeObject(listOperations, Formatting.Indented);
                                File.WriteAllText(FileOperations, serOperations);
                            }

                        ApplicationLog.AddRecord(
                            string.Format("Выгружено {0} операций для объекта [{1}]", listOperations.Count,
                                obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");
                    }
                }
            }
            else if (isSplitObject && !isSplitDate)
            {
                // Per object for the whole range: the folder layout matches the branch above, but
                // each object gets one payments file and one operations file covering dtStart to
                // dtEnd, named with the INN and the run stamp only.
                foreach (var id in objectsID.Split(','))
                {
                    var objID = ConvertString.ToInt(id, false);

                    if (objID == 0)
                        continue;

                    var obj = TeltaRexData.Objects.FirstOrDefault(x => x.ID == objID);
                    if (obj == null)
                        continue;

                    var org = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == obj.OrganizationID);
                    if (org == null)
                        continue;

                    var pathObjName = CleanPath(obj.DisplayName);

                    if (!Directory.Exists(Paths + "\\" + pathObjName))
                        Directory.CreateDirectory(Paths + "\\" + pathObjName);

                    //Загрузка инфы о товарах
                    newTxtLabel("Загрузка информации о товарах");
                    TeltaRexData.LoadGoods(2, GoodStore.GetQuantities(dtEnd, objID));

                    foreach (var goodV3 in TeltaRexData.Goods.Where(x => x.RecipeInfo.RecipeID == 0))
                    {
                        goodV3.RecipeInfo = null;
                    }

                    FileGoods = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_Goods_" + date + "." + formatString;
                    FilePartners = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_Partners_" + date + "." +
                                   formatString;

                    SerializePartners(FilePartners, isXML);
                    SerializeGoods(FileGoods, isXML);

                    var listPayments = new List<ExportPayments>();
                    var listOperations = new List<ExportOperations>();


                    //Выгрузка оплат и операций
                    //Загрузка инфы об оплатах
                    newTxtLabel("Загрузка информации об оплатах");
                    FilePayments = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                   "_Payments_" + date + "." + formatString;

                    FileOperations = Paths + "\\" + pathObjName + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                     "_Operations_" + date + "." + formatString;

                    // Both lists are filled and logged before either is written.
                    gDb.GetPaymentsBase(dtStart, dtEnd, objID, ref listPayments, operType);

                    ApplicationLog.AddRecord(
                        string.Format("Выгружено {0} оплат для объекта [{1}] ", listPayments.Count,
                            obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");

                    newTxtLabel("Загрузка информации об операциях");
                    gDb.GetOperationsBase(dtStart, dtEnd, objID, ref listOperations, operType, isFiscal);

                    ApplicationLog.AddRecord(
                        string.Format("Выгружено {0} операций для объекта [{1}]", listOperations.Count,
                            obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");

                    if (listPayments.Count > 0)
                        if (isXML)
                            Serializing_v2.SerializeXmlFile(listPayments, FilePayments);
                        else
                        {
                            var serPayments = JsonConvert.SerializeObject(listPayments, Formatting.Indented);
                            File.WriteAllText(FilePayments, serPayments);
                        }

                    if (listOperations.Count > 0)
                        if (isXML)
                            Serializing_v2.SerializeXmlFile(listOperations, FileOperations);
                        else
                        {
                            var serOperations = JsonConvert.SerializeObject(listOperations, Formatting.Indented);
                            File.WriteAllText(FileOperations, serOperations);
                        }
                }
            }
            else if (!isSplitObject && isSplitDate)
            {
                //Загрузка инфы о товарах
                newTxtLabel("Загрузка информации о товарах");
                // Per day but not per object: goods and partners are written once into the root
                // folder, loaded with object ID 0. Then, for each day and each loaded
                // organization, one payments file and one operations file collect the requested
                // stores that belong to that organization.
                TeltaRexData.LoadGoods(2, GoodStore.GetQuantities(dtEnd, 0));

                foreach (var goodV3 in TeltaRexData.Goods.Where(x => x.RecipeInfo.RecipeID == 0))
                {
                    goodV3.RecipeInfo = null;
                }

                FileGoods = Paths + "\\ExportTeltaRexToOneS_Goods_" + date + "." + formatString;
                FilePartners = Paths + "\\ExportTeltaRexToOneS_Partners_" + date + "." + formatString;

                SerializePartners(FilePartners, isXML);
                SerializeGoods(FileGoods, isXML);

                foreach (var date1 in dateList)
                foreach (var fileOrg in TeltaRexData.Organizations)
                {
                    // These lists are created once per day and organization and collect rows from
                    // that organization's stores in the loop below through ref, so each file holds
                    // only the stores of the organization whose INN its name carries.
                    var listPayments = new List<ExportPayments>();
                    var listOperations = new List<ExportOperations>();


                    foreach (var id in objectsID.Split(','))
                    {
                        var objID = ConvertString.ToInt(id, false);

                        if (objID == 0)
                            continue;

                        var obj = TeltaRexData.Objects.FirstOrDefault(x => x.ID == objID);
                        if (obj == null)
                            continue;

                        var org = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == obj.OrganizationID);
                        // Objects of other organizations are skipped in this pass and picked up
                        // when the outer loop reaches their organization.
                        if (org == null || org.ID != fileOrg.ID)
                            continue;

                        //Выгрузка оплат и операций
                        //Загрузка инфы об оплатах
                        newTxtLabel("Загрузка информации об оплатах");
                        // Reassigned for each matching object, but always to the same value, since
                        // the organization and day are fixed within this pass.
                        FilePayments = Paths + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                       "_Payments_" + date1.ToString("dd.MM.yyyy") + "_" + date + "." + formatString;

                        FileOperations = Paths + "\\ExportTeltaRexToOneS_INN" + org.IdentityNumber +
                                         "_Operations_" + date1.ToString("dd.MM.yyyy") + "_" + date + "." +
                                         formatString;

                        gDb.GetPaymentsBase(date1, date1, objID, ref listPayments, operType);

                        ApplicationLog.AddRecord(
                            string.Format("Выгружено {0} оплат для объекта [{1}] на дату {2}", listPayments.Count,
                                obj.DisplayName, date1.ToString("dd.MM.yyyy")), ELogStatus.Success, "TeltaRex Commerce");

                        newTxtLabel("Загрузка информации об операциях");
                        gDb.GetOperationsBase(date1, date1, objID, ref listOperations, operType, isFiscal);

                        ApplicationLog.AddRecord(
                            string.Format("Выгружено {0} операций для объекта [{1}]", listOperations.Count,
                                obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");
                    }

                    // Written after all of the organization's requested stores are queried. An
                    // organization with no requested stores, or no rows for the day, leaves both
                    // lists empty and writes no file.
                    if (listPayments.Count > 0)
                        if (isXML)
                            Serializing_v2.SerializeXmlFile(listPayments, FilePayments);
                        else
                        {
                            var serPayments = JsonConvert.SerializeObject(listPayments, Formatting.Indented);
                            File.WriteAllText(FilePayments, serPayments);
                        }

                    if (listOperations.Count > 0)
                        if (isXML)
                            Serializing_v2.SerializeXmlFile(listOperations, FileOperations);
                        else
                        {
                            var serOperations = JsonConvert.SerializeObject(listOperations, Formatting.Indented);
                            File.WriteAllText(FileOperations, serOperations);
                        }
                }
            }
            else if (!isSplitObject && !isSplitDate)
            {
                //Загрузка инфы о товарах
                newTxtLabel("Загрузка информации о товарах");
                // No split: one goods, partners, payments and operations file each in the root
                // folder. The payments and operations names carry no INN, and the same two lists
                // are passed for every requested object, whatever its organization.
                TeltaRexData.LoadGoods(2, GoodStore.GetQuantities(dtEnd, 0));
                foreach (var goodV3 in TeltaRexData.Goods.Where(x => x.RecipeInfo.RecipeID == 0))
                {
                    goodV3.RecipeInfo = null;
                }

                FileGoods = Paths + "\\ExportTeltaRexToOneS_Goods_" + date + "." + formatString;
                FilePartners = Paths + "\\ExportTeltaRexToOneS_Partners_" + date + "." + formatString;

                SerializePartners(FilePartners, isXML);
                SerializeGoods(FileGoods, isXML);

                var listPayments = new List<ExportPayments>();
                var listOperations = new List<ExportOperations>();


                FilePayments = Paths + "\\ExportTeltaRexToOneS_Payments_" + date + "." + formatString;

                FileOperations = Paths + "\\ExportTeltaRexToOneS_Operations_" + date + "." + formatString;

                foreach (var id in objectsID.Split(','))
                {
                    var objID = ConvertString.ToInt(id, false);

                    if (objID == 0)
                        continue;

                    var obj = TeltaRexData.Objects.FirstOrDefault(x => x.ID == objID);
                    // The organization is not looked up in this branch, so an object whose
                    // organization is not loaded is still exported here, unlike in the other
                    // branches.
                    if (obj == null)
                        continue;


                    //Выгрузка оплат и операций
                    //Загрузка инфы об оплатах
                    newTxtLabel("Загрузка информации об оплатах");
                    gDb.GetPaymentsBase(dtStart, dtEnd, objID, ref listPayments, operType);

                    ApplicationLog.AddRecord(
                        string.Format("Выгружено {0} оплат для объекта [{1}] ", listPayments.Count,
                            obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");


                    newTxtLabel("Загрузка информации об операциях");
                    gDb.GetOperationsBase(dtStart, dtEnd, objID, ref listOperations, operType, isFiscal);

                    ApplicationLog.AddRecord(
                        string.Format("Выгружено {0} операций для объекта [{1}]", listOperations.Count,
                            obj.DisplayName), ELogStatus.Success, "TeltaRex Commerce");
                }


                if (listPayments.Count > 0)
                    if (isXML)
                        Serializing_v2.SerializeXmlFile(listPayments, FilePayments);
                    else
                    {
                        var serPayments = JsonConvert.SerializeObject(listPayments, Formatting.Indented);
                        File.WriteAllText(FilePayments, serPayments);
                    }

                if (listOperations.Count > 0)
                    if (isXML)
                        Serializing_v2.SerializeXmlFile(listOperations, FileOperations);
                    else
                    {
                        var serOperations = JsonConvert.SerializeObject(listOperations, Formatting.Indented);
                        File.WriteAllText(FileOperations, serOperations);
                    }
            }

            #endregion

            // Reached in every flag combination. An exception from any step propagates out of the
            // method instead of producing false.
            return true;
        }

        private void GetPartnersGoods(string objectsID, bool isSplitObjects, bool isXML)
        {
        }


        //Метод очистки имени папки, имя объекта в 1с
        public static string CleanPath(string path)
        {
            // Builds one regex character class from the invalid path and file-name characters,
            // escaped, and replaces each match with a space before trimming. For example, "Shop:
            // North/2" becomes "Shop  North 2" on Windows, where the colon and slash are invalid
            // in file names.
            var invalidChars = Path.GetInvalidPathChars();
            var invalidFileNameChars = Path.GetInvalidFileNameChars();

            var regexSearch = "[" + Regex.Escape(new string(invalidChars.Concat(invalidFileNameChars).Distinct()
                .ToArray())) + "]";
            var r = new Regex(regexSearch);
            return r.Replace(path, " ").Trim();
        }


        //Сериализация товаров
        private void SerializeGoods(string path, bool isXML)
        {
            // Creates no file when there are no goods; otherwise writes to FileGoods, which
            // GetFile_New2 assigns before each call.
            if (TeltaRexData.Goods.Count <= 0)
                return;

            if (isXML)
                Serializing_v2.SerializeXmlFile(TeltaRexData.Goods, FileGoods);
            else
            {
                var serGoods = JsonConvert.SerializeObject(TeltaRexData.Goods, Formatting.Indented);
                File.WriteAllText(FileGoods, serGoods);
            }
        }

        //Сериализация партнёров
        private void SerializePartners(string path, bool isXML)
        {
            // Creates no file when there are no partners; otherwise writes to FilePartners, which
            // GetFile_New2 assigns before each call.
            if (TeltaRexData.Partners.Count <= 0)
                return;

            if (isXML)
                Serializing_v2.SerializeXmlFile(TeltaRexData.Partners, FilePartners);
            else
            {
                var serPartners = JsonConvert.SerializeObject(TeltaRexData.Partners, Formatting.Indented);
                File.WriteAllText(FilePartners, serPartners);
            }
        }
    }

    /// <summary>
    /// Carries the status text that newTxtLabel sends to ChangeDocType subscribers; the text is set
    /// once at construction and is read-only.
    /// </summary>
    public class С1EventArgs
    {
        public С1EventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
