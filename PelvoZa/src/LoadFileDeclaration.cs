/*
 * Loads a declaration XML file picked by the user and merges its data into an OrganizationAlco.
 * Each public loader first calls GetFile, which deserialises the file into a Schems07, Schems08 or
 * Schems02 type according to its name prefix, and then dispatches on the resulting type.
 * GetPreviewQuantity copies one movement value into PrevDALDekl of matching producer operations.
 * GetOtherDecl adds producers, suppliers, one object per turnover block, and their producer and
 * purchase operations. Producer and supplier ids inside the deserialised file are rewritten in
 * place, so GetProducers and GetSuppliers must run before any turnover data is resolved by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;
using PelvoZa.Schems08;
using LormeVan.BusinesLogic;


namespace PelvoZa
{
    public class LoadFileDeclaration
    {
        /// <summary>
        /// Digit group put into generated ids as 9{tmpFileNumb}{id}9. With the default 1, file id
        /// 23 becomes 91239. Nothing in this class changes it, so two loads of the same file ids
        /// produce the same generated ids unless the caller sets another value first.
        /// </summary>
        public int tmpFileNumb = 1;

        /// <summary>
        /// Returns false when no file was chosen, the file did not load as XML, or it has a schema
        /// other than 07 or 08 (a Schems02 file included). Returns true once the file has been
        /// handed to a worker, even if that worker then caught and logged an error.
        /// </summary>
        public bool GetPreviewQuantity(OrganizationAlco organization)
        {
            GetFile(out object filex, out string fileName);

            if (filex is Schems08.Файл file)
                GetPrevQuantity08(file, organization);

            else if (filex is PelvoZa.Schems07.Файл filey)
                GetPrevQuantity07(filey, organization);

            else
                return false;

            return true;
        }

        /// <summary>
        /// Walks every turnover block of a v07 file. For each producer entry it finds the
        /// organization's producer with the same INN and KPP from the file's producer reference,
        /// then writes a movement value into every producer operation of that object, producer and
        /// product code.
        /// </summary>
        private void GetPrevQuantity07(Schems07.Файл filex, OrganizationAlco organization)
        {
            try
            {
                List<Schems07.ФайлСправочникиПроизводителиИмпортеры> producerListF = filex.Справочники.ПроизводителиИмпортеры.ToList();
                List<Schems07.ФайлСправочникиПоставщики> supplierListF = filex.Справочники.Поставщики.ToList();

                foreach (var item in filex.Документ.ОбъемОборота)
                {
                    string objectName = item.Наим;

                    if (item.Оборот != null)
                    {
                        foreach (var itemOp in item.Оборот)
                        {
                            var prodList = itemOp.СведПроизвИмпортер;
                            // The enum is cast to its number and turned into text, for example
                            // "200", because OperationProducer.CodeAP holds the code in that form
                            // (GetOtherDecl08 stores it the same way).
                            string codeAP = ((int)itemOp.П000000000003).ToString();

                            if (prodList != null)
                            {
                                foreach (var ProdOp in prodList)
                                {
                                    int idProd = ProdOp.ИдПроизвИмп;
                                    // If no reference entry carries this id, FirstOrDefault yields
                                    // null and the member access throws, which ends the whole pass
                                    // in the catch below.
                                    string kppProd = producerListF.FirstOrDefault(x => x.ИДПроизвИмп == idProd).П000000000006;
                                    string innProd = producerListF.FirstOrDefault(x => x.ИДПроизвИмп == idProd).П000000000005;

                                    // Both INN and KPP must match, so a producer stored with a
                                    // different KPP is not updated.
                                    Partner_v3 prod = organization.ProducerList.FirstOrDefault(x => x.IdentityNumber == innProd &&
                                                                                                        x.TaxNumber == kppProd);

                                    if (prod != null)
                                    {
                                        int idProdOp = prod.ID;
                                        foreach (var x in organization.OperationProducerList.Where(x => x.Object == objectName &&
                                                                                                        x.PID == idProdOp &&
                                                                                                        x.CodeAP == codeAP))
                                        {
                                            if (ProdOp.Движение != null)
                                            {
                                                foreach (var Info in ProdOp.Движение)
                                                {
                                                    // This is an assignment, not a sum, so when a
                                                    // producer entry has several movement records the
                                                    // last one wins.
                                                    x.PrevDALDekl = Info.П100000000019;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged as a warning and the method returns. Values already
                // written to earlier operations are kept.
                AppLogs.MessageLog(ex,
                                  $"Подгрузка остатков v07 на начало периода прошла с ошибкой", ELogStatus.Warning, false, true);
            }

        }


        /// <summary>
        /// Shows a file dialog and deserialises the chosen declaration; the schema is picked from
        /// the text before the first underscore in the file name, e.g. "08_..." selects Schems08.
        /// On cancel, an unknown prefix or a file that does not load as XML filex stays null; a
        /// file of another schema throws from Deserialize.
        /// </summary>
        public void GetFile(out object filex, out string fileName)
        {
            filex = null;

            OpenFileDialog fileD = new OpenFileDialog();
            // Set before the dialog so that a cancel leaves fileName empty rather than unassigned.
            fileName = string.Empty;

            if (fileD.ShowDialog() != DialogResult.OK) return;
            fileName = fileD.FileName;
            // Takes the text before the first underscore, so "07_decl.xml" gives "07". A name with
            // no underscore yields the whole name, extension included, which matches no case and
            // falls to the default.
            string fileCheckName = fileD.SafeFileName.Split('_')[0];

            XmlDocument docEx = new XmlDocument();
            try
            {
                // Loading into XmlDocument first checks that the file is well-formed XML. A
                // failure returns quietly, with filex null and fileName already set.
                docEx.Load(fileName);
            }
            catch
            {
                return;
            }

            switch (fileCheckName)
            {
                case "07":
                    // Each schema is deserialised from the document's InnerXml string, not from
                    // the file path.
                    using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(docEx.InnerXml)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(PelvoZa.Schems07.Файл));
                        filex = (PelvoZa.Schems07.Файл)serializer.Deserialize(reader);
                    }
                    break;
                case "08":
                    using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(docEx.InnerXml)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Файл));
                        filex = (Файл)serializer.Deserialize(reader);
                    }
                    break;
                case "02":
                    using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(docEx.InnerXml)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(PelvoZa.Schems02.Файл));
                        filex = (PelvoZa.Schems02.Файл)serializer.Deserialize(reader);
                    }
                    break;

                default:
                    AppLogs.MessageLog("Выбранный файл не прошел проверку наименования.", ELogStatus.Warning, true);
                    break;
            }
        }

        /// <summary>
        /// Same walk as GetPrevQuantity07 for a v08 file. The difference is that the producer
        /// reference entry holds its details in a polymorphic Item, and the movement value is taken
        /// from П100000000020 instead of П100000000019.
        /// </summary>
        private void GetPrevQuantity08(Файл filex, OrganizationAlco organization)
        {
            try
            {
                List<Schems08.ФайлСправочникиПроизводителиИмпортеры> producerListF = filex.Справочники.ПроизводителиИмпортеры.ToList();
                List<Schems08.ФайлСправочникиПоставщики> supplierListF = filex.Справочники.Поставщики.ToList();

                foreach (Schems08.ФайлДокументОбъемОборота item in filex.Документ.ОбъемОборота)
                {
                    string objectName = item.Наим;
                    if (item.Оборот != null)
                    {
                        foreach (Schems08.ФайлДокументОбъемОборотаОборот itemOp in item.Оборот)
                        {
                            var prodList = itemOp.СведПроизвИмпортер;
                            string codeAP = ((int)itemOp.П000000000003).ToString();

                            if (prodList != null)
                            {
                                foreach (var ProdOp in prodList)
                                {
                                    int idProd = ProdOp.ИдПроизвИмп;
                                    // Item is either a legal-entity or an individual record. As in
                                    // the v07 walk, a missing id makes this line throw into the
                                    // catch.
                                    var itemY = producerListF.FirstOrDefault(x => x.ИДПроизвИмп == idProd).Item;

                                    // Only legal-entity producers are matched. Producers stored as
                                    // individuals are skipped, and their operations keep their old
                                    // PrevDALDekl.
                                    if (itemY is Schems08.ФайлСправочникиПроизводителиИмпортерыЮЛ prodInfo)
                                    {
                                        string kppProd = prodInfo.П000000000006;
                                        string innProd = prodInfo.П000000000005;

                                        Partner_v3 prod = organization.ProducerList.FirstOrDefault(x => x.IdentityNumber == innProd &&
                                                                                                    x.TaxNumber == kppProd);
                                        if (prod != null)
                                        {
                                            int idProdOp = prod.ID;

                                            foreach (OperationProducer x in organization.OperationProducerList.Where(x => x.Object == objectName &&
                                                                                                                          x.PID == idProdOp &&
                                                                                                                          x.CodeAP == codeAP))
                                            {
                                                if (ProdOp.Движение != null)
                                                {
                                                    foreach (var item1 in ProdOp.Движение)
                                                    {
                                                        x.PrevDALDekl = item1.П100000000020;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex,
                                   $"Подгрузка остатков v08 на начало периода прошла с ошибкой", ELogStatus.Warning, false, true);
            }

        }

        /// <summary>
        /// Only Schems08 files are processed; any other result of GetFile is ignored without a
        /// message.
        /// </summary>
        public void GetOtherDecl(OrganizationAlco organization)
        {
            GetFile(out object filex, out string fileName);
            if (filex is Файл file)
                GetOtherDecl08(file, organization);
        }

        public void GetSuppliers(OrganizationAlco organization)
        {
            GetFile(out object filex, out string fileName);
            if (filex is Файл file)
                GetSuppliers(file, organization);
        }

        /// <summary>
        /// Producers are merged before suppliers on the same deserialised file. The file object is
        /// discarded afterwards, so only the additions to the organization's producer and supplier
        /// lists persist.
        /// </summary>
        public void GetProducers(OrganizationAlco organization)
        {
            GetFile(out object filex, out string fileName);
            if (filex is Файл file)
            {
                GetProducers(file, organization);
                GetSuppliers(file, organization);
            }
        }

        /// <summary>
        /// Merges the file's producer reference into organization.ProducerList in three steps.
        /// First, every producer id in the file is renumbered. Second, each producer is matched
        /// against the organization or added to it. Third, the file's turnover records are
        /// repointed to the id the organization uses.
        /// </summary>
        private void GetProducers(Файл filex, OrganizationAlco organization)
        {
            List<ФайлСправочникиПроизводителиИмпортеры> producerListF = filex.Справочники.ПроизводителиИмпортеры.ToList();

            foreach (var item in producerListF)
            {
                // With tmpFileNumb 1 and id 23 this parses "91239". If the text exceeds the int
                // range, TryParse fails and the id becomes 0.
                int.TryParse($"9{tmpFileNumb}{item.ИДПроизвИмп}9", out int xy);
                item.ИДПроизвИмп = xy;
            }

            foreach (var item in filex.Документ.ОбъемОборота)
            {
                if (item.Оборот != null)
                {
                    foreach (var itemOp in item.Оборот)
                    {
                        var prodList = itemOp.СведПроизвИмпортер;
                        if (prodList != null)
                        {
                            foreach (var ProdOp in prodList)
                            {
                                // The turnover references are renumbered with the same formula, so
                                // they still equal the reference-list ids from the loop above.
                                int.TryParse($"9{tmpFileNumb}{ProdOp.ИдПроизвИмп}9", out int xy);
                                ProdOp.ИдПроизвИмп = xy;
                            }
                        }
                    }
                }
            }


            foreach (var Prod in producerListF)
            {
                var prodItem = Prod.Item;
                int idProd = Prod.ИДПроизвИмп;
                // Keeps the renumbered file id. The repointing loop below searches for it after
                // idProd may have been replaced by the organization's id.
                int idProdTemp = Prod.ИДПроизвИмп;
                string nameProd = Prod.П000000000004;
                string prodINN = string.Empty;
                string prodKPP = string.Empty;

                // Starts as a non-null object. If Item is neither a legal entity nor an
                // individual, it stays this empty partner: nothing is added, and idProd becomes
                // that object's ID.
                Partner_v3 producer = new Partner_v3();

                if (prodItem is ФайлСправочникиПроизводителиИмпортерыЮЛ UL)
                {
                    producer = organization.ProducerList.FirstOrDefault(x => x.IdentityNumber == UL.П000000000005 &&
                                                                                       x.TaxNumber == UL.П000000000006);

                    prodINN = UL.П000000000005;
                    prodKPP = UL.П000000000006;
                }

                else if (prodItem is ФайлСправочникиПроизводителиИмпортерыФЛ FL)
                {
                    // Individuals are matched on INN alone, and prodKPP stays empty for them.
                    producer = organization.ProducerList.FirstOrDefault(x => x.IdentityNumber == FL.П000000000005);
                    prodINN = FL.П000000000005;
                }

                // A producer new to the organization is added under its renumbered file id, so its
                // turnover records already point at it.
                if (producer == null)
                {
                    organization.ProducerList.Add(new Partner_v3
                    {
                        IdentityNumber = prodINN,
                        TaxNumber = prodKPP,
                        ID = idProd,
                        DisplayName = nameProd
                    });
                }
                else
                {
                    // For a known producer, the file's records are switched to the organization's
                    // id, so that later lookups by ID (as in GetOtherDecl08) find it.
                    idProd = producer.ID;
                }

                if (filex.Документ.ОбъемОборота != null)
                {
                    foreach (var item in filex.Документ.ОбъемОборота)
                    {
                        if (item.Оборот != null)
                        {
                            foreach (var itemOp in item.Оборот)
                            {
                                var prodDataList = itemOp.СведПроизвИмпортер;
                                if (prodDataList != null)
                                {
                                    // Every turnover record still carrying the renumbered file id
                                    // is set to the chosen id. For a new producer this leaves the
                                    // value unchanged.
                                    foreach (var ProdOp in prodDataList.ToList()
                                                                    .Where(x => x.ИдПроизвИмп == idProdTemp))
                                    {
                                        ProdOp.ИдПроизвИмп = idProd;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the file's supplier reference into organization.SupplierList. Unlike producers,
        /// supplier ids get no renumbering pass: only a supplier new to the organization receives a
        /// 9{tmpFileNumb}{id}9 id. Each supplier record in the turnover data is then repointed from
        /// the file id to the id in use.
        /// </summary>
        private void GetSuppliers(Файл filex, OrganizationAlco organization)
        {
            List<ФайлСправочникиПоставщики> supplierListF = filex.Справочники.Поставщики.ToList();
            // Holds the supplier records already rewritten in this call. Example: file supplier 3
            // matches an organization supplier with ID 5, so its records become 5. When file
            // supplier 5 is handled later, its Where clause skips those records instead of
            // rewriting them again.
            var repointed = new HashSet<object>();

            foreach (var Purch in supplierListF)
            {
                var purchItem = Purch.Item;
                int idPurch = Purch.ИдПостав;
                int idPurchTemp = Purch.ИдПостав;
                string namePurch = Purch.П000000000007;
                string purchINN = string.Empty;
                string purchKPP = string.Empty;

                Partner_v3 supplier = new Partner_v3();

                // Legal-entity suppliers are matched on INN and KPP, individuals on INN only. As
                // with producers, an Item of neither type leaves the empty default partner, and
                // nothing is added.
                if (purchItem is ФайлСправочникиПоставщикиЮЛ UL)
                {
                    supplier = organization.SupplierList.FirstOrDefault(x => x.IdentityNumber == UL.П000000000009 &&
                                                                             x.TaxNumber == UL.П000000000010);

                    purchINN = UL.П000000000009;
                    purchKPP = UL.П000000000010;
                }
                else if (purchItem is ФайлСправочникиПоставщикиФЛ FL)
                {
                    supplier = organization.SupplierList.FirstOrDefault(x => x.IdentityNumber == FL.П000000000009);
                    purchINN = FL.П000000000009;
                }

                if (supplier == null)
                {
                    // Convert.ToInt32 throws when the built text exceeds the int range. This
                    // differs from the TryParse fallback to 0 in GetProducers.
                    idPurch = Convert.ToInt32($"9{tmpFileNumb}{idPurch}9");
                    organization.SupplierList.Add(new Partner_v3
                    {
                        IdentityNumber = purchINN,
                        TaxNumber = purchKPP,
                        ID = idPurch,
                        DisplayName = namePurch
                    });
                }
                else
                {
                    idPurch = supplier.ID;
                }

                // Scans all turnover data again for each supplier, so the cost grows with
                // suppliers times supplier records.
                foreach (var item in filex.Документ.ОбъемОборота)
                {
                    if (item.Оборот != null)
                    {
                        foreach (var itemOp in item.Оборот)
                        {
                            var prodDataList = itemOp.СведПроизвИмпортер;
                            if (prodDataList != null)
                            {
                                foreach (var ProdOp in prodDataList)
                                {
                                    if (ProdOp.Поставщик != null)
                                    {
                                        foreach (var post in ProdOp.Поставщик.ToList()
                                                                              .Where(x => x.ИдПоставщика == idPurchTemp && !repointed.Contains(x)))
                                        {
                                            post.ИдПоставщика = idPurch;
                                            repointed.Add(post);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports a whole v08 declaration of another object. It first merges producers and
        /// suppliers so the file's ids match the organization's lists. It then adds one ObjectAlco
        /// per turnover block and adds or accumulates producer operations per producer, product
        /// code and object. Purchase and return rows are appended through GetOpPurch.
        /// </summary>
        private void GetOtherDecl08(Файл filex, OrganizationAlco organization)
        {
            try
            {
                List<Schems08.ФайлСправочникиПроизводителиИмпортеры> producerListF = filex.Справочники.ПроизводителиИмпортеры.ToList();
                List<Schems08.ФайлСправочникиПоставщики> supplierListF = filex.Справочники.Поставщики.ToList();
                List<ФайлДокументОбъемОборота> decList = filex.Документ.ОбъемОборота.ToList();

                // Must precede the loop, because prod and supplier are looked up by ID and only
                // these calls make the file ids equal to the organization ids.
                GetProducers(filex, organization);
                GetSuppliers(filex, organization);

                // Sequence number used to build object ids. It advances only for blocks that have
                // turnover data, as the increment below shows.
                int tmpId = 1;
                foreach (var item in decList)
                {
                    ObjectAlco objDecl = new ObjectAlco();
                    objDecl.DisplayName = item.Наим;
                    objDecl.TaxNumber = item.КППЮЛ;
                    // With tmpFileNumb 1 and tmpId 1 this is "9119", so 9119.
                    objDecl.ID = Convert.ToInt32($"9{tmpFileNumb}{tmpId}9");

                    // If the candidate id is taken, for example by an earlier load or by a block
                    // without turnover that did not advance tmpId, the object gets one more than
                    // the current highest ID instead.
                    if (organization.Objects.Any(x => x.ID == objDecl.ID))
                        objDecl.ID = organization.Objects.Max(x => x.ID) + 1;

                    АдрТип adr = item.АдрОрг;
                    // Ten address parts in a fixed order joined by '^'. string.Join writes null
                    // parts as empty, so the position of each part stays fixed.
                    objDecl.AddressSplit = string.Join("^", new String[] { adr.КодРегион, adr.Индекс,
                                                                           adr.Район, adr.Город, 
                                                                           adr.НаселПункт, adr.Улица, 
                                                                           adr.Дом, adr.Корпус, adr.Кварт, adr.Литера });

                    organization.Objects.Add(objDecl);

                    if (item.Оборот != null)
                    {
                        foreach (var itemOp in item.Оборот)
                        {
                            var prodDataList = itemOp.СведПроизвИмпортер;
                            foreach (var sved in prodDataList)
                            {
                                int idProd = sved.ИдПроизвИмп;
                                ФайлДокументОбъемОборотаОборотП000000000003 codeAP = itemOp.П000000000003;

                                // Searches by ID because GetProducers has already set
                                // sved.ИдПроизвИмп to the organization's id for this producer.
                                Partner_v3 prod = organization.ProducerList.FirstOrDefault(x => x.ID == idProd);

                                foreach (var ProdOp in sved.Движение)
                                {
                                    // The operation is keyed by producer id, product code text and
                                    // object id. After the first movement record adds an
                                    // operation, later records for the same key find it and
                                    // accumulate into it.
                                    var oper = organization.OperationProducerList.FirstOrDefault(x => x.PID == sved.ИдПроизвИмп &&
                                                                                                      x.CodeAP == ((int)codeAP).ToString() &&
                                                                                                      x.ObID == objDecl.ID);
                                    if (oper != null)
                                    {
                                        // PrevDAL is overwritten and Op3DAL reset, while the other
                                        // amounts are added. For two records with П100000000010 of
                                        // 4 and 6, Op1DAL grows by 10 in total.
                                        oper.PrevDAL = ProdOp.П100000000006;
                                        oper.Op1DAL += ProdOp.П100000000010;
                                        oper.Op2DAL += ProdOp.П100000000015;
                                        oper.Op3DAL = 0;
                                        // Op4DAL is a difference: with П100000000012 = 10 and
                                        // П100000000016 = 3, it grows by 7.
                                        oper.Op4DAL += ProdOp.П100000000012 - ProdOp.П100000000016;
                                        oper.Op34DAL += ProdOp.П100000000011;
                                        oper.Op39DAL += ProdOp.П100000000017;
                                        oper.Op7DAL += ProdOp.П100000000013;
                                        oper.Op8DAL += ProdOp.П100000000018;
                                        oper.PostDAL += ProdOp.П100000000020;
                                    }
                                    else
                                    {
                                        // A new operation is flagged isChanged. Its INN, KPP and
                                        // producer name come from prod, found by ID above.
                                        organization.OperationProducerList.Add(new OperationProducer
                                        {
                                            PrevDAL = ProdOp.П100000000006,
                                            Op1DAL = ProdOp.П100000000010,
                                            Op2DAL = ProdOp.П100000000015,
                                            Op3DAL = 0,
                                            Op4DAL = ProdOp.П100000000012 - ProdOp.П100000000016,
                                            Op34DAL = ProdOp.П100000000011,
                                            Op39DAL = ProdOp.П100000000017,
                                            Op7DAL = ProdOp.П100000000013,
                                            Op8DAL = ProdOp.П100000000018,
                                            PostDAL = ProdOp.П100000000020,

                                            ObID = objDecl.ID,
                                            Object = objDecl.DisplayName,
                                            PID = sved.ИдПроизвИмп,
                                            CodeAP = ((int)codeAP).ToString(),
                                            INN = prod.IdentityNumber,
                                            KPP = prod.TaxNumber,
                                            Producer = prod.DisplayName,
                                            isChanged = true
                                        });
                                    }
                                }
                                if (sved.Поставщик != null)
                                {
                                    // Called once per producer entry, after its movements, and
                                    // only when it lists suppliers.
                                    GetOpPurch(sved, organization, objDecl, prod, ((int)codeAP).ToString());
                                }
                            }
                        }

                        // Sits inside the turnover branch, so a block with no turnover leaves
                        // tmpId unchanged for the next block.
                        tmpId++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the import and is logged. Producers, suppliers, objects and
                // operations added before the failure remain in the organization.
                AppLogs.MessageLog(ex,
                                   $"Подгрузка декларации другого объекта прошла с ошибкой", ELogStatus.Warning, false, true);
            }
        }

        /// <summary>
        /// Turns every delivery and return row of each supplier of one producer entry into an
        /// OperationPurchase. No existing entry is checked, so loading the same file again appends
        /// the rows again.
        /// </summary>
        private void GetOpPurch(ФайлДокументОбъемОборотаОборотСведПроизвИмпортер sved,
                                OrganizationAlco organization,
                                ObjectAlco objDecl,
                                Partner_v3 prod, string codeAP)
        {
            foreach (var post in sved.Поставщик)
            {
                // The lookup is by ID because GetSuppliers has repointed post.ИдПоставщика to the
                // organization's supplier id.
                Partner_v3 supplier = organization.SupplierList
                                                  .FirstOrDefault(x => x.ID == post.ИдПоставщика);
                if (post.Поставка != null)
                {
                    foreach (var item in post.Поставка)
                    {
                        // Deliveries take their document number from П000000000014, while returns
                        // below use П000000000015. Both parse the date in П000000000013 with
                        // Convert.ToDateTime under the current culture.
                        GetOpPurch(out OperationPurchase postDecl, objDecl, supplier, prod, codeAP,
                                   sved.ИдПроизвИмп, true,
                                   item.П000000000016, item.П000000000014,
                                   Convert.ToDateTime(item.П000000000013));

                        organization.OperationPurchaseList.Add(postDecl);
                    }
                }
                if (post.Возврат != null)
                {
                    foreach (var item in post.Возврат)
                    {
                        GetOpPurch(out OperationPurchase postDecl, objDecl, supplier, prod, codeAP,
                                   sved.ИдПроизвИмп, false,
                                   item.П000000000016, item.П000000000015,
                                   Convert.ToDateTime(item.П000000000013));

                        organization.OperationPurchaseList.Add(postDecl);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a new OperationPurchase from the object, supplier and producer partners and one
        /// delivery or return row. isPurchase selects the text and the numeric type together, so
        /// the two stay consistent.
        /// </summary>
        private void GetOpPurch(out OperationPurchase postDecl,
                                ObjectAlco objDecl,
                                Partner_v3 purch,
                                Partner_v3 prod, string codeAP,
                                int prodID, bool isPurchase,
                                decimal quantity,
                                string opNumber,
                                DateTime dtOp)
        {
            postDecl = new OperationPurchase();

            postDecl.OpertypeText = isPurchase ? "Приход" : "Возврат";
            // Deliveries get Opertype 1 and returns get 39, matching the text set on the previous
            // line.
            postDecl.Opertype = isPurchase ? 1 : 39;
            postDecl.ProdID = prodID;
            postDecl.ProdINN = prod.IdentityNumber;
            postDecl.ProdKPP = prod.TaxNumber;
            postDecl.PurchID = purch.ID;
            postDecl.PurchINN = purch.IdentityNumber;
            postDecl.PurchKPP = purch.TaxNumber;
            postDecl.PurchName = purch.DisplayName;
            postDecl.ObID = objDecl.ID;
            postDecl.ObDisplayName = objDecl.DisplayName;
            postDecl.ProdName = prod.DisplayName;
            postDecl.CodeAP = codeAP;
            postDecl.Quantity = quantity;
            // The same number is stored both as the purchase number and as the document number.
            postDecl.PurchNumb = opNumber;
            postDecl.PurcDate = dtOp;
            postDecl.DocNumber = opNumber;
        }
    }
}
