/*
 * Builds an XML export of one period's store activity from a SQL Server database: retail sales
 * split into Z-report windows, purchases, inventories, write-offs and transfers. GetFile calls one
 * section builder per document kind in a fixed order and raises ChangeDocType with a progress
 * label before each call. A builder that succeeds with data assigns one list property of a shared
 * Message, which is then serialized to a file under paths. Each builder reads document headers
 * with one query and, for every header, opens a second connection to fetch that header's lines
 * while the outer reader is still open. Failures are logged through AppLogs and returned as false,
 * and GetFile does not check those results, so the file holds whatever sections were filled.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace MiriNor
{
    /// <summary>
    /// Keeps no data between calls except paths and the event subscribers; every query method opens
    /// and disposes its own connection built from CurrentSettings_v2.ConnectionString.
    /// </summary>
    public class MethodsExport1CKZ
    {

        /// <summary>
        /// Handler signature for ChangeDocType; the С1EventArgs carries the label text passed to
        /// newTxtLabel.
        /// </summary>
        public delegate void С1EventArgsHandler(object sender, С1EventArgs e);
        /// <summary>
        /// Raised before each export stage with that stage's label, and once more with an empty
        /// string after the file is written; handlers run synchronously on the thread that calls
        /// GetFile.
        /// </summary>
        public event С1EventArgsHandler ChangeDocType;
        public void newTxtLabel(string text)
        {
            // The null-conditional call lets an export run without subscribers; it then simply
            // sends no progress notices.
            ChangeDocType?.Invoke(this, new С1EventArgs(text));
        }

        /// <summary>
        /// Output directory prefix joined directly to the file name; it is neither checked nor
        /// created here, so a missing directory surfaces as an exception from FileStream.
        /// </summary>
        public string paths { get; set; }
        /// <summary>
        /// Runs the five section builders in order against one Message and then serializes it.
        /// Their bool results are ignored, so a section that failed or found nothing stays as it
        /// was in the Message and the file is still written. The method returns true unless
        /// creating the serializer, the file or the XML throws, and any such exception reaches the
        /// caller.
        /// </summary>
        public bool GetFile(DateTime dtStart, DateTime dtEnd)
        {
            // Shared accumulator: each builder assigns one of its list properties.
            Message ms = new Message();
            // Each label is raised before the call it announces, so a handler sees the text while
            // that stage's queries run.
            newTxtLabel("ОтчетОРозничныхПродажах");
            GetShiftInfo(dtStart, dtEnd, ms);
            newTxtLabel("ПоступлениеТоваров");
            GetPurchInfo(dtStart, dtEnd, ms);
            newTxtLabel("ПеремещениеТоваров");
            GetInventoryInfo(dtStart, dtEnd, ms);
            newTxtLabel("ИнвентаризацияТоваров");
            GetWriteOffInfo(dtStart, dtEnd, ms);
            newTxtLabel("СписаниеТоваров");
            GetTransferInfo(dtStart, dtEnd, ms);

            newTxtLabel("Сохранение в файл");
            // Built on each call; it covers Message and every nested type reachable from it.
            XmlSerializer ser = new XmlSerializer(typeof(Message));
            // paths is prefixed without a separator, so it must end with one.
            // DateTime.Now.ToString() depends on the current culture. Colons and slashes are replaced
            // because Windows does not allow them in file names.
            using (FileStream fs = new FileStream(paths + "ExportMiDaysToOneS_" + DateTime.Now.ToString().Replace(":", "_").Replace("/", "_") + ".xml", FileMode.OpenOrCreate))
            {
                // Supplying an explicit namespace set declares this one unprefixed namespace on
                // the root and replaces the xsi and xsd declarations the serializer would
                // otherwise add.
                ser.Serialize(fs, ms, new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "http://www.sample-package.org") }));
            }

            // The empty label tells subscribers that the export has finished.
            newTxtLabel("");

            return true;
        }

        /// <summary>
        /// Turns each register/machine/object row from GetShiftInfoBase into Count consecutive
        /// Z-report windows. The first window starts at the last Z report before dtStart, and each
        /// later window starts where the previous one ended. Example: with Count 2 and Z reports at
        /// 18:00 the day before dtStart, 18:00 on the first day and 18:00 on the second day, the
        /// windows run from the day before to the first day, then from the first day to the second.
        /// A window with sales becomes one report dated at its closing Z report.
        /// </summary>
        private bool GetShiftInfo(DateTime dtStart, DateTime dtEnd, Message ms)
        {
            // A query failure returns false before ms is touched, so the Message gets no retail
            // section.
            if (!GetShiftInfoBase(dtStart, dtEnd, out List<ShiftInfo> shiftInfoList))
                return false;

            // An empty result is also treated as a stop: it is logged as a warning and
            // ms.ОтчетОРозничныхПродажах is left unassigned.
            if (shiftInfoList.Count == 0)
            {
                AppLogs.MessageLog("За выбранный период нет данных о выполненных закрытиях смены.", ELogStatus.Warning);

                return false;
            }

            List<ОтчетОРозничныхПродажах> ors = new List<ОтчетОРозничныхПродажах>();
            foreach (var item in shiftInfoList)
            {
                // Any failed lookup abandons the whole section, including reports already built
                // for earlier rows. When no earlier Z report exists, lastReportZ stays 1900-01-01,
                // so the first window takes in every earlier receipt of that register.
                if (!GetLastReportZBase(dtStart, item.ECR, item.MachineName, out DateTime lastReportZ))
                    return false;

                // Count is the number of type 6 receipts found in the period, and each pass
                // consumes the next Z report after lastReportZ.
                for (int i = 0; i < item.Count; i++)
                {

                    ОтчетОРозничныхПродажах or = new ОтчетОРозничныхПродажах();
                    or.Склад = new Склад { ID = item.ObjectId, Наименование = item.ObDisplayName };

                    // The shift number is not read from data; every report carries 0.
                    or.НомерСмены = 0;
                    // The closing Z report of this window is the first one created strictly after
                    // lastReportZ; its time also becomes the report's date.
                    GetOneReportZBase(lastReportZ, item.ECR, item.MachineName, out DateTime oneReportZ);
                    or.Дата = oneReportZ;

                    // Sales are read for the span from lastReportZ to oneReportZ, and the query
                    // includes both ends.
                    GetReportSale(lastReportZ, oneReportZ, item, out List<ОтчетОРозничныхПродажахТоварыСтрока> repSaleList);
                    // The window advances before the empty check, so even a window without sales
                    // moves the next pass on to this window's end.
                    lastReportZ = oneReportZ;
                    // Windows without sales produce no report.
                    if (repSaleList.Count == 0)
                        continue;

                    or.Товары = repSaleList;
                    ors.Add(or);

                }
            }

            // Assigned even when every window was empty, which leaves an empty list rather than an
            // unassigned property.
            ms.ОтчетОРозничныхПродажах = ors;

            return true;
        }
        /// <summary>
        /// Finds the latest Z report (EReceiptType.ReportZ) of one register on one machine created
        /// strictly before dtStart. A true result with 1900-01-01 means none exists; false means
        /// the query threw and was logged.
        /// </summary>
        private bool GetLastReportZBase(DateTime dtStart, string deviceName, string machineName, out DateTime result)
        {
            result = Convert.ToDateTime("1900-01-01T00:00:00");

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("SELECT TOP 1 [CreatedDateTime] FROM [Receipts] " +
                                                "WHERE [ECR] = @DeviceName AND [ReceiptType] = @ReceiptType AND [MachineName] = @MachineName " +
                                                "and createddatetime<@dtStart ORDER BY [CreatedDateTime] DESC", connection);

                    cmd.Parameters.AddWithValue("@DeviceName", deviceName);
                    cmd.Parameters.AddWithValue("@ReceiptType", (int)LormeVan.DeviceManager.EReceiptType.ReportZ);
                    cmd.Parameters.AddWithValue("@MachineName", machineName);
                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    object createdDateTime = cmd.ExecuteScalar();
                    // ExecuteScalar returns null when the query yields no row, which is the case
                    // where there is no earlier report.
                    if (createdDateTime == null)
                        return true;

                    result = Convert.ToDateTime(createdDateTime);

                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetLastReportZBase]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Finds the earliest Z report of the register and machine created strictly after dtStart,
        /// which here is the end of the previous window. It follows the same return convention as
        /// GetLastReportZBase: 1900-01-01 with true when no later report exists.
        /// </summary>
        private bool GetOneReportZBase(DateTime dtStart, string deviceName, string machineName, out DateTime result)
        {
            result = Convert.ToDateTime("1900-01-01T00:00:00");

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The strict comparison keeps the report at dtStart itself from being found
                    // again, so successive calls step forward one Z report at a time.
                    SqlCommand cmd = new SqlCommand("SELECT TOP 1 [CreatedDateTime] FROM [Receipts] " +
                                                "WHERE [ECR] = @DeviceName AND [ReceiptType] = @ReceiptType AND [MachineName] = @MachineName " +
                                                "and createddatetime>@dtStart  ORDER BY [CreatedDateTime]", connection);

                    cmd.Parameters.AddWithValue("@DeviceName", deviceName);
                    cmd.Parameters.AddWithValue("@ReceiptType", (int)LormeVan.DeviceManager.EReceiptType.ReportZ);
                    cmd.Parameters.AddWithValue("@MachineName", machineName);
                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    object createdDateTime = cmd.ExecuteScalar();
                    if (createdDateTime == null)
                        return true;
                    result = Convert.ToDateTime(createdDateTime);
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetOneReportZBase]", ELogStatus.Warning);

                return false;
            }
        }
        /// <summary>
        /// Lists the register/machine/object combinations that issued receipts of type 6 within the
        /// inclusive period. Count is how many such receipts each combination has, and GetShiftInfo
        /// uses it as the number of Z windows to walk. An empty result still returns true with an
        /// empty list.
        /// </summary>
        private bool GetShiftInfoBase(DateTime dtStart, DateTime dtEnd, out List<ShiftInfo> shiftInfoList)
        {
            shiftInfoList = new List<ShiftInfo>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Each register/machine pair is joined to every object that has opertype 2
                    // operations on the same machine within the period. A machine that worked for
                    // two objects therefore yields two rows, each with the full receipt count. If
                    // there is no such object, the object columns are NULL and the row is
                    // skipped.
                    SqlCommand cmd = new SqlCommand("select distinct ecr, machinename, ob.id Objectid, ob.displayname ObDisplayName, count(*)" +
                                                " Count from receipts r " +
                                                " left join objects ob on ob.id in (select " +
                                                " distinct objectid from operations " +
                                                " where opertype = 2 and machinename =r.machinename " +
                                                " and createddatetime>=@dtStart and createddatetime<=@dtEnd) " +
                                                " where createddatetime>=@dtStart and createddatetime<=@dtEnd and receipttype = 6  " +
                                                " group by ecr, r.machinename, ob.id, ob.displayname", connection);

                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    // On the early return and on exceptions the reader is released when the using
                    // block disposes the connection; on the normal path it is closed after the
                    // loop.
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                        return true;

                    var ord_MachineName = rd.GetOrdinal("MachineName");
                    var ord_ECR = rd.GetOrdinal("ECR");
                    var ord_Count = rd.GetOrdinal("Count");
                    var ord_Objectid = rd.GetOrdinal("ObjectId");
                    var ord_ObDisplayName = rd.GetOrdinal("ObDisplayName");

                    while (rd.Read())
                    {
                        // Rows whose join found no object are dropped here, so a machine with
                        // receipts but no opertype 2 operations in the period contributes nothing.
                        if (rd.IsDBNull(ord_Objectid))
                            continue;

                        // GetString and GetInt32 throw on NULL, so a NULL register, machine or
                        // object name ends the read in the catch with false.
                        ShiftInfo shiftInfo = new ShiftInfo
                        {
                            MachineName = rd.GetString(ord_MachineName),
                            ECR = rd.GetString(ord_ECR),
                            Count = rd.GetInt32(ord_Count),
                            ObjectId = rd.GetInt32(ord_Objectid),
                            ObDisplayName = rd.GetString(ord_ObDisplayName)
                        };

                        shiftInfoList.Add(shiftInfo);
                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetShiftInfoBase]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Aggregates the sale lines of one window for one ShiftInfo. Operations are matched to
        /// that register's receipts by docnumber, machine and opertype, then limited to
        /// si.ObjectId. They are grouped by good, group, selling price and measure, with quantity
        /// and total summed. Example: two operations of one good at price 100 with quantities 1 and
        /// 2 merge into one line with Quantity 3, while a third at price 120 forms its own line.
        /// </summary>
        private bool GetReportSale(DateTime dtStart, DateTime dtEnd, ShiftInfo si, out List<ОтчетОРозничныхПродажахТоварыСтрока> repSaleList)
        {
            repSaleList = new List<ОтчетОРозничныхПродажахТоварыСтрока>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // isnull supplies 796 as the measure code for goods whose measuremain matches
                    // no GoodsMeasure short name.
                    SqlCommand cmd = new SqlCommand("select g.id GoodID, g.displayname GoodName,  gg.id GroupID, gg.name GroupName, " +
                                                    "sum(quantity) Quantity, priceout PriceOut, sum(total) SumPrice, " +
                                                    "isnull(gm.code, 796) MeasureCode " +
                                                    "from operations o " +
                                                    "left join goods g on g.id = o.goodid " +
                                                    "left join goodsgroups gg on gg.id = g.groupid " +
                                                    "left join GoodsMeasure gm on gm.ShortName = g.measuremain " +
                                                    "where docnumber in (select docnumber from receipts r " +
                                                    "where createddatetime>=@dtStart and createddatetime<=@dtEnd and ecr = @ecr and machinename = @MachineName and o.opertype = r.opertype and machinename = o.machinename) " +
                                                    "and objectid = @ObjectId " +
                                                    "group by g.id, g.displayname, gg.id, gg.name, priceout, gm.code ", connection);

                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    cmd.Parameters.AddWithValue("@ecr", si.ECR);
                    cmd.Parameters.AddWithValue("@MachineName", si.MachineName);
                    cmd.Parameters.AddWithValue("@ObjectId", si.ObjectId);
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                        return true;

                    var ord_GoodID = rd.GetOrdinal("GoodID");
                    var ord_GoodName = rd.GetOrdinal("GoodName");
                    var ord_GroupID = rd.GetOrdinal("GroupID");
                    var ord_GroupName = rd.GetOrdinal("GroupName");
                    var ord_Quantity = rd.GetOrdinal("Quantity");
                    var ord_PriceOut = rd.GetOrdinal("PriceOut");
                    var ord_SumPrice = rd.GetOrdinal("SumPrice");
                    var ord_MeasureCode = rd.GetOrdinal("MeasureCode");

                    while (rd.Read())
                    {
                        // GetInt16 needs MeasureCode to arrive as smallint, and GetString and
                        // GetInt32 reject NULL, so a good or group missing from the left joins
                        // makes the read throw. Rows added before the throw remain in repSaleList.
                        ОтчетОРозничныхПродажахТоварыСтрока ортс = new ОтчетОРозничныхПродажахТоварыСтрока
                        {
                            Номенклатура = new Номенклатура { ID = rd.GetInt32(ord_GoodID), Наименование = rd.GetString(ord_GoodName), Родитель = new НоменклатураГруппа { ID = rd.GetInt32(ord_GroupID), Наименование = rd.GetString(ord_GroupName) } },
                            ЕдиницаИзмерения = new ЕдиницыИзмерения { КодЭСФ = rd.GetInt16(ord_MeasureCode) },
                            Сумма = rd.GetDecimal(ord_SumPrice),
                            Цена = rd.GetDecimal(ord_PriceOut),
                            Количество = rd.GetDecimal(ord_Quantity)
                        };

                        repSaleList.Add(ортс);
                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetReportSale]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Builds one ПоступлениеТоваров for each distinct header of opertype 1 operations in the
        /// period and attaches its lines from GetReportGoodPurch. The distinct list covers number,
        /// partner, creation time and object, so each distinct combination of these becomes its own
        /// header.
        /// </summary>
        private bool GetPurchInfo(DateTime dtStart, DateTime dtEnd, Message ms)
        {
            List<ПоступлениеТоваров> _purchInfoList = new List<ПоступлениеТоваров>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The cast to nvarchar(max) lets GetString read the number whatever its stored
                    // SQL type; the string is later passed back as @DocNumber.
                    SqlCommand cmd = new SqlCommand("select distinct cast(docnumber as nvarchar(max)) docnumber,  partnerid, p.DisplayName [PDisplayName], p.IdentityNumber [BIN], createddatetime, objectid, ob.DisplayName " +
                                                " [ObDisplayName] from operations o left join partners p on p.id = o.partnerid left join objects ob on ob.id = o.objectid where opertype = 1 and createddatetime>=@dtStart and createddatetime<=@dtEnd", connection);
                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    SqlDataReader rd = cmd.ExecuteReader();
                    // When there are no purchases, true is returned before ms.ПоступлениеТоваров
                    // is assigned, so that property is left unassigned.
                    if (!rd.HasRows)
                        return true;

                    var ord_DocNumber = rd.GetOrdinal("DocNumber");
                    var ord_PartnerID = rd.GetOrdinal("PartnerID");
                    var ord_PartnerName = rd.GetOrdinal("PDisplayName");
                    var ord_BIN = rd.GetOrdinal("BIN");
                    var ord_CreatedDateTime = rd.GetOrdinal("CreatedDateTime");
                    var ord_ObjectID = rd.GetOrdinal("ObjectID");
                    var ord_ObjectName = rd.GetOrdinal("ObDisplayName");

                    while (rd.Read())
                    {
                        // GetString and GetInt32 throw on NULL, so an operation with no partner, a
                        // NULL BIN or no object name aborts the whole section through the catch.
                        ПоступлениеТоваров pi = new ПоступлениеТоваров
                        {
                            Дата = rd.GetDateTime(ord_CreatedDateTime),
                            Номер = rd.GetString(ord_DocNumber),
                            Склад = new Склад { ID = rd.GetInt32(ord_ObjectID), Наименование = rd.GetString(ord_ObjectName) },
                            Контрагент = new Контрагенты { ID = rd.GetInt32(ord_PartnerID), БИН = rd.GetString(ord_BIN), Наименование = rd.GetString(ord_PartnerName) }
                        };

                        // Runs while rd is still open on this connection; it works because
                        // GetReportGoodPurch opens a connection of its own instead of sharing this
                        // one.
                        GetReportGoodPurch(pi.Номер, pi.Склад.ID, out List<ПоступлениеТоваровТоварыСтрока> purchGood);

                        pi.Товары = purchGood;

                        // Documents whose line query found nothing, or failed before reading any
                        // row, are left out of the export.
                        if (purchGood.Count != 0)
                            _purchInfoList.Add(pi);

                    }
                    rd.Close();

                    ms.ПоступлениеТоваров = _purchInfoList;
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetPurchInfo]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Returns the purchase lines of one document at one object, grouped by good, group,
        /// purchase price, measure and VAT. VatValue is 0 when VatIn equals pricein. Otherwise it
        /// comes from a VAT group chosen through the organization that owns the object: if that
        /// organization's vatgroupid is NULL or 0, the good's own group is used; otherwise the
        /// organization's group applies to every good. Example: VatIn 112 and pricein 100 take the
        /// group's rate, while VatIn 100 and pricein 100 give 0.
        /// </summary>
        private bool GetReportGoodPurch(string docNumber, int objectID, out List<ПоступлениеТоваровТоварыСтрока> repList)
        {
            repList = new List<ПоступлениеТоваровТоварыСтрока>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // vatin is in the group by, so lines of one good at one price but with
                    // different VatIn values stay separate.
                    SqlCommand cmd = new SqlCommand("select g.id GoodID, g.displayname GoodName,  " +
                                                    "gg.id GroupID, gg.name GroupName,   sum(quantity) Quantity, pricein PriceIn, " +
                                                    "sum(total) SumPrice, isnull(gm.code, 796) MeasureCode, " +
                                                    " case when VatIn-pricein = 0 then 0 else   vg.vatvalue end VatValue " +
                                                    "from operations o " +
                                                    "left join goods g on g.id = o.goodid left join goodsgroups gg on gg.id = g.groupid " +
                                                  "left join GoodsMeasure gm on gm.ShortName = g.measuremain " +
                                                  "left join vatsgroups vg on(((select isnull(vatgroupid, 0) from organizations where id = (select organizationid from objects where id = o.objectid)) = 0 " +
            "and g.vatgroupid = vg.id)  OR((select isnull(vatgroupid, 0) from organizations where id = (select organizationid from objects where id = o.objectid))  = vg.id)) " +
                                                  "where docnumber = @DocNumber  and opertype = 1 and objectid = @ObjectId " +
                                                  "group by g.id, g.displayname, gg.id, gg.name, pricein, gm.code, vatvalue, vatin ", connection);

                    cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                    cmd.Parameters.AddWithValue("@ObjectId", objectID);
                    SqlDataReader rd = cmd.ExecuteReader();

                    if (!rd.HasRows)
                        return true;

                    var ord_GoodID = rd.GetOrdinal("GoodID");
                    var ord_GoodName = rd.GetOrdinal("GoodName");
                    var ord_GroupID = rd.GetOrdinal("GroupID");
                    var ord_GroupName = rd.GetOrdinal("GroupName");
                    var ord_Quantity = rd.GetOrdinal("Quantity");
                    var ord_PriceIn = rd.GetOrdinal("PriceIn");
                    var ord_SumPrice = rd.GetOrdinal("SumPrice");
                    var ord_MeasureCode = rd.GetOrdinal("MeasureCode");
                    var ord_VatValue = rd.GetOrdinal("VatValue");

                    while (rd.Read())
                    {
                        // Convert.ToInt32 rounds a fractional rate to the nearest integer, with
                        // halves going to the even neighbour. It throws on DBNull, which occurs
                        // when no VAT group matched and VatIn differs from pricein.
                        ПоступлениеТоваровТоварыСтрока pi = new ПоступлениеТоваровТоварыСтрока
                        {
                            Номенклатура = new Номенклатура { ID = rd.GetInt32(ord_GoodID), Наименование = rd.GetString(ord_GoodName), Родитель = new НоменклатураГруппа { ID = rd.GetInt32(ord_GroupID), Наименование = rd.GetString(ord_GroupName) } },
                            ЕдиницаИзмерения = new ЕдиницыИзмерения { КодЭСФ = rd.GetInt16(ord_MeasureCode) },
                            Сумма = rd.GetDecimal(ord_SumPrice),
                            Цена = rd.GetDecimal(ord_PriceIn),
                            Количество = rd.GetDecimal(ord_Quantity),
                            СтавкаНДС = new СтавкиНДС { Ставка = Convert.ToInt32(rd["VatValue"]) }
                        };

                        repList.Add(pi);

                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetReportGoodPurch]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Pairs the oIn side (opertype 8) with the oOut side (opertype 7) of the same document
        /// number. The period filter applies to the oOut time, while Дата comes from oIn. The where
        /// clause on oOut.opertype drops rows where the left join found no match, so only documents
        /// with both sides appear.
        /// </summary>
        private bool GetTransferInfo(DateTime dtStart, DateTime dtEnd, Message ms)
        {
            List<ПеремещениеТоваров> _transferInfoList = new List<ПеремещениеТоваров>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The number is cast to nvarchar(max) so GetString can read it, just as in the
                    // other header queries.
                    SqlCommand cmd = new SqlCommand("select distinct cast(oIn.docnumber as nvarchar(max)) docnumber, " +
                                                "oIn.createddatetime, oIn.objectid objectidIn, obIn.DisplayName   [ObDisplayNameIn], oOut.objectid objectidOut, obOut.DisplayName   [ObDisplayNameOut] " +
                                                "from operations oIn " +
                                                "left join operations oOut on oIn.opertype <> oOut.Opertype and oIn.DocNumber = oOut.DocNumber " +
                                                "left join objects obIn on obIn.id = oIn.objectid " +
                                                "left join objects obOut on obOut.id = oOut.objectid " +
                                                "where Oin.opertype = 8 and oOut.opertype = 7 and oOut.createddatetime>=@dtStart and oOut.createddatetime<=@dtEnd ", connection);

                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                        return true;

                    var ord_DocNumber = rd.GetOrdinal("DocNumber");
                    var ord_CreatedDateTime = rd.GetOrdinal("CreatedDateTime");
                    var ord_ObjectIDOut = rd.GetOrdinal("ObjectidOut");
                    var ord_ObjectNameOut = rd.GetOrdinal("ObDisplayNameOut");
                    var ord_ObjectIDIn = rd.GetOrdinal("ObjectidIn");
                    var ord_ObjectNameIn = rd.GetOrdinal("ObDisplayNameIn");

                    while (rd.Read())
                    {
                        // The oOut object becomes СкладОтправитель and the oIn object becomes
                        // СкладПолучатель.
                        ПеремещениеТоваров pi = new ПеремещениеТоваров
                        {
                            Дата = rd.GetDateTime(ord_CreatedDateTime),
                            Номер = rd.GetString(ord_DocNumber),
                            СкладОтправитель = new Склад { ID = rd.GetInt32(ord_ObjectIDOut), Наименование = rd.GetString(ord_ObjectNameOut) },
                            СкладПолучатель = new Склад { ID = rd.GetInt32(ord_ObjectIDIn), Наименование = rd.GetString(ord_ObjectNameIn) }
                        };

                        // Lines are read from the oOut side using the sender's object id. Unlike
                        // purchases, a transfer is exported even when its line list is empty.
                        GetReportTransferGood(pi.Номер, pi.СкладОтправитель.ID, out List<ПеремещениеТоваровТоварыСтрока> transferGood);

                        pi.Товары = transferGood;

                        _transferInfoList.Add(pi);
                    }
                    rd.Close();

                    ms.ПеремещениеТоваров = _transferInfoList;
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetTransferInfo]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Returns every opertype 7 operation of the document at the sender object as its own line,
        /// without grouping, so a good that appears twice gives two lines. Only quantity and
        /// measure are filled; no price or sum is read.
        /// </summary>
        private bool GetReportTransferGood(string docNumber, int objectID, out List<ПеремещениеТоваровТоварыСтрока> repList)
        {
            repList = new List<ПеремещениеТоваровТоварыСтрока>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("select g.id GoodID, g.displayname GoodName,  " +
                                                "gg.id GroupID, gg.name GroupName,   quantity Quantity, " +
                                                "isnull(gm.code, 796) MeasureCode " +
                                                "from operations o " +
                                                "left join goods g on g.id = o.goodid left join goodsgroups gg on gg.id = g.groupid " +
                                                "left join GoodsMeasure gm on gm.ShortName = g.measuremain " +
                                                "where docnumber = @DocNumber  and opertype = 7 and objectid = @ObjectId ", connection);

                    cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                    cmd.Parameters.AddWithValue("@ObjectId", objectID);
                    SqlDataReader rd = cmd.ExecuteReader();

                    if (!rd.HasRows)
                        return true;

                    var ord_GoodID = rd.GetOrdinal("GoodID");
                    var ord_GoodName = rd.GetOrdinal("GoodName");
                    var ord_GroupID = rd.GetOrdinal("GroupID");
                    var ord_GroupName = rd.GetOrdinal("GroupName");
                    var ord_Quantity = rd.GetOrdinal("Quantity");
                    var ord_MeasureCode = rd.GetOrdinal("MeasureCode");

                    while (rd.Read())
                    {
                        ПеремещениеТоваровТоварыСтрока pi = new ПеремещениеТоваровТоварыСтрока
                        {
                            Номенклатура = new Номенклатура { ID = rd.GetInt32(ord_GoodID), Наименование = rd.GetString(ord_GoodName), Родитель = new НоменклатураГруппа { ID = rd.GetInt32(ord_GroupID), Наименование = rd.GetString(ord_GroupName) } },
                            ЕдиницаИзмерения = new ЕдиницыИзмерения { КодЭСФ = rd.GetInt16(ord_MeasureCode) },
                            Количество = rd.GetDecimal(ord_Quantity)
                        };

                        repList.Add(pi);
                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetReportTransferGood]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Follows the same header pattern as GetPurchInfo for opertype 4 operations, without
        /// partner columns. Every distinct number/time/object row becomes an ИнвентаризацияТоваров,
        /// and it is kept even when its line list is empty.
        /// </summary>
        private bool GetInventoryInfo(DateTime dtStart, DateTime dtEnd, Message ms)
        {
            List<ИнвентаризацияТоваров> _inventoryInfoList = new List<ИнвентаризацияТоваров>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("select distinct cast(docnumber as nvarchar(max)) docnumber,  createddatetime, objectid, ob.DisplayName " +
                                                " [ObDisplayName] from operations o left join partners p on p.id = o.partnerid left join objects ob on ob.id = o.objectid where opertype = 4 and createddatetime>=@dtStart and createddatetime<=@dtEnd", connection);
                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                        return true;

                    var ord_DocNumber = rd.GetOrdinal("DocNumber");
                    var ord_CreatedDateTime = rd.GetOrdinal("CreatedDateTime");
                    var ord_ObjectID = rd.GetOrdinal("ObjectID");
                    var ord_ObjectName = rd.GetOrdinal("ObDisplayName");

                    while (rd.Read())
                    {
                        ИнвентаризацияТоваров pi = new ИнвентаризацияТоваров
                        {
                            Дата = rd.GetDateTime(ord_CreatedDateTime),
                            Номер = rd.GetString(ord_DocNumber),
                            Склад = new Склад { ID = rd.GetInt32(ord_ObjectID), Наименование = rd.GetString(ord_ObjectName) }
                        };

                        // Called for each header while rd stays open, so the lookup uses its own
                        // connection like the other line queries.
                        GetReportInentoryGood(pi.Номер, pi.Склад.ID, out List<ИнвентаризацияТоваровТоварыСтрока> inentoryGood);

                        pi.Товары = inentoryGood;

                        _inventoryInfoList.Add(pi);

                    }
                    rd.Close();

                    ms.ИнвентаризацияТоваров = _inventoryInfoList;
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetInventoryInfo]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Lists the opertype 4 operations of one document at one object, one line per operation
        /// without grouping. SumPrice is computed per row as pricein * quantity rather than taken
        /// from total; for example, quantity 3 at 50 gives 150.
        /// </summary>
        private bool GetReportInentoryGood(string docNumber, int objectID, out List<ИнвентаризацияТоваровТоварыСтрока> repList)
        {
            repList = new List<ИнвентаризацияТоваровТоварыСтрока>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("select g.id GoodID, g.displayname GoodName,  gg.id GroupID, gg.name GroupName,   " +
                                                    "quantity Quantity, pricein PriceIn, pricein * quantity SumPrice, " +
                                                    "isnull(gm.code, 796) MeasureCode  from operations o " +
                                                    "left join goods g on g.id = o.goodid left join goodsgroups gg on gg.id = g.groupid left join GoodsMeasure " +
                                                    "gm on gm.ShortName = g.measuremain  where docnumber = @DocNumber  and opertype = 4 and objectid = @ObjectId ", connection);

                    cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                    cmd.Parameters.AddWithValue("@ObjectId", objectID);
                    SqlDataReader rd = cmd.ExecuteReader();
                    // An inventory without lines returns an empty list with true, and its header
                    // is still exported.
                    if (!rd.HasRows)
                        return true;

                    var ord_GoodID = rd.GetOrdinal("GoodID");
                    var ord_GoodName = rd.GetOrdinal("GoodName");
                    var ord_GroupID = rd.GetOrdinal("GroupID");
                    var ord_GroupName = rd.GetOrdinal("GroupName");
                    var ord_Quantity = rd.GetOrdinal("Quantity");
                    var ord_PriceIn = rd.GetOrdinal("PriceIn");
                    var ord_SumPrice = rd.GetOrdinal("SumPrice");
                    var ord_MeasureCode = rd.GetOrdinal("MeasureCode");

                    while (rd.Read())
                    {
                        ИнвентаризацияТоваровТоварыСтрока pi = new ИнвентаризацияТоваровТоварыСтрока
                        {
                            Номенклатура = new Номенклатура { ID = rd.GetInt32(ord_GoodID), Наименование = rd.GetString(ord_GoodName), Родитель = new НоменклатураГруппа { ID = rd.GetInt32(ord_GroupID), Наименование = rd.GetString(ord_GroupName) } },
                            ЕдиницаИзмерения = new ЕдиницыИзмерения { КодЭСФ = rd.GetInt16(ord_MeasureCode) },
                            Сумма = rd.GetDecimal(ord_SumPrice),
                            Цена = rd.GetDecimal(ord_PriceIn),
                            Количество = rd.GetDecimal(ord_Quantity)
                        };

                        repList.Add(pi);

                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetReportInentoryGood]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Same header pattern as GetInventoryInfo, but for opertype 11; every distinct
        /// number/time/object row becomes a СписаниеТоваров with whatever lines
        /// GetReportWriteOffGood returns.
        /// </summary>
        private bool GetWriteOffInfo(DateTime dtStart, DateTime dtEnd, Message ms)
        {
            List<СписаниеТоваров> _writeOffInfoList = new List<СписаниеТоваров>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("select distinct cast(docnumber as nvarchar(max)) docnumber,  createddatetime, objectid, ob.DisplayName " +
                                                " [ObDisplayName] from operations o left join partners p on p.id = o.partnerid left join objects ob on ob.id = o.objectid where opertype = 11 and createddatetime>=@dtStart and createddatetime<=@dtEnd", connection);
                    cmd.Parameters.AddWithValue("@dtStart", dtStart);
                    cmd.Parameters.AddWithValue("@dtEnd", dtEnd);
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (!rd.HasRows)
                        return true;

                    var ord_DocNumber = rd.GetOrdinal("DocNumber");
                    var ord_CreatedDateTime = rd.GetOrdinal("CreatedDateTime");
                    var ord_ObjectID = rd.GetOrdinal("ObjectID");
                    var ord_ObjectName = rd.GetOrdinal("ObDisplayName");

                    while (rd.Read())
                    {
                        СписаниеТоваров pi = new СписаниеТоваров
                        {
                            Дата = rd.GetDateTime(ord_CreatedDateTime),
                            Номер = rd.GetString(ord_DocNumber),
                            Склад = new Склад { ID = rd.GetInt32(ord_ObjectID), Наименование = rd.GetString(ord_ObjectName) }
                        };

                        // A failed or empty line lookup still leaves the header in the export,
                        // with an empty or partial list.
                        GetReportWriteOffGood(pi.Номер, pi.Склад.ID, out List<СписаниеТоваровТоварыСтрока> writeOffGood);

                        pi.Товары = writeOffGood;

                        _writeOffInfoList.Add(pi);

                    }
                    rd.Close();

                    ms.СписаниеТоваров = _writeOffInfoList;
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetWriteOffInfo]", ELogStatus.Warning);

                return false;
            }
        }

        /// <summary>
        /// Returns each opertype 11 operation of one document at one object as its own line,
        /// without grouping. Only the good, its group, the measure and the quantity are filled.
        /// </summary>
        private bool GetReportWriteOffGood(string docNumber, int objectID, out List<СписаниеТоваровТоварыСтрока> repList)
        {
            repList = new List<СписаниеТоваровТоварыСтрока>();

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand cmd = new SqlCommand("select g.id GoodID, g.displayname GoodName,  " +
                                                    "gg.id GroupID, gg.name GroupName,   quantity Quantity, " +
                                                    "isnull(gm.code, 796) MeasureCode " +
                                                    "from operations o " +
                                                    "left join goods g on g.id = o.goodid left join goodsgroups gg on gg.id = g.groupid " +
                                                    "left join GoodsMeasure gm on gm.ShortName = g.measuremain " +
                                                    "where docnumber = @DocNumber  and opertype = 11 and objectid = @ObjectId ", connection);

                    cmd.Parameters.AddWithValue("@DocNumber", docNumber);
                    cmd.Parameters.AddWithValue("@ObjectId", objectID);
                    SqlDataReader rd = cmd.ExecuteReader();

                    // A write-off without lines returns an empty list with true.
                    if (!rd.HasRows)
                        return true;

                    var ord_GoodID = rd.GetOrdinal("GoodID");
                    var ord_GoodName = rd.GetOrdinal("GoodName");
                    var ord_GroupID = rd.GetOrdinal("GroupID");
                    var ord_GroupName = rd.GetOrdinal("GroupName");
                    var ord_Quantity = rd.GetOrdinal("Quantity");
                    var ord_MeasureCode = rd.GetOrdinal("MeasureCode");

                    while (rd.Read())
                    {
                        СписаниеТоваровТоварыСтрока pi = new СписаниеТоваровТоварыСтрока
                        {
                            Номенклатура = new Номенклатура { ID = rd.GetInt32(ord_GoodID), Наименование = rd.GetString(ord_GoodName), Родитель = new НоменклатураГруппа { ID = rd.GetInt32(ord_GroupID), Наименование = rd.GetString(ord_GroupName) } },
                            ЕдиницаИзмерения = new ЕдиницыИзмерения { КодЭСФ = rd.GetInt16(ord_MeasureCode) },
                            Количество = rd.GetDecimal(ord_Quantity)
                        };

                        repList.Add(pi);
                    }

                    rd.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [MethodsExport1CKZ.GetReportWriteOffGood]", ELogStatus.Warning);

                return false;
            }
        }
    }
}
