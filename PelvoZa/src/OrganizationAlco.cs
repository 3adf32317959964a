/*
 * Builds the organization-level data for an alcohol declaration on top of an Organization_v3
 * record, and fills the lists behind its tables 8 and 9 directly from SQL Server. GetOrg copies
 * the base fields and then GetOrgDataBase reads AlcoDeclObjects. That read takes license, address
 * and signer data from the row with ObjectID 0 and turns every other row into an ObjectAlco in
 * Objects; InsUpdOrgData writes the ObjectID 0 row back. The table methods depend on that state:
 * they read strSettings for the product filter, quarter and year, get the period from GetDate, and
 * put the IDs from Objects into their SQL. Each method opens its own connection, replaces its
 * target list, and on any exception logs it and returns false instead of throwing.
 */
using LormeVan;
using LormeVan.BusinesLogic;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace PelvoZa
{
    /// <summary>
    /// Holds the state shared by the methods below. The license parts (Series, Number, DTStart,
    /// DTEnd, Vydana) and AddressSplit keep their defaults until GetOrgDataBase finds an ObjectID 0
    /// row. Objects stays null until GetOrgDataBase runs. strSettings is a '^'-separated string
    /// whose parts 0, 1 and 2 hold the product selector, the quarter and the year. AddressSplit
    /// starts as string.Join of ten null strings, which gives ten empty fields and nine '^'
    /// separators.
    /// </summary>
    public class OrganizationAlco : Organization_v3
    {
        /// <summary> Дата начала начала действия свидетельства </summary>
        public DateTime DTStart { get; set; } = DateTime.Now;

        /// <summary> Дата окончания начала действия свидетельства </summary>
        public DateTime DTEnd { get; set; } = DateTime.Now;

        /// <summary> Серия №1 </summary>
        public string Series { get; set; } = "Пусто";

        /// <summary> Номер №1 </summary>
        public string Number { get; set; } = "Пусто";

        /// <summary> Выдана </summary>
        public string Vydana { get; set; } = string.Empty;

        /// <summary> Главный бухгалтер </summary>
        public string Accountant { get; set; } = string.Empty;

        /// <summary> Руководитель организации </summary>
        public string Director { get; set; } = string.Empty;

        /// <summary> Разделенныая строка адреса </summary>
        public string AddressSplit { get; set; } = string.Join("^", new string[10]);

        /// <summary> Объекты организации </summary>
        public TeltaRexBindingList<ObjectAlco> Objects { get; set; }

        /// <summary> Настройки декларации </summary>
        public string strSettings { get; set; }

        /// <summary> Нет закупок </summary>
        public bool isNoPurchase;

        /// <summary> Имя файла </summary>
        public string fileName { get; set; } = string.Empty;

        /// <summary> Обнуление декларации </summary>
        public bool isNullDecl { get; set; }

        /// <summary> Корректировка </summary>
        public bool isKorrekt { get; set; }

        /// <summary> номер корректировки </summary>
        public string korrektNumber { get; set; } = string.Empty;

        /// <summary> Дата начала периода отчета </summary>
        public DateTime dtStartPeriod { get; set; }

        /// <summary> Дата конца периода отчета </summary>
        public DateTime dtEndPeriod { get; set; }

        /// <summary> Список операций закупки </summary>
        public TeltaRexBindingList<OperationPurchase> OperationPurchaseList { get; set; } = new TeltaRexBindingList<OperationPurchase>();

        /// <summary> Список операций с производителем </summary>
        public TeltaRexBindingList<OperationProducer> OperationProducerList { get; set; } = new TeltaRexBindingList<OperationProducer>();

        /// <summary> Cписок производителей </summary>
        public TeltaRexBindingList<Partner_v3> ProducerList { get; set; } = new TeltaRexBindingList<Partner_v3>();

        /// <summary> Cписок поставщиков </summary>
        public TeltaRexBindingList<Partner_v3> SupplierList { get; set; } = new TeltaRexBindingList<Partner_v3>();

        /// <summary> Бух период </summary>
        public bool isOtherDate { get; set; } 

        public bool isHandMade { get; set; }


        /// <summary>
        /// Возвращает свойства организации
        /// </summary>
        public void GetOrg(Organization_v3 org)
        {
            // Copies the inherited organization fields from org onto this instance. ID has to be
            // set here because GetOrgDataBase, called at the end, filters AlcoDeclObjects by it.
            this.ID = org.ID;
            this.AccountantID = org.AccountantID;
            this.Address = org.Address;
            this.Code = org.Code;
            this.DirectorID = org.DirectorID;
            this.AccountantID = org.AccountantID;
            this.AddressBusiness = org.AddressBusiness;
            this.BankAccount = org.BankAccount;
            this.BankAccount2 = org.BankAccount2;
            this.BankCode = org.BankCode;
            this.BankName = org.BankName;
            this.BankSWIFT = org.BankSWIFT;
            this.ClassifierCode = org.ClassifierCode;
            this.Code = this.Code;
            this.DirectorID = org.DirectorID;
            this.DisplayName = org.DisplayName;
            this.Email = org.Email;
            this.GroupID = org.GroupID;
            this.ID = org.ID;
            this.IdentityNumber = org.IdentityNumber;
            this.Note = org.Note;
            this.Phone = org.Phone;
            this.PrintName = org.PrintName;
            this.Status = org.Status;
            this.TaxNumber = org.TaxNumber;
            this.TaxSystemID = org.TaxSystemID;
            this.UniqueCode = org.UniqueCode;
            this.VatGroupID = org.VatGroupID;
            // Runs last so its query sees the copied ID. It replaces Objects and, when an ObjectID
            // 0 row exists, overwrites the license, address and signer fields.
            GetOrgDataBase();
        }

        /// <summary>
        /// Возвращает свойства организации
        /// </summary>
        private void GetOrgDataBase()
        {
            // Loads this organization's AlcoDeclObjects rows that have Deleted = 0. The row with
            // ObjectID 0 fills the organization-level fields and every other row becomes an
            // ObjectAlco. The query has no ORDER BY, so if several ObjectID 0 rows exist, the last
            // one read sets the fields.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The organization is passed as the @OrganizationID parameter taken from ID,
                    // so GetOrg must have copied it before this runs.
                    SqlCommand comm = new SqlCommand("Select ID, OrganizationID, ObjectID, Address, Accountant, Director, License from AlcoDeclObjects WHERE OrganizationID = @OrganizationID AND Deleted = 0", conn);
                    conn.Open();
                    // A CommandTimeout of 0 lets the command wait without a time limit.
                    comm.CommandTimeout = 0;
                    comm.Parameters.AddWithValue("@OrganizationID", ID);

                    // Called before the reader loop, ahead of the lookups in TeltaRexData.Objects
                    // further down.
                    Object_v3.GetObjects();

                    // Objects is replaced rather than appended to, so repeated GetOrg calls do not
                    // duplicate objects. If the loop throws midway, the list keeps only the rows
                    // read before the error.
                    Objects = new TeltaRexBindingList<ObjectAlco>();
                    using (SqlDataReader dataReader = comm.ExecuteReader())
                        while (dataReader.Read())
                        {
                            // Convert.ToInt32 throws InvalidCastException on a NULL ObjectID
                            // (DBNull), which ends the load through the catch below.
                            var objectId = Convert.ToInt32(dataReader["ObjectID"]);

                            // ObjectID 0 marks the organization's own row, the same key that
                            // InsUpdOrgData writes.
                            if (objectId == 0)
                            {
                                AddressSplit = dataReader["Address"].ToString();
                                // License is the '^'-joined string built in InsUpdOrgData. Its
                                // parts are: 0 series, 1 number, 2 start date, 3 end date, 4 the
                                // constant not read back, and 5 the Vydana text. Split always
                                // returns at least one element, so an empty License gives an empty
                                // Series and fallbacks for the rest. For example, 'A^12' sets
                                // Series 'A' and Number '12', sets both dates to now, and leaves
                                // Vydana empty.
                                var l = dataReader["License"].ToString().Split('^');
                                Series = l.Length > 0 ? l[0] : string.Empty;
                                Number = l.Length > 1 ? l[1] : string.Empty;
                                // The dates are parsed with the current culture, so they
                                // round-trip with the DateTime.ToString() calls in InsUpdOrgData
                                // only under the same culture. An empty or unparsable part throws
                                // FormatException and stops the load with Objects partly filled.
                                DTStart = l.Length > 2 ? Convert.ToDateTime(l[2]) : DateTime.Now;
                                DTEnd = l.Length > 3 ? Convert.ToDateTime(l[3]) : DateTime.Now;
                                Vydana = l.Length > 5 ? l[5] : string.Empty;

                                // DBNull.ToString() returns an empty string, so NULL signer
                                // columns become empty strings.
                                Accountant = dataReader["Accountant"].ToString();
                                Director = dataReader["Director"].ToString();

                            }
                            else
                            {
                                // FirstOrDefault yields null when TeltaRexData.Objects has no
                                // entry with that ID, and that result is passed to GetObj as it
                                // is.
                                var objec = TeltaRexData.Objects.FirstOrDefault(o => o.ID == objectId);
                                var objAlco = new ObjectAlco();

                                // A blank stored address falls back to the same ten-empty-field
                                // layout as the AddressSplit default.
                                objAlco.AddressSplit = string.IsNullOrWhiteSpace(dataReader["Address"].ToString()) ? string.Join("^", new string[10]) : dataReader["Address"].ToString();
                                // OrgAlcoID links the object back to this organization's ID.
                                objAlco.OrgAlcoID = ID;
                                objAlco.GetObj(objec);
                                Objects.Add(objAlco);
                            }
                        }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed. The caller gets no signal, and any fields set
                // before the failure keep their new values.
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetOrgDataBase."), ELogStatus.Error);
            }
        }

        /// <summary>
        /// Обновление информации об организации для алко декларации
        /// </summary>
        public void InsUpdOrgData()
        {
            // Upserts the organization's ObjectID 0 row in AlcoDeclObjects. It updates the row
            // when one exists for this ID and otherwise inserts it with Deleted 0. GetOrgDataBase
            // reads the same row back, so the License layout built below must match the indexes it
            // parses.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    var command = conn.CreateCommand();

                    // The IF EXISTS … ELSE runs as one batch. The UPDATE branch touches every
                    // ObjectID 0 row of the organization, including rows with Deleted set.
                    command.CommandText = "If Exists(select ID from [AlcoDeclObjects] where OrganizationID = @OrganizationID and ObjectID = 0) " +
                    "Update AlcoDeclObjects Set Address = @Address, Accountant = @Accountant, Director = @Director, License = @License  where OrganizationID = @OrganizationID and ObjectID = 0 " +
                    " else Insert into dbo.[AlcoDeclObjects] (OrganizationID, ObjectID, Address, Accountant, Director, License, Deleted) values (@OrganizationID,0,@Address,@Accountant, @Director, @License, 0)";

                    command.CommandTimeout = 0;

                    command.Parameters.AddWithValue("OrganizationID", ID);
                    command.Parameters.AddWithValue("Address", AddressSplit);
                    command.Parameters.AddWithValue("Accountant", Accountant);
                    command.Parameters.AddWithValue("Director", Director);
                    // License is written as six '^'-joined parts: Series, Number, DTStart and
                    // DTEnd in current-culture ToString form, the constant "06", then Vydana.
                    // These texts must not contain '^', because GetOrgDataBase splits on it and
                    // every later part would shift by one.
                    command.Parameters.AddWithValue("License", string.Join("^", new string[] { Series, Number, DTStart.ToString(), DTEnd.ToString(), "06", Vydana }));
                    // ExecuteScalar only executes the batch; its return value is discarded.
                    command.ExecuteScalar();
                }
            }
            catch (Exception e)
            {
                // Failures are only logged, so nothing tells the caller that the row was not
                // saved.
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.InsUpdOrgData."), ELogStatus.Error);
            }
        }

        #region Методы для заполнения таблицы 8
        /// <summary>
        /// Заполнение списка Производителей (заполнение таблицы 8)
        /// </summary>
        public bool GetProducer()
        {
            // Fills ProducerList with partners whose UniqueCode appears as the producer, or a
            // non-empty importer, in goodsalcohol rows. Those rows must be for goods that match
            // the product filter and have operations at this organization's objects before dateTo.
            // Codes starting with '05' are left out. Returns false on any exception, including a
            // null strSettings or Objects.
            try
            {
                // The query filters on @DateTo alone, so operations from before the period qualify
                // as well.
                GetDate(out var dateFrom, out var dateTo);

                // Part 0 of strSettings picks the goodsproperties values used with typeid 10: 0
                // gives ('1') and any other integer gives ('111', '112'). The text is spliced into
                // the SQL as a literal list. A non-numeric part 0 throws FormatException.
                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                // The object IDs are comma-joined into the IN lists, so IDs 3 and 7 give '3,7'.
                // With no objects the list is empty, SQL Server rejects 'in ()', and the method
                // logs the error and returns false.
                var objects = string.Join(",", Objects.Select(x => x.ID));

                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        // The inner select maps each matching partner to the first ID with the
                        // same INN and KPP, and the outer select keeps those IDs. The top 1 has no
                        // ORDER BY, so the server decides which duplicate wins.
                        SqlCommand comm = new SqlCommand("" +
                             $@"   select " +
                             " ID as pid" +
                             ", p.DisplayName as [Partner], p.identitynumber as [INN], p.TaxNumber as [KPP] " +
                             "from partners p " +
                             "where id in " +
                             "  (select distinct " +
                             "   (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as[PID] " +
                             "from partners p " +
                             "where " +
                             $"  (p.UniqueCode in (select producer from goodsalcohol where " +
                             $"   goodid in (select goodid from operations where docindate<@DateTo and " +
                             $"   objectid in ({objects}))" +
                             $"   and goodid in (select goodid from goodsproperties where typeid = 10 and value in {alko})" +
                             $"   ) and substring(p.uniquecode, 1,2) <> '05')" +
                             "  or " +
                             $"  (p.UniqueCode in (select importer from goodsalcohol where  " +
                             $"  goodid in (select goodid from operations where docindate<@DateTo and " +
                             $"  objectid in ({objects}))" +
                             $"   and goodid in (select goodid from goodsproperties where typeid = 10 and value in {alko})" +
                             $"    and importer <> '') and substring(p.uniquecode, 1,2) <> '05'))", conn);

                        conn.Open();
                        comm.CommandTimeout = 0;

                        // Dates are sent as text formatted to midnight, which drops any time of
                        // day, and SQL Server converts that text when comparing.
                        comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                        comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));

                        // ProducerList is replaced rather than appended to. After an exception
                        // mid-read it holds only the partners added so far.
                        ProducerList = new TeltaRexBindingList<Partner_v3>();
                        using (SqlDataReader dataReader = comm.ExecuteReader())
                            while (dataReader.Read())
                            {
                                var part = new Partner_v3();
                                part.ID = Convert.ToInt32(dataReader["PID"]);
                                // Get() returns the full partner for the ID, and that result
                                // replaces the stub built from the ID alone.
                                part = part.Get();
                                ProducerList.Add(part);
                            }

                        // True means the query ran, even when it found no producers.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetProducer."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка Поставщиков (заполнение таблицы 8)
        /// </summary>
        public bool GetSupplier()
        {
            // Fills SupplierList with partners that had operations of type 1 or 39 inside
            // [dateFrom, dateTo). The operations must be at this organization's objects and for
            // goods matching the product filter. Operations whose Note starts with 'ЭДО' and
            // partners whose note starts with 'неоф' are skipped. LIKE on a NULL note yields
            // unknown, so rows with a NULL Note are also left out.
            try
            {
                // dateFrom is inclusive and dateTo exclusive, so consecutive quarters from GetDate
                // neither overlap nor leave gaps.
                GetDate(out var dateFrom, out var dateTo);

                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                var objects = string.Join(",", Objects.Select(x => x.ID));

                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        SqlCommand comm = new SqlCommand("" +
                            $"select p.ID as[PID] " +
                            $" from partners p " +
                            $" where p.id in (select partnerid from operations where opertype in (1,39) and Note not like 'ЭДО%' and " +
                            $" docindate>=@DateFrom and docindate<@dateTo and goodid in (select goodid from GoodsProperties where typeid "+
                            $" = 10 and value in {alko}) and ObjectID in ({objects}))" +
                            $" and " +
                            $" p.note not like 'неоф%' ", conn);

                        conn.Open();
                        comm.CommandTimeout = 0;
                        comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                        comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));


                        // Replaced on each call. GetBuyer writes into this same list, so its
                        // contents come from whichever method ran last.
                        SupplierList = new TeltaRexBindingList<Partner_v3>();
                        using (SqlDataReader dataReader = comm.ExecuteReader())
                            while (dataReader.Read())
                            {
                                var part = new Partner_v3();
                                part.ID = Convert.ToInt32(dataReader["PID"]);
                                part = part.Get();
                                SupplierList.Add(part);
                            }

                        // isNoPurchase is only ever set to true here, never back to false, so a
                        // later run that finds suppliers leaves an earlier true in place.
                        if (!SupplierList.Any())
                        {
                            isNoPurchase = true;
                        }

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // After a failure SupplierList may be partial and isNoPurchase is unchanged.
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetSupplier."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка Покупателей (заполнение таблицы 8)
        /// </summary>
        public bool GetBuyer()
        {
            // Runs the GetSupplier query for operation types 2 and 34 instead of 1 and 39, with
            // the same date, note, product and object filters. It stores the partners in
            // SupplierList, replacing what GetSupplier left there, and does not touch
            // isNoPurchase.
            try
            {
                GetDate(out var dateFrom, out var dateTo);

                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                var objects = string.Join(",", Objects.Select(x => x.ID));

                {
                    using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        SqlCommand comm = new SqlCommand(
                            "select p.ID as[PID] " +
                            $"from partners p " +
                            $"where p.id in (select partnerid from operations where opertype in (2,34) and Note not like 'ЭДО%' and" +
                            $" docindate>=@DateFrom and docindate<@dateTo and goodid in (select goodid from GoodsProperties where typeid " +
                            $"= 10 and value in {alko}) and ObjectID in ({objects}))" +
                            $" and " +
                            $"  p.note not like 'неоф%' ", conn);

                        conn.Open();
                        comm.CommandTimeout = 0;
                        comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                        comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));


                        SupplierList = new TeltaRexBindingList<Partner_v3>();
                        using (SqlDataReader dataReader = comm.ExecuteReader())
                            while (dataReader.Read())
                            {
                                var part = new Partner_v3();
                                part.ID = Convert.ToInt32(dataReader["PID"]);
                                part = part.Get();
                                SupplierList.Add(part);
                            }
                        // Returns true even when no partner matched.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetBuyer."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка операций (заполнение таблицы 8)
        /// </summary>
        public bool GetOperationPurchase()
        {
            // Fills OperationPurchaseList with one row per object, producer, CodeAP, partner and
            // incoming document. It covers operations of type 1 or 39 with non-zero status in
            // [dateFrom, dateTo), with converted quantities summed. Rows are ordered by the sixth
            // column, ProdName, and type 1 is labelled 'Приход' and anything else 'Возврат'.
            try
            {
                GetDate(out var dateFrom, out var dateTo);

                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                var objects = string.Join(",", Objects.Select(x => x.ID));


                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The CTE numbers goodsalcohol rows per goodid by alcocode, and G joins only
                    // where rn = 1. The WHERE requires g.id to be in the typeid 10 list, so rows
                    // whose G join failed have a NULL g.id and drop out. Each good is therefore
                    // counted through its first goodsalcohol row only.
                    string query = @"WITH CTE_GoodsAlcohol AS (
    SELECT 
        goodid, 
        codeap,
        capacity,
        producer,
        importer,
        ROW_NUMBER() OVER (PARTITION BY goodid ORDER BY alcocode) AS rn
    FROM 
        goodsalcohol
) select Opertype, OpertypeText,   ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,  sum(Quantity) as Quantity,  PurcDate, PurchNumb, DocNumber from (" +
"select Opertype, case opertype when 1 then 'Приход' else 'Возврат' end as OpertypeText,  " +
"Ob.ID as ObID, Ob.DisplayName as ObDisplayName, Prod.ID as ProdID, Prod.DisplayName as ProdName, Prod.IdentityNumber as ProdINN, Prod.TaxNumber as ProdKPP, " +
$"isnull(ga.CodeAP,'') as CodeAP,  Purch.ID as PurchID,        Purch.DisplayName as PurchName, Purch.IdentityNumber as PurchINN, Purch.TaxNumber as PurchKPP,  " +
"case when (cast(ga.Capacity as decimal(18,3)))=0 then  sum(op1.Quantity/g.ratio) else isnull(sum(op1.Quantity*ga.Capacity/10), sum(op1.Quantity)) end as Quantity, " +
"op1.DocInDate as PurcDate, op1.DocInNote as PurchNumb, op1.DocNumber as DocNumber " +
$"From CTE_GoodsAlcohol ga " +
"left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G  on G.ID = ga.Goodid AND ga.rn = 1 " +
"left join operations op1  on op1.goodid = ga.goodid " +
"left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) Prod on ((substring(ga.producer, 1,2) <> '05' and ga.producer <> '' and Prod.UniqueCode = ga.producer )or " +
"(substring(ga.producer, 1,2) = '05' and ga.Importer <> '' and  Prod.UniqueCode = ga.Importer )or " +
"(substring(ga.producer, 1,2) = '05' and ga.Importer = '' and  Prod.UniqueCode = ga.Producer ))" +
"left join Objects Ob on Ob.ID = op1.ObjectID " +
"Left join Partners Purch on Purch.ID = op1.PartnerID " +
"WHERE 1 = 1  and Purch.note not like 'неоф%' and Prod.UniqueCode <> ''   and g.id in (select GoodID from goodsProperties where typeid = 10 and " +
$"value in {alko}) and op1.objectid in ({objects}) and OperType in (1,39) and op1.status <> 0 and docindate>=@DateFrom and docindate<@DateTo " +
"  group by ga.Importer,ga.Producer, ga.Capacity, ga.CodeAP, op1.PartnerID, op1.DocInDate, op1.DocInNote, op1.DocNumber," +
"Prod.ID, Prod.DisplayName, Prod.IdentityNumber, Prod.TaxNumber, Purch.ID, Purch.DisplayName, Purch.IdentityNumber, Purch.TaxNumber, Ob.ID, Ob.DisplayName, opertype) qq " +
" group by Opertype, OpertypeText,   ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,   PurcDate, PurchNumb, DocNumber " +
" order by 6";


                    // When Capacity casts to 0, the quantity is divided by ratio: 1 if the good's
                    // measuremain starts with 'дал', otherwise 10, so 30 units with ratio 10 give
                    // 3. Otherwise it is quantity times Capacity over 10, so 20 units at capacity
                    // 0.75 give 1.5, with the plain sum used when that product is NULL. The inner
                    // GROUP BY splits by capacity and importer, and the outer one sums those
                    // pieces per document line.
                    SqlCommand comm = new SqlCommand(query, conn);

                    // Prod is matched on the goodsalcohol producer code unless that code begins
                    // with '05'. In that case it uses the importer code, or the producer code
                    // again when the importer is empty. Rows with no matching partner, an empty
                    // UniqueCode, or a purchaser note that starts with 'неоф' or is NULL are
                    // removed by the WHERE.
                    conn.Open();
                    comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));


                    // Replaced on each call, and GetOperationSale writes into the same list.
                    OperationPurchaseList = new TeltaRexBindingList<OperationPurchase>();
                    using (SqlDataReader dataReader = comm.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The ordinals are looked up by the aliases of the outer select, so
                            // renaming an alias in the query means changing the matching name
                            // here.
                            int opertypeID = dataReader.GetOrdinal("Opertype");
                            int opertypeNAME = dataReader.GetOrdinal("OpertypeText");
                            int obId = dataReader.GetOrdinal("ObID");
                            int obDisplayName = dataReader.GetOrdinal("ObDisplayName");
                            int prodId = dataReader.GetOrdinal("ProdID");
                            int prodName = dataReader.GetOrdinal("ProdName");
                            int prodInn = dataReader.GetOrdinal("ProdINN");
                            int prodKpp = dataReader.GetOrdinal("ProdKPP");
                            int codeAp = dataReader.GetOrdinal("CodeAP");
                            int purchId = dataReader.GetOrdinal("PurchID");
                            int purchName = dataReader.GetOrdinal("PurchName");
                            int purchInn = dataReader.GetOrdinal("PurchINN");
                            int purchKpp = dataReader.GetOrdinal("PurchKPP");
                            int quantity = dataReader.GetOrdinal("Quantity");
                            int purcDate = dataReader.GetOrdinal("PurcDate");
                            int purchNumb = dataReader.GetOrdinal("PurchNumb");
                            int documentNumber = dataReader.GetOrdinal("DocNumber");

                            // Typed getters throw on NULL, for example for a purchaser with no
                            // TaxNumber. CodeAP and DocNumber are read as Int32 and then turned
                            // into strings. Any such throw ends the read, leaves the list partly
                            // filled and returns false.
                            var operationPurchase = new OperationPurchase
                            {
                                Opertype = dataReader.GetInt32(opertypeID),
                                OpertypeText = dataReader.GetString(opertypeNAME),
                                ObID = dataReader.GetInt32(obId),
                                ObDisplayName = dataReader.GetString(obDisplayName),
                                ProdID = dataReader.GetInt32(prodId),
                                ProdName = dataReader.GetString(prodName),
                                ProdINN = dataReader.GetString(prodInn),
                                ProdKPP = dataReader.GetString(prodKpp),
                                CodeAP = dataReader.GetInt32(codeAp).ToString(),
                                PurchID = dataReader.GetInt32(purchId),
                                PurchName = dataReader.GetString(purchName),
                                PurchINN = dataReader.GetString(purchInn),
                                PurchKPP = dataReader.GetString(purchKpp),
                                Quantity = dataReader.GetDecimal(quantity),
                                PurcDate = dataReader.GetDateTime(purcDate),
                                PurchNumb = dataReader.GetString(purchNumb),
                                DocNumber = dataReader.GetInt32(documentNumber).ToString()
                            };

                            OperationPurchaseList.Add(operationPurchase);
                        }
                            
                    }
                    // Returns true once the reader is exhausted, even with no rows.
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetOperationPurchase."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка операций (заполнение таблицы 8)
        /// </summary>
        public bool GetOperationSale()
        {
            // Mirrors GetOperationPurchase for operation types 2 and 34, labelling type 2
            // 'Продажа' and anything else 'Возврат'. It numbers goodsalcohol rows in a derived
            // table instead of a CTE, with the same rn = 1 effect, conversion rule and producer
            // choice. Results go into OperationPurchaseList and replace any purchase rows already
            // there.
            try
            {
                GetDate(out var dateFrom, out var dateTo);

                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                var objects = string.Join(",", Objects.Select(x => x.ID));

                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // The column aliases are shared with the purchase query, so PurcDate,
                    // PurchNumb and PurchID here hold the DocInDate, DocInNote and partner of the
                    // type 2 or 34 operation.
                    string query = @"select Opertype, OpertypeText,   ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,  sum(Quantity) as Quantity,  PurcDate, PurchNumb, DocNumber from (" +
         "select Opertype, case opertype when 2 then 'Продажа' else 'Возврат' end as OpertypeText,  " +
            "Ob.ID as ObID, Ob.DisplayName as ObDisplayName, Prod.ID as ProdID, Prod.DisplayName as ProdName, Prod.IdentityNumber as ProdINN, Prod.TaxNumber as ProdKPP, " +
            $"isnull(ga.CodeAP,'') as CodeAP,  Purch.ID as PurchID, Purch.DisplayName as PurchName, Purch.IdentityNumber as PurchINN, Purch.TaxNumber as PurchKPP,  " +
            "case when (cast(ga.Capacity as decimal(18,3)))=0 then  sum(op1.Quantity/g.ratio) else isnull(sum(op1.Quantity*ga.Capacity/10), sum(op1.Quantity)) end as Quantity, " +
            "op1.DocInDate as PurcDate, op1.DocInNote as PurchNumb, op1.DocNumber as DocNumber " +
            "From (select *, ROW_NUMBER() OVER (PARTITION BY goodid ORDER BY alcocode) AS rn from goodsalcohol) ga " +
            "left join (Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G  on G.ID = ga.Goodid AND ga.rn = 1 " +
            "left join operations op1  on op1.goodid = ga.goodid " +
            "left join (select distinct (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID],  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p) Prod on ((substring(ga.producer, 1,2) <> '05' and ga.producer <> '' and Prod.UniqueCode = ga.producer )or (substring(ga.producer, 1,2) = '05' and ga.Importer <> '' and  Prod.UniqueCode = ga.Importer )or (substring(ga.producer, 1,2) = '05' and ga.Importer = '' and  Prod.UniqueCode = ga.Producer ))" +
            "left join Objects Ob on Ob.ID = op1.ObjectID " +
            "Left join Partners Purch on Purch.ID = op1.PartnerID " +
            "WHERE 1 = 1  and Purch.note not like 'неоф%' and Prod.UniqueCode <> ''   and g.id in (select GoodID from goodsProperties where typeid = 10 and " +
            $"value in {alko}) and op1.objectid in ({objects}) and OperType in (2, 34) and op1.status <> 0 and docindate>=@DateFrom and docindate<@DateTo " +
            "  group by ga.Importer,ga.Producer, ga.Capacity, ga.CodeAP, op1.PartnerID, op1.DocInDate, op1.DocInNote, op1.DocNumber,Prod.ID, Prod.DisplayName, Prod.IdentityNumber, Prod.TaxNumber, Purch.ID, Purch.DisplayName, Purch.IdentityNumber, Purch.TaxNumber, Ob.ID, Ob.DisplayName, opertype) qq " +
            " group by Opertype, OpertypeText,   ObID, ObDisplayName, ProdID, ProdName,  ProdINN, ProdKPP,CodeAP,  PurchID, PurchName,  PurchINN, PurchKPP,   PurcDate, PurchNumb, DocNumber " +
            " order by 6";


                    SqlCommand comm = new SqlCommand(query, conn);

                    conn.Open();
                    comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));


                    // Replaced before reading. The same NULL rule as the purchase read applies: a
                    // NULL in any typed column throws and the method returns false.
                    OperationPurchaseList = new TeltaRexBindingList<OperationPurchase>();
                    using (SqlDataReader dataReader = comm.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            int opertypeID = dataReader.GetOrdinal("Opertype");
                            int opertypeNAME = dataReader.GetOrdinal("OpertypeText");
                            int obId = dataReader.GetOrdinal("ObID");
                            int obDisplayName = dataReader.GetOrdinal("ObDisplayName");
                            int prodId = dataReader.GetOrdinal("ProdID");
                            int prodName = dataReader.GetOrdinal("ProdName");
                            int prodInn = dataReader.GetOrdinal("ProdINN");
                            int prodKpp = dataReader.GetOrdinal("ProdKPP");
                            int codeAp = dataReader.GetOrdinal("CodeAP");
                            int purchId = dataReader.GetOrdinal("PurchID");
                            int purchName = dataReader.GetOrdinal("PurchName");
                            int purchInn = dataReader.GetOrdinal("PurchINN");
                            int purchKpp = dataReader.GetOrdinal("PurchKPP");
                            int quantity = dataReader.GetOrdinal("Quantity");
                            int purcDate = dataReader.GetOrdinal("PurcDate");
                            int purchNumb = dataReader.GetOrdinal("PurchNumb");
                            int documentNumber = dataReader.GetOrdinal("DocNumber");

                            var operationPurchase = new OperationPurchase
                            {
                                Opertype = dataReader.GetInt32(opertypeID),
                                OpertypeText = dataReader.GetString(opertypeNAME),
                                ObID = dataReader.GetInt32(obId),
                                ObDisplayName = dataReader.GetString(obDisplayName),
                                ProdID = dataReader.GetInt32(prodId),
                                ProdName = dataReader.GetString(prodName),
                                ProdINN = dataReader.GetString(prodInn),
                                ProdKPP = dataReader.GetString(prodKpp),
                                CodeAP = dataReader.GetInt32(codeAp).ToString(),
                                PurchID = dataReader.GetInt32(purchId),
                                PurchName = dataReader.GetString(purchName),
                                PurchINN = dataReader.GetString(purchInn),
                                PurchKPP = dataReader.GetString(purchKpp),
                                Quantity = dataReader.GetDecimal(quantity),
                                PurcDate = dataReader.GetDateTime(purcDate),
                                PurchNumb = dataReader.GetString(purchNumb),
                                DocNumber = dataReader.GetInt32(documentNumber).ToString()
                            };

                            OperationPurchaseList.Add(operationPurchase);
                        }
                            
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetOperationPurchase."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка операций (заполнение таблицы 9)
        /// </summary>
        public bool GetOpertionProducer()
        {
            // Builds OperationProducerList for table 9 by calling GetOpertionProducerBase once for
            // each ID in Objects, and each call appends its rows. The period and product filter
            // are computed once here and shared by every call.
            try
            {
                GetDate(out var dateFrom, out var dateTo);
                var alko = Convert.ToInt32(strSettings.Split('^')[0]) == 0 ? "('1')" : "('111', '112')";
                // Cleared once before the loop, because each per-object call only adds rows.
                OperationProducerList = new TeltaRexBindingList<OperationProducer>();
                var objs = Objects.Select(x => x.ID);

                // With no objects the loop runs zero times and returns true with an empty list,
                // unlike the other fills, which fail on an empty IN list.
                foreach (var objectID in objs)
                {
                    // Stops at the first object whose query fails. Rows from earlier objects stay
                    // in the list while false is returned.
                    if (!GetOpertionProducerBase(objectID, dateFrom, dateTo, alko))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetOpertionProducer."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Заполнение списка операций (заполнение таблицы 9) по объекту
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        private bool GetOpertionProducerBase(int objectID, DateTime dateFrom, DateTime dateTo, string alko)
        {
            // Runs one query for a single object and appends one row per producer and CodeAP. Each
            // row holds opening stock (PrevDAL), period movements per operation type and closing
            // stock (PostDAL), all converted with the same capacity and ratio rule as the
            // operation lists. PrevDALEGAIS, PrevDALDekl and PostDALEGAIS are constant zeros in
            // the SQL.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Movements sum operations with sign not 0 and status not 0 or 2, per good and
                    // type. Type 1 is filtered by docindate in the period, excluding partners
                    // whose note starts with 'неоф'; other types are filtered by createddatetime.
                    // Types 2, 4 and 5 are summed as quantity times sign, and OP2 is minus the sum
                    // of types 2 and 5. If those rows carry sign -1, a quantity of 10 ends up as
                    // OP2 = 10. op3DAL adds type 11 to type 3.
                    SqlCommand comm = new SqlCommand($@"WITH CTE_GoodsAlcohol AS (
    SELECT 
        goodid, 
        codeap,
        capacity,
        producer,
        importer,
        ROW_NUMBER() OVER (PARTITION BY goodid ORDER BY alcocode) AS rn
    FROM 
        goodsalcohol
) select " +
                  $"    '{objectID}' as [ObID], " +
                        @"[Object],[ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP],0.0000 as [PrevDALEGAIS],
0.0000 as [PrevDALDekl],isnull(sum(PrevDAL), 0) PrevDAL,isnull(sum(op1DAL), 0) op1DAL,isnull(sum(op2DAL), 0) op2DAL,isnull(sum(op3DAL), 0)
 op3DAL,isnull(sum(op4DAL), 0) op4DAL,isnull(sum(op34DAL), 0) op34DAL,isnull(sum(op39DAL), 0) op39DAL,isnull(sum(op7DAL), 0) op7DAL,isnull
(sum(op8DAL), 0) op8DAL,isnull(sum(PostDAL), 0) PostDAL,0 as [PostDALEGAIS] from(" +
$@"select    '{objectID}' as [ObID]," +
$@"Ob.DisplayName as [Object],Ob.UniqueCode as [ObFSRSRID],P.ID as [PID],P.DisplayName as [Producer],P.IdentityNumber as [INN],P.TaxNumber as [KPP],isnull(ga.codeap, '') as [CodeAP],0.0000 as [PrevDALEGAIS],0.0000 as [PrevDALDekl],case when(cast(ga.capacity as decimal(18, 3))) = 0 then sum(storePrev.quantity / g.ratio) else isnull(sum(storePrev.quantity * ga.capacity / 10), sum(storePrev.quantity)) end as PrevDAL, case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op1/ g.ratio) else isnull(sum(op1.OP1 * ga.capacity / 10), sum(op1.op1)) end as op1DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op2/ g.ratio) else isnull(sum(op1.OP2 * ga.capacity / 10), sum(op1.op2)) end as op2DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum((op1.op3 +op1.OP11)/ g.ratio) else isnull(sum((op1.OP3 + op1.op11) * ga.capacity / 10), sum(op1.op3 + op1.OP11)) end as op3DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op4/ g.ratio) else isnull(sum(op1.OP4 * ga.capacity / 10), sum(op1.op4)) end as op4DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op34/ g.ratio) else isnull(sum(op1.OP34 * ga.capacity / 10), sum(op1.op34)) end as op34DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op39/ g.ratio) else isnull(sum(op1.OP39 * ga.capacity / 10), sum(op1.op39)) end as op39DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op7/ g.ratio) else isnull(sum(op1.OP7 * ga.capacity / 10), sum(op1.op7)) end as op7DAL,case when cast(ga.capacity as decimal(18, 3))= 0 then sum(op1.op8/ g.ratio) else isnull(sum(op1.OP8 * ga.capacity / 10), sum(op1.op8)) end as op8DAL, case when cast(ga.capacity as decimal(18, 3))= 0 then sum(storePost.quantity/ g.ratio) else isnull(sum(storePost.quantity * ga.capacity / 10), sum(storePost.quantity)) end as PostDAL,  0 as [PostDALEGAIS]" +
$"From CTE_GoodsAlcohol ga left join(Select ID, case when measuremain like 'дал%' then 1 else 10 end as ratio from goods) G  on G.ID = ga.Goodid AND ga.rn = 1 " +
$"left join(select pp.goodid, isnull([OP.1],0)  as OP1, -(isnull([OP.2], 0) + ISNULL([OP.5],0)) as OP2, isnull([OP.3],0) as OP3, isnull([OP.11],0) as OP11, isnull([OP.4],0) as OP4, isnull([OP.34],0) as OP34, isnull([OP.39],0) as OP39, isnull([OP.7],0) as OP7, isnull([OP.8],0) as OP8 From " +
            $"(Select GoodID, Item = 'OP.' + cast(Opertype as nvarchar), case when opertype in (2, 4, 5) then SUM(quantity* sign) else SUM(quantity) end as quantity From Operations where sign<> 0 and status not in (0,2) and objectid in ({objectID}) " +
            $"and((opertype = 1 and  "+
            $"  docindate >= @DateFrom and docindate < @DateTo) or(opertype<> 1  and " +
            $"  createddatetime >= @DateFrom and createddatetime < @DateTo)) and((opertype = 1 and " +
            $" docindate >= @DateFrom and partnerid not in (select id from partners where note like 'неоф%')  " +
            $" or opertype<> 1)) group by goodid, opertype) src Pivot(sum(quantity) for Item in ([OP.1],[OP.2],[OP.3],[OP.11],[OP.4]," +
            $"[OP.34],[OP.39],[OP.7],[OP.8], [OP.5])) as pp   " +
            $" WHERE 1 = 1    " +
            $" and pp.goodid in (select GoodID from goodsProperties where typeid = 10 and value in {alko})" +
            $" group by[OP.1],[OP.2],[OP.3],[OP.11],[OP.4],[OP.34],[OP.39],[OP.7],[OP.8],[OP.5], pp.goodid) op1 on op1.goodid = ga.goodid " +
            $"left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods " +
            $"LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity]*[Sign]) AS[Quantity] FROM[Operations] WHERE" +
            $"  status not in (0,2) and ((opertype = 1 and docindate < @DateFrom and partnerid not in (select id from partners where note like 'неоф%')) or(opertype<> 1 and CreatedDateTime < @DateFrom)) " +
            $" GROUP BY[GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID " +
            $" WHERE AllGoods.ObjectID in ({objectID})) " +
            $" storePrev on storePrev.GoodID = g.id " +
            $" left join(SELECT AllGoods.GoodID, ISNULL(S.Quantity, 0) AS[Quantity] FROM(SELECT G.ID AS[GoodID], Ob.ID AS[ObjectID] FROM Goods G, Objects Ob) AS AllGoods " +
            $" LEFT JOIN(SELECT[GoodID], [ObjectID], SUM([Quantity]*[Sign]) AS[Quantity] FROM[Operations] WHERE status not in (0,2) " +
            $" and ((opertype = 1 and docindate < @dateto and partnerid not in (select id from partners where note like 'неоф%')) or(opertype<> 1 and CreatedDateTime < @DateTo)) " +
            $" GROUP BY[GoodID], [ObjectID]) AS S ON S.GoodID = AllGoods.GoodID AND S.ObjectID = AllGoods.ObjectID " +
            $"WHERE AllGoods.ObjectID in ({objectID})) storePost on storePost.GoodID = g.id" +
            $" left join(select distinct " +
$"  (select top 1 ID from partners where identitynumber = p.identitynumber and taxnumber = p.taxnumber) as [ID]," +
$"  p.DisplayName as [DisplayName], p.identitynumber as [identitynumber], p.TaxNumber as [TaxNumber], UniqueCode from partners p)" +
$" P on(" +
$" (substring(ga.producer, 1,2) <> '05' and ga.producer<> '' and P.UniqueCode = ga.producer ) or" +
$"(substring(ga.producer, 1, 2) = '05' and ga.Importer<> '' and " +
$" P.UniqueCode = ga.Importer) or(substring(ga.producer, 1, 2) = '05' and ga.Importer = '' and " +
$" P.UniqueCode = ga.Producer))" +
$" left join Objects Ob on Ob.ID in ({objectID}) " +
$" WHERE 1 = 1 and p.uniquecode<> '' and g.id in (select GoodID from goodsProperties where typeid = 10 and " +
$" value in {alko}) " +
$" group by ga.Importer,ga.Producer, ga.codeap, \r\n"+
$"P.ID, \r\n"+
$"P.DisplayName, \r\n"+
$"P.IdentityNumber, \r\n"+
$"P.TaxNumber, \r\n"+
$"Ob.DisplayName, \r\n"+
$"Ob.UniqueCode, \r\n"+
$"ga.capacity) as qq group by" +
$"[Object], [ObFSRSRID],[PID],[Producer],[INN],[KPP],[CodeAP]", conn);

                    conn.Open();
                    // storePrev and storePost cross Goods with Objects, keep this object, and add
                    // sum(quantity*sign) for operations before @DateFrom and before @DateTo
                    // respectively. They use the same docindate or createddatetime split and
                    // 'неоф' exclusion, and ISNULL turns goods with no operations into 0. Both
                    // join on g.id, so only each good's rn = 1 goodsalcohol row contributes.
                    comm.Parameters.AddWithValue("@dateFrom", dateFrom.ToString("yyyy-MM-ddT00:00:00"));
                    comm.Parameters.AddWithValue("@dateTo", dateTo.ToString("yyyy-MM-ddT00:00:00"));

                    // The inner GROUP BY splits by importer, producer and capacity. The outer one
                    // sums those pieces per object, producer and CodeAP, and isnull turns empty
                    // sums into 0.
                    using (SqlDataReader dataReader = comm.ExecuteReader())
                        while (dataReader.Read())
                        {
                            // GetOrdinal falls back to a case-insensitive match when no exact name
                            // exists, so 'Op1DAL' finds the op1DAL alias.
                            int obIdOrdinal = dataReader.GetOrdinal("ObID");
                            int objectOrdinal = dataReader.GetOrdinal("Object");
                            int obFsrsrIdOrdinal = dataReader.GetOrdinal("ObFSRSRID");
                            int pidOrdinal = dataReader.GetOrdinal("PID");
                            int producerOrdinal = dataReader.GetOrdinal("Producer");
                            int innOrdinal = dataReader.GetOrdinal("INN");
                            int kppOrdinal = dataReader.GetOrdinal("KPP");
                            int codeApOrdinal = dataReader.GetOrdinal("CodeAP");
                            int prevDaldeklOrdinal = dataReader.GetOrdinal("PrevDALDekl");
                            int prevDalOrdinal = dataReader.GetOrdinal("PrevDAL");
                            int op1DalOrdinal = dataReader.GetOrdinal("Op1DAL");
                            int op2DalOrdinal = dataReader.GetOrdinal("Op2DAL");
                            int op3DalOrdinal = dataReader.GetOrdinal("Op3DAL");
                            int op4DalOrdinal = dataReader.GetOrdinal("Op4DAL");
                            int op34DalOrdinal = dataReader.GetOrdinal("Op34DAL");
                            int op39DalOrdinal = dataReader.GetOrdinal("Op39DAL");
                            int op7DalOrdinal = dataReader.GetOrdinal("Op7DAL");
                            int op8DalOrdinal = dataReader.GetOrdinal("Op8DAL");
                            int postDalOrdinal = dataReader.GetOrdinal("PostDAL");

                            // ObID is taken from the objectID parameter, not from the query's text
                            // column, and every row starts with isChanged set to false.
                            var operationProducer = new OperationProducer
                            {
                                isChanged = false,
                                ObID = objectID,
                                Object = dataReader.GetString(objectOrdinal),
                                ObFSRSRID = dataReader.GetString(obFsrsrIdOrdinal),
                                PID = dataReader.GetInt32(pidOrdinal),
                                Producer = dataReader.GetString(producerOrdinal),
                                INN = dataReader.GetString(innOrdinal),
                                KPP = dataReader.GetString(kppOrdinal),
                                CodeAP = dataReader.GetInt32(codeApOrdinal).ToString(),
                                PrevDALDekl = dataReader.GetDecimal(prevDaldeklOrdinal),
                                PrevDAL = dataReader.GetDecimal(prevDalOrdinal),
                                Op1DAL = dataReader.GetDecimal(op1DalOrdinal),
                                Op2DAL = dataReader.GetDecimal(op2DalOrdinal),
                                Op3DAL = dataReader.GetDecimal(op3DalOrdinal),
                                Op4DAL = dataReader.GetDecimal(op4DalOrdinal),
                                Op34DAL = dataReader.GetDecimal(op34DalOrdinal),
                                Op39DAL = dataReader.GetDecimal(op39DalOrdinal),
                                Op7DAL = dataReader.GetDecimal(op7DalOrdinal),
                                Op8DAL = dataReader.GetDecimal(op8DalOrdinal),
                                PostDAL = dataReader.GetDecimal(postDalOrdinal)
                            };

                            // Appended, not replaced, because the list holds rows for all objects
                            // and is cleared only in GetOpertionProducer.
                            OperationProducerList.Add(operationProducer);
                        }
                            
                }
                // Returns true after the reader finishes, even when it produced no rows.
                return true;
            }
            catch (Exception e)
            {
                // Caught here, so GetOpertionProducer sees false rather than an exception.
                AppLogs.MessageLog(e, string.Format("MethodName: OrganizationAlco.GetOpertionProducerBase."), ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Возвращает даты для выбранного квартала
        /// </summary>
        /// <param name="dateFrom">Дата начала квартала</param>
        /// <param name="dateTo">Дата конца квартала</param>
        public void GetDate(out DateTime dateFrom, out DateTime dateTo)
        {
            // Parts 1 and 2 of strSettings give the quarter and the year. A missing part throws
            // IndexOutOfRangeException and a non-number throws FormatException, and both reach the
            // caller's catch.
            var quarter = Convert.ToInt32(strSettings.Split('^')[1]);
            var year = Convert.ToInt32(strSettings.Split('^')[2]);

            // Both dates start as the DateTime default, year 1. A quarter outside 1 to 4 leaves
            // them there unless isOtherDate replaces them.
            dateFrom = new DateTime();
            dateTo = new DateTime();

            // Each quarter maps to the first day of its first month and the first day after the
            // quarter, which serves as an exclusive bound. Quarter 4 of year Y gives 1 October Y
            // to 1 January Y+1.
            switch (quarter)
            {
                case 1:
                    dateFrom = new DateTime(year, 1, 1);
                    dateTo = new DateTime(year, 4, 1);
                    break;

                case 2:
                    dateFrom = new DateTime(year, 4, 1);
                    dateTo = new DateTime(year, 7, 1);
                    break;

                case 3:
                    dateFrom = new DateTime(year, 7, 1);
                    dateTo = new DateTime(year, 10, 1);
                    break;

                case 4:
                    dateFrom = new DateTime(year, 10, 1);
                    dateTo = new DateTime(year + 1, 1, 1);
                    break;

                default:
                    break;
            }

            // isOtherDate replaces the quarter with dtStartPeriod and dtEndPeriod and drops their
            // time of day. The queries compare with '<', so dtEndPeriod acts as an exclusive upper
            // bound.
            if(isOtherDate)
            {
                dateFrom = new DateTime(dtStartPeriod.Year, dtStartPeriod.Month, dtStartPeriod.Day);
                dateTo = new DateTime(dtEndPeriod.Year, dtEndPeriod.Month, dtEndPeriod.Day);
            }
        }
        #endregion
    }
}
