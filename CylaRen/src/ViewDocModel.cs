/*
 * Builds one editable line of an incoming electronic document, taken from a UPD product row, an
 * e-invoice item or an e-waybill product, and links it to a good in the TeltaRexData cache. GeRow
 * fills the quantity, prices, VAT and marking codes for each source that is set, and for UPD rows
 * looks up an existing good. The line's figures are kept in plain properties, while name, units
 * and barcodes are read through the current Good. Setting Barcode or Ratio has side effects: the
 * good can be swapped, or quantity and purchase price recalculated. GoodAdd, GoodUpdate and
 * OperationAdd then write the good, its properties and a purchase operation back through the
 * business-logic layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using LormeVan.BusinesLogic;
using LormeVan.UI;
using DorroTra;

using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;


namespace CylaRen
{
    /// <summary>
    /// Only Ratio raises PropertyChanged. Every other property changes silently, so bindings see
    /// new values only when they read them again.
    /// </summary>
    public class ViewDocModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name. Ratio passes its name explicitly.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Режим документа, признак: true - редактирование, false - добавление
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// Порядковый номер строки (НомСтр)
        /// </summary>
        public string NumStr { get; set; }

        /// <summary>
        /// Ассоциированный с товаром с УПД
        /// </summary>
        public Good_v3 Good { get; set; }

        /// <summary>
        /// Идентификатор товара
        /// </summary>
        public int Id => Good.ID;

        /// <summary>
        /// Код товара
        /// </summary>
        public string Code => Good.Code;

        /// <summary>
        /// Штрихкод товара
        /// </summary>
        private string barcode { get => Good.Barcode; set => Good.Barcode = value; }

        /// <summary>
        /// While isSelectGoodEAN is true (the default), a changed barcode goes through
        /// SelectGoodBarcode, which may replace Good with another cached good. Assigning the same
        /// value does nothing. With the flag off, the value is written straight into Good.Barcode.
        /// </summary>
        public string Barcode
        {
            get
            {
            return barcode;
            }
            set
            {
                if (isSelectGoodEAN)
                {
                    if (barcode != value)
                        SelectGoodBarcode(value);
                }
                else
                    barcode = value;
            }
        }

        /// <summary>
        /// Both the private and the public property read and write Good.BarcodeWeight, so the value
        /// lives only on the current Good.
        /// </summary>
        private string weightBarcode { get => Good.BarcodeWeight; set => Good.BarcodeWeight = value; }
        public string WeightBarcode 
        { 
            get => weightBarcode; 
            set 
            { 
                Good.BarcodeWeight = value;
                weightBarcode = value;
            } 
        }

        /// <summary>
        /// УИ Марки в УПД
        /// </summary>
        public List<ExcisesInfo> ListExcisesInfo { get; set; }

        /// <summary>
        /// Chooses the good by how many cached goods have this exact main barcode. With none, it
        /// searches the extra-barcode table with leading zeros removed and switches to that good.
        /// With one, it switches to it. With several, it asks the user to pick. Barcode lists are
        /// deep-cloned so that edits to the line do not touch the cache.
        /// </summary>
        private void SelectGoodBarcode(string barcode)
        {
            // The scanned value is stored on the current Good first, so it is kept even when no
            // other good is found.
            this.barcode = barcode;

            var counbarcode = TeltaRexData.Goods.Count(x => x.Barcode == barcode);
            if (counbarcode == 0)
            {
                // Only the scanned value has leading zeros trimmed here. For example, "04601" is
                // compared as "4601" against the table entries.
                var goodBarcode = TeltaRexData.Barcodes.FirstOrDefault(x => x.Barcode == barcode.TrimStart(new char[] { '0' }));
                if (goodBarcode != null)
                {
                    var gid = goodBarcode.GoodID;
                    // A barcode record with GoodID 0 belongs to no good, so the line keeps its
                    // current good.
                    if (gid != 0)
                    {
                        // The barcode is written to the good being replaced, and then Good points
                        // at the cached good with that ID.
                        Good.Barcode = barcode;
                        Good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == gid);
                        Good.Barcodes = TeltaRexData.Barcodes.Where(x => x.GoodID == Good.ID).GetDeepClone().ToList();

                    }
                }
                else
                {
                    // Нет товара и сканируемого штрихкода. Добавляем.
                    Good.Barcodes = TeltaRexData.Barcodes.Where(x => x.GoodID == Good.ID).GetDeepClone().ToList();
                    Good.Barcode = barcode;
                }


            }
            else if (counbarcode == 1)
            {
                // Exactly one cached good has this main barcode, so it becomes the line's good as
                // it is, without reloading barcodes.
                Good = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == barcode);
            }
            else if (counbarcode > 1)
            {
                // Several goods share the barcode, so a dictionary dialog lets the user choose.
                // Cancelling, or a null first selection, leaves the line unchanged apart from the
                // barcode stored above.
                using (FDictionary frm = new FDictionary(barcode, "", false))
                {
                    frm.TypeData = 2;
                    frm.TypeChange = 5;
                    frm.ObjectID = CurrentSettings_v2.EDOObject.ID;
                    if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    var tmpGood = (Good_v3)frm.selectedItems[0];
                    if (tmpGood == null)
                        return;

                    // The current name is captured before Good is replaced, because DisplayName
                    // reads from Good.
                    string rowName = DisplayName;
                    Good = tmpGood;
                    // так как пользователь выбирает сам Товар, то номенклатуру пытаемся не менять.
                    ApplicationLog.AddRecord($"Пользователь Выбрал товар. Строка № {NumStr} ID товара {Id}", ELogStatus.Information, "TeltaRex. ЭДО");
                    ApplicationLog.AddRecord($"После сохранения документа имя для товара с кодом [{tmpGood.Code}], [{tmpGood.DisplayName}] будет заменено на [{rowName}]", ELogStatus.Information, "TeltaRex Commerce");
                    // The chosen good takes the line's name. The log entry above records that this
                    // rename is saved with the document.
                    tmpGood.DisplayName = rowName;
                    Good = tmpGood;

                    // The chosen good's extra barcodes are copied from the cache by its ID.
                    Good.Barcodes = TeltaRexData.Barcodes.Where(x => x.GoodID == tmpGood.ID).GetDeepClone().ToList();

                }
            }

        }

        /// <summary>
        /// Другие штрихкоды
        /// </summary>
        public string OtherBarcodes => string.Join(", ", ListOtherBarcodes);
        /// <summary>
        /// OtherBarcodes joins this list with ", ", so it must be set before OtherBarcodes is read.
        /// </summary>
        public List<string> ListOtherBarcodes { get; set; }

        /// <summary>
        /// Наименование производителя товара
        /// </summary>
        public string producerName { get; set; }

        /// <summary>
        /// Наименование валадельца
        /// </summary>
        public string ownerName { get; set; }

        private decimal mrc;
        public decimal MRC { get => mrc; set => mrc = value; }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public string DisplayName => Good.DisplayName;

        /// <summary>
        /// Наименование товара из документа, используется при установке имени Good, если он является новым
        /// </summary>
        public string NameFromDoc { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string MeasureMain => Good.MeasureMain;

        /// <summary>
        /// Единица измерения - упаковка
        /// </summary>
        public string MeasureAdv => Good.MeasureAdv;

        /// <summary>
        /// Количество
        /// </summary>
        private decimal setQuantity;
        public decimal Quantity { get => setQuantity; set => setQuantity = value; }

        /// <summary>
        /// Биндинги не получают чистое значение количества из документа, сохраняем для пересчётов цены за ед
        /// </summary>
        private decimal setOriginQuantity;
        public decimal originQuantity { get => setOriginQuantity; set => setOriginQuantity = value; }

        /// <summary>
        /// Коэфф. пересчёта
        /// </summary>
        private decimal ratio { get; set; } = decimal.One;
        /// <summary>
        /// A changed value is also copied to Good.Ratio, raises the notification, and runs
        /// GetPriceRatio to rescale quantity and purchase price from originQuantity. Assigning the
        /// current value does none of this.
        /// </summary>
        public decimal Ratio
        {
            get
            {
                return ratio;
            }
            set
            {
                if (value != ratio)
                {
                    ratio = value;
                    Good.Ratio = value;
                    NotifyPropertyChanged("Ratio");
                    GetPriceRatio();
                }
            }
        }

        /// <summary>
        /// Цена приобретения
        /// </summary>
        private decimal setPriceIn;
        public decimal PriceIn { get => setPriceIn; set => setPriceIn = value; }

        /// <summary>
        /// Сумма цен за всё кол-во с НДС
        /// </summary>
        private decimal setSumPriceInNDS;
        public decimal SumPriceInNDS { get => setSumPriceInNDS; set => setSumPriceInNDS = value; }

        /// <summary>
        /// Ставка НДС в строке УПД
        /// </summary>
        public string VATInValue { get; set; } = string.Empty;

        /// <summary>
        /// Группа ставки НДС соответствующая ставке в строке УПД
        /// </summary>
        public int VATInGroupID { get; set; } = 0;

        /// <summary>
        /// Ставка НДС товара в программе
        /// </summary>
        public string VATOutValue { get; set; } = string.Empty;

        /// <summary>
        /// Группа ставки НДС соответствующая ставке в программе
        /// </summary>
        public int VATOutGroupID { get; set; } = 0;

        /// <summary>
        /// Цена продажи за ед. кол-ва
        /// </summary>
        private decimal setPriceOut;
        public decimal priceOut { get => setPriceOut; set => setPriceOut = value; }
        /// <summary>
        /// A zero stored price falls back to the good's own PriceOut, so an untouched line shows
        /// the catalogue price.
        /// </summary>
        public decimal PriceOut
        {
            get
            {
                return (priceOut == decimal.Zero) ? Good.PriceOut : priceOut;
            }
            set
            {
                // Setting the price also overwrites the cached price with PriceGroupID 2 for this
                // good, if one exists, so the change is visible elsewhere before anything is
                // saved.
                Price_v3 tmpPrice = TeltaRexData.Prices.FirstOrDefault(p => p.GoodID == Good.ID && p.PriceGroupID == 2);
                if (tmpPrice != null)
                    tmpPrice.Price = value;

                priceOut = value;
            }
        }
        
        /// <summary>
        /// Цена продажи с НДС
        /// </summary>
        private decimal setPriceOutNotEdit;
        public decimal PriceOutNotEdit { get => setPriceOutNotEdit; set => setPriceOutNotEdit = value; }

        /// <summary>
        /// Цена приобретения без НДС(Верить слову. кол-во ед. меняется)
        /// </summary>
        public decimal PriceInNotEdit
        {
            // A good that is not yet in the catalogue (ID 0) has no purchase price, so zero is
            // returned.
            get
            {
                if (Good.ID == 0)
                    return decimal.Zero;

                return Good.PriceIn;
            }
            set { }
        }

        /// <summary>
        /// Коды маркировки
        /// </summary>
        public List<string> ListExcise { get; set; }

        /// <summary>
        /// This is false when ListExcise is null as well as when it is empty.
        /// </summary>
        public bool isMarkingGoods => ListExcise?.Count > 0;

        /// <summary>
        /// Электроная накладная
        /// </summary>
        public bool isEgaisSign0 { get; set; } = false;

        /// <summary>
        /// Безакцептовая ТТС
        /// </summary>
        public bool isEgaisNoPurchase { get; set; } = false;

        /// <summary>
        /// Данные УПД
        /// </summary>
        public ФайлДокументТаблСчФактСведТов ON_NSCHFDOPPR_SvedTov { get; set; } = null;

        /// <summary>
        /// Данные ЭСЧФ
        /// </summary>
        public Models.by_SchemsDoc.EinvoiceItemList einvoiceItem { get; set; } = null;
        public Models.by_SchemsDoc.MsgEwaybillProductList msgEwaybillProduct { get; set; } = null;

        /// <summary>
        /// Метод готовит данные для размещения в строке после парсинга документа
        /// </summary>
        public void GeRow(bool isArticleSearch = false)
        {
            // The sources are checked in order and are not exclusive. If more than one is set,
            // each later one replaces Good and overwrites the shared fields.
            if (ON_NSCHFDOPPR_SvedTov != null)
                GetRowUPD(isArticleSearch);

            if (einvoiceItem != null)
                GetRowCTTByEInvoice();

            if (msgEwaybillProduct != null)
                GetRowCTTByEWaybill();
        }

        /// <summary>
        /// Готовит данные из УПД для заполнения строк
        /// </summary>
        /// <param name="isArticleSearch"></param>
        /// <returns></returns>
        private void GetRowUPD(bool isArticleSearch)
        {
            // A temporary empty good receives the Ratio write below until FindGood supplies the
            // real one. This is why FillGoodCommon sets Good.Ratio again.
            Good = new Good_v3();
            NumStr = ON_NSCHFDOPPR_SvedTov.НомСтр;

            var dopSved = ON_NSCHFDOPPR_SvedTov.ДопСведТов;
            // Ratio is reset before ParseDopSved, because HandleTabacco may change it for tobacco
            // marking.
            Ratio = decimal.One;
            Quantity = ON_NSCHFDOPPR_SvedTov.КолТов;

            if (dopSved != null)
            {
                ParseDopSved(dopSved);
            }

            ExtractSupplierBarcode();

            // The lookup needs GTIN, Article and BarcodeSupplier, so it must run after
            // ParseDopSved and ExtractSupplierBarcode.
            Good = FindGood(isArticleSearch) ?? new Good_v3(); // если нет товара – создаём новый
        
            FillGoodCommon();
        }

        /// <summary>
        /// Only the first identification block is read. Item codes take precedence over the
        /// transport-package identifier.
        /// </summary>
        private void ParseDopSved(ФайлДокументТаблСчФактСведТовДопСведТов dopSved)
        {
            if (dopSved == null) return;

            Article = dopSved.КодТов == null ? string.Empty : dopSved.КодТов;

            var n = dopSved.НомСредИдентТов?.FirstOrDefault();
            if (n == null) return;

            if (n.Items != null || !string.IsNullOrWhiteSpace(n.ИдентТрансУпак))
            {
                if (n.Items != null)
                {
                    ListExcise = n.Items.ToList();
                    // A GTIN given explicitly in the document wins. Otherwise it is derived from
                    // the first marking code by GetGtin.
                    GTIN = !string.IsNullOrWhiteSpace(dopSved.ГТИН)
                        ? dopSved.ГТИН
                        : GetGtin(n.Items[0]);
                }
                else
                {
                    // With only a package identifier, that identifier becomes the single marking
                    // code and GTIN is not set.
                    ListExcise = new List<string> { n.ИдентТрансУпак };
                }
                
                HandleTabacco();
            }
            else if (n.Items == null && !string.IsNullOrWhiteSpace(dopSved.ГТИН))
            {
                GTIN = dopSved.ГТИН;
            }
        }

        /// <summary>
        /// This runs only for TypeMark 5. It derives a pack-to-unit ratio from how many codes look
        /// like unit codes, meaning they start with "01" and contain "21". Example: КолТов 50 with
        /// 5 such codes and none of the other kind gives Ratio (50-0)/5 = 10 and Quantity 50.
        /// КолТов 5 with 5 codes gives Ratio 10 and Quantity 5*10 = 50.
        /// </summary>
        private void HandleTabacco()
        {
            if (edoset.TypeMark != 5) return;

            int lpNum = ListExcise.Count(m => m.Length >= 2 && m.Substring(0, 2) == "01" && m.Contains("21"));
            // A code that meets only one of the two tests is counted in neither lpNum nor
            // otherNum.
            int otherNum = ListExcise.Count(m => !(m.Length >= 2 && m.Substring(0, 2) == "01") && !m.Contains("21"));
            // When lpNum is 0, the ratio is 1, unless КолТов is also 0, in which case the equality
            // branch gives 10.
            Ratio = (ON_NSCHFDOPPR_SvedTov.КолТов > lpNum && lpNum != 0)
                ? (ON_NSCHFDOPPR_SvedTov.КолТов - otherNum) / lpNum
                : (ON_NSCHFDOPPR_SvedTov.КолТов == lpNum ? 10 : 1);

            Quantity = ON_NSCHFDOPPR_SvedTov.КолТов > lpNum
                ? ON_NSCHFDOPPR_SvedTov.КолТов
                : lpNum * Ratio;
        }

        /// <summary>
        /// Any additional-info entry whose identifier mentions a barcode counts, and only values
        /// made entirely of digits are accepted. If several match, the last one wins.
        /// </summary>
        private void ExtractSupplierBarcode()
        {
            var infPol = ON_NSCHFDOPPR_SvedTov.ИнфПолФХЖ2;
            if (infPol == null) return;

            foreach (var inf in infPol)
            {
                var idf = inf.Идентиф?.ToLower();
                if (idf != null && (idf.Contains("штрихкод") || idf.Contains("шк")))
                {
                    if (IsDigitsOnly(inf.Значен))
                        BarcodeSupplier = inf.Значен;
                }
            }
        }

        /// <summary>
        /// This runs after the good is chosen. It copies the document's name, VAT and sums onto the
        /// line, and gives a new good (ID 0) its name, unit, an empty barcode list and a default
        /// VAT.
        /// </summary>
        private void FillGoodCommon()
        {
            NameFromDoc = ON_NSCHFDOPPR_SvedTov.НаимТов;
            Good.Ratio = Ratio;

            VATInValue = Methods.GetXmlEnumAttributeValueFromEnum(ON_NSCHFDOPPR_SvedTov.НалСт);
            // For TypeMark 5, the quantity already computed by HandleTabacco is kept.
            if (edoset.TypeMark != 5)
                Quantity = ON_NSCHFDOPPR_SvedTov.КолТов;
            
            VATInGroupID = GetVatGroup(VATInValue);
            SumPriceInNDS = ON_NSCHFDOPPR_SvedTov.СтТовУчНал;
            // The document gives only the total, so the unit price is the total divided by
            // quantity. For example, 1200 / 10 = 120. A zero quantity leaves the total as the
            // price.
            PriceIn = Quantity != decimal.Zero ? SumPriceInNDS / Quantity : SumPriceInNDS;
            PriceOutNotEdit = Good.PriceOut;
            // Going through the setter also writes the good's price into its cached PriceGroupID 2
            // entry.
            PriceOut = Good.PriceOut;
            // This is stored after the final quantity so that later Ratio changes scale from the
            // document value.
            originQuantity = Quantity;

            Good.DisplayName = Good.ID == 0 ? NameFromDoc : Good.DisplayName;
            // The unit name from the additional details is preferred, then the row's own unit, and
            // "шт" is used when neither is given.
            var unit = ON_NSCHFDOPPR_SvedTov.ДопСведТов?.НаимЕдИзм ?? ON_NSCHFDOPPR_SvedTov.НаимЕдИзм ?? "шт";
            Good.MeasureMain = Good.ID == 0 ? unit : Good.MeasureMain;
            Good.Barcodes = Good.ID == 0
                ? new List<GoodBarcode>()
                : TeltaRexData.Barcodes.Where(x => x.GoodID == Good.ID).GetDeepClone().ToList();

            if (Good.ID == 0)
            {
                // A new good takes the VAT group from edoset.VAT. If no VAT record has that ID,
                // the first cached VAT is used.
                Good.VatGroupID = edoset.VAT;
                Good.VAT = TeltaRexData.VATs.FirstOrDefault(x => x.ID == edoset.VAT);
                if (Good.VAT == null)
                    Good.VAT = TeltaRexData.VATs.FirstOrDefault();
                VATOutGroupID = Good.VAT.ID;
                VATOutValue = Good.VAT.VatValue.ToString() + "%";


            }
            else
            {
                VATOutGroupID = Good.VAT.ID;
                VATOutValue = Good.VAT.VatValue.ToString() + "%";
            }
                
        }

        /// <summary>
        /// Searches in a fixed order and returns the first hit: GTIN, then the supplier barcode,
        /// then the article (only when isArticleSearch is true). It returns null if nothing
        /// matches.
        /// </summary>
        private Good_v3 FindGood(bool isArticleSearch)
        {
            Good_v3 result = null;

            // GTIN
            if (!string.IsNullOrWhiteSpace(GTIN))
            {
                // The GTIN is compared with its leading zeros removed, first against the
                // extra-barcode table and then, only if no record is found there, against goods'
                // main barcodes.
                var b = TeltaRexData.Barcodes
                    .FirstOrDefault(x => x.Barcode == GTIN.TrimStart(new char[] { '0' }));
                if (b != null)
                {
                    int gid = b.GoodID;
                    if (gid != 0)
                        result = TeltaRexData.Goods.FirstOrDefault(x => x.ID == gid);
                }
                else
                {
                    result = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == GTIN.TrimStart(new char[] { '0' }));
                }
            }
            if (result != null) return result;

            // Supplier barcode
            if (!string.IsNullOrWhiteSpace(BarcodeSupplier))
            {
                // The supplier barcode is compared exactly as given, with no zero trimming.
                var b = TeltaRexData.Barcodes.FirstOrDefault(x => x.Barcode == BarcodeSupplier);
                if (b != null)
                {
                    int gid = b.GoodID;
                    if (gid != 0)
                        result = TeltaRexData.Goods.FirstOrDefault(x => x.ID == gid);
                }
                else
                {
                    result = TeltaRexData.Goods.FirstOrDefault(x => x.Barcode == BarcodeSupplier);
                }
            }
            if (result != null) return result;

            // Article
            if (isArticleSearch && !string.IsNullOrWhiteSpace(Article))
            {
                result = TeltaRexData.Goods.FirstOrDefault(x => x.Article == Article);
            }

            return result;
        }

        private void GetRowCTTByEInvoice()
        {
            // E-invoice lines are not matched to an existing good. They always start with a new
            // good named from the document.
            Good = new Good_v3();
            NumStr = einvoiceItem.position.ToString();

            NameFromDoc = einvoiceItem.fullName;
            Good.DisplayName = einvoiceItem.fullName;
            
            Quantity = einvoiceItem.quantity.GetDecimal();
            originQuantity = Quantity;

            SumPriceInNDS = einvoiceItem.amountWithVat.GetDecimal();
            PriceIn = Quantity != decimal.Zero ? SumPriceInNDS / Quantity : SumPriceInNDS;
            VATInValue = einvoiceItem.vatRate;
            VATInGroupID = GetVatGroup(VATInValue);
        }

        /// <summary>
        /// Maps the rate text exactly as written, including the presence or absence of "%", to a
        /// code, and returns the ID of the cached VAT record with that Code. An unknown text, or a
        /// code with no record, gives 0.
        /// </summary>
        private int GetVatGroup(string vatValue)
        {
            int code = vatValue switch
            {
                "22%" => 1,
                "10%" => 2,
                "0%" => 3,
                "без НДС" => 4,
                "22/122%" => 5,
                "10/110" => 6,
                "5%" => 7,
                "5/105" => 8,
                "7%" => 9,
                "7/107" => 10,
                "20%" => 1020,
                "20/120" => 1120,
                _ => 0
            };

            if (code != 0)
            {
                var v = TeltaRexData.VATs.FirstOrDefault(x => x.Code == code);
                if (v != null)
                    return v.ID;
            }

            return 0;
        }

        /// <summary>
        /// Возвращает ГТИН (GTIN) из етикетки (Извлекает число из этикеки)
        /// </summary>
        /// <param name="excise">Строка с ЕТ</param>
        /// <returns></returns>
        private string GetGtin(string excise)
        {
            if (string.IsNullOrWhiteSpace(excise)) return string.Empty;
            if (excise.Length < 14) return excise;

            if (excise.Contains("(01)")) excise = excise.Replace("(01)", "01");
            if (excise.Contains("(21)")) excise = excise.Replace("(21)", "21");
            if (excise.Contains("(8005)")) excise = excise.Replace("(8005)", "8005");

            if (edoset.TypeMark != 5)
            {
                // Outside TypeMark 5, the first two characters are dropped regardless of what they
                // are. Text of 14 or 15 characters is returned whole.
                return excise.Length >= 16 ? excise.Substring(2, 14) : excise;
            }
            else
            {
                //на сегодня 99% имеют кода в начале 01, и информацию о акцизе в середине    
                return excise.Length >= 16 && (excise.Substring(0, 2) == "01") && excise.Contains("21") ? excise.Substring(2, 14).TrimStart(new char[] { '0' }) : excise.Substring(0, 14).TrimStart(new char[] { '0' });
            }
        }

        /// <summary>
        /// Добавление товара
        /// </summary>
        public void GoodAdd()
        {
            // Goods without a GTIN go to the no-marking group from the settings, and all others go
            // to the marking group.
            if (string.IsNullOrWhiteSpace(GTIN))
                Good.GroupID = edoset.GroupNoMark;
            else
                Good.GroupID = edoset.Group;

            // The properties created below carry Good.ID, so they are built only after Good.Add.
            Good.Add("Teltarex. ЭДО");

            Good.Properties = new List<GoodProperty_v3>();

            GoodProperty_v3 gproperty = new GoodProperty_v3();
            // Property types 10 and 13 are written only when there is a GTIN or Country is not 0.
            // Type 15 is written in every case.
            if (!string.IsNullOrWhiteSpace(GTIN) || CurrentSettings_v2.Country != 0)
            {
                gproperty.TypeID = 10;//Вид товара для ФФД 1.2
                gproperty.Value = (edoset.TypeMark == 0) ? string.Empty : edoset.TypeMark.ToString();
                gproperty.GoodID = Good.ID;
                Good.Properties.Add(gproperty);
                TeltaRexData.GoodProperties.Add(gproperty);
                gproperty.Add();

                // The type 13 property goes into the cache and is added, but it is not put into
                // Good.Properties.
                gproperty = new GoodProperty_v3();
                gproperty.TypeID = 13;
                gproperty.Value = boolFPType ? "2" : "1";  //Способ расчёта
                gproperty.GoodID = Good.ID;
                TeltaRexData.GoodProperties.Add(gproperty);
                gproperty.Add();
            }
            gproperty = new GoodProperty_v3();
            gproperty.TypeID = 15;
            gproperty.Value = edoset.SNO.ToString();
            gproperty.GoodID = Good.ID;
            TeltaRexData.GoodProperties.Add(gproperty);
            gproperty.Add();

            Price_v3 goodPrice = new Price_v3();
            goodPrice.Price = PriceOut;
            goodPrice.PriceGroupID = 2;
            goodPrice.GoodID = Good.ID;
        }

        /// <summary>
        /// Получение цен с учётом коэффициентов пересчёта
        /// </summary>
        public void GetPriceRatio()
        {
            // Quantity is rebuilt from the document quantity each time, so repeated ratio changes
            // do not compound. For example, 2 * 10 = 20, and with a total of 1000 the PriceIn
            // becomes 50.
            Quantity = originQuantity * Ratio;
            PriceIn = Quantity != decimal.Zero ? SumPriceInNDS / Quantity : SumPriceInNDS;
            PriceInNotEdit = Quantity != decimal.Zero ? SumPriceInNDS / Quantity : SumPriceInNDS;
        }

        /// <summary>
        /// Создаёт строку из EWaybillProductList
        /// </summary>
        private void GetRowCTTByEWaybill()
        {
            // As with e-invoices, a new good is always created. The product's gtin is kept as
            // BarcodeSupplier, which GoodUpdate can later add to the good's barcodes.
            Good = new Good_v3();
            NumStr = msgEwaybillProduct.position.ToString();

            NameFromDoc = msgEwaybillProduct.fullName;
            Good.DisplayName = msgEwaybillProduct.fullName;
            Quantity = msgEwaybillProduct.quantityDespatch.GetDecimal();
            originQuantity = Quantity;

            SumPriceInNDS = msgEwaybillProduct.amountWithVat.GetDecimal();
            PriceIn = Quantity != decimal.Zero ? SumPriceInNDS / Quantity : SumPriceInNDS;

            VATInValue = msgEwaybillProduct.vatRate;
            VATInGroupID = GetVatGroup(VATInValue);

            BarcodeSupplier = msgEwaybillProduct.gtin;

        }

        /// <summary>
        /// Обновление данных товара
        /// </summary>
        public void GoodUpdate()
        {
            // Adds the document's GTIN and supplier barcode to the good's extra barcodes, using
            // zero-trimmed comparisons so that a code equal to the main barcode or already listed
            // is not added twice. It then rewrites the type 10 and type 15 properties and saves
            // the good.
            if (Good.Barcodes == null)
                Good.Barcodes = new List<GoodBarcode>();

            #region Штрихкоды
            if (!string.IsNullOrWhiteSpace(GTIN))
            {
                if (Good.Barcode.TrimStart(new char[] { '0' }) != GTIN.TrimStart(new char[] { '0' }))
                {
                    if (!Good.Barcodes.Any(x => x.Barcode?.TrimStart(new char[] { '0' }) == GTIN.TrimStart(new char[] { '0' })))
                        Good.Barcodes.Add(new GoodBarcode() { GoodID = Good.ID, Barcode = GTIN.TrimStart(new char[] { '0' }) });
                }
            }
            // The supplier barcode is skipped when it matches the GTIN after zero trimming. Since
            // GTIN defaults to empty, this comparison works when no GTIN was found.
            if (!string.IsNullOrWhiteSpace(BarcodeSupplier)
                && BarcodeSupplier.TrimStart(new char[] { '0' }) != GTIN.TrimStart(new char[] { '0' }))
            {
                if (Good.Barcode.TrimStart(new char[] { '0' }) != BarcodeSupplier.TrimStart(new char[] { '0' }))
                {
                    if (!Good.Barcodes.Any(x => x.Barcode.TrimStart(new char[] { '0' }) == BarcodeSupplier.TrimStart(new char[] { '0' })))
                        Good.Barcodes.Add(new GoodBarcode() { GoodID = Good.ID, Barcode = BarcodeSupplier.TrimStart(new char[] { '0' }) });
                }
            }

            #endregion

            Good.Property.TaxSystem = edoset.SNO;
            Good.Property.GoodType = ((edoset.TypeMark == 999) ? "0" : edoset.TypeMark.ToString());
            if (!string.IsNullOrWhiteSpace(GTIN)) Good.Property.GoodType = ((edoset.TypeMark == 999) ? "0" : edoset.TypeMark.ToString());
            Good.Properties = new List<GoodProperty_v3>();
            GoodProperty_v3 gproperty = new GoodProperty_v3();


            gproperty.TypeID = 10;
            gproperty.Value = (edoset.TypeMark == 0) ? string.Empty : edoset.TypeMark.ToString();
            gproperty.GoodID = Good.ID;
            Good.Properties.Add(gproperty);
            TeltaRexData.GoodProperties.Add(gproperty);
            TeltaRexData.GoodProperties.Add(gproperty);

            gproperty = new GoodProperty_v3();
            gproperty.TypeID = 15;
            gproperty.Value = edoset.SNO.ToString();
            gproperty.GoodID = Good.ID;
            Good.Properties.Add(gproperty);
            TeltaRexData.GoodProperties.Add(gproperty);

            // The good is saved inside a BeginEdit/EndEdit pair around Update.
            Good.BeginEdit();
            Good.Update("Teltarex. ЭДО");
            Good.EndEdit();
        }

        /// <summary>Номер прихода и примечание его строк ("ЭДО\ид\номер"), которые окно документа задаёт до OperationAdd.</summary>
        public int OperNumber { get; set; }
        public string OperNote { get; set; } = string.Empty;

        /// <summary>
        /// Строка прихода (черновик, Status 2) от поставщика supplier на объекте ЭДО, как её пишет
        /// fOpenXML.BtnApprove_Click: товар, количество, цены строки, НДС по ставке товара, наценка в Discount.
        /// </summary>
        public bool OperationAdd(Partner_v3 supplier)
        {
            DataTable dtOperations = null;
            // A good without a VAT record is treated as 0 %.
            decimal nds = 0, vat = Good.VAT?.VatValue ?? 0;
            var mOperations = new MethodsOperations();
            mOperations.GetDataTableOperations(ref dtOperations);
            // The per-unit VAT figures are taken from prices that already include VAT. For
            // example, PriceIn 120 at 20 % gives 120 - 120/120*20 = 100.
            var operation = new Operation { Good = Good, GoodID = Good.ID, CurrencyID = 1, PriceIn = PriceIn, PriceOut = PriceOut, PriceOutNotEdit = PriceOutNotEdit, Quantity = Quantity,
                VatIn = PriceIn - PriceIn / (100 + vat) * vat, VatOut = PriceOut - PriceOut / (100 + vat) * vat };
            // The markup is stored in Discount as a percentage of the purchase price. For example,
            // 100 to 125 gives 25. A zero purchase price gives 0.
            operation.Discount = operation.PriceIn > 0 ? (operation.PriceOut - operation.PriceIn) * 100 / operation.PriceIn : 0;
            mOperations.AddRowTableOperations(dtOperations, ref nds, operation, OperNumber, (int)ECodeOperationType.Purchase, CurrentSettings_v2.EDOObject.ID, Quantity,
                CurrentSettings_v2.EDOObject.DocPrefix, supplier.ID, DateTime.Now, 0, 0, 0, 0, OperNote, null, false, 2);
            // The result is whatever Operations.NewOperation returns for the filled table.
            return Operations.NewOperation(dtOperations);
        }

        #region Helpers
        /// <summary>Значение перечисления схемы, как оно записано в XML (XmlEnum).</summary>
        static class Methods
        {
            /// <summary>
            /// Delegates to the extension method of the same name, so the static helper can be
            /// called like the other helper methods.
            /// </summary>
            public static string GetXmlEnumAttributeValueFromEnum(Enum value) => value.GetXmlEnumAttributeValueFromEnum();
        }
        /// <summary>
        /// Empty or null text is not treated as digits only.
        /// </summary>
        private bool IsDigitsOnly(string value) => !string.IsNullOrEmpty(value) && value.All(char.IsDigit);
        public string GTIN { get; set; } = string.Empty;
        public string BarcodeSupplier { get; set; } = string.Empty;
        public bool boolFPType { get; set; }

        /// <summary>
        /// When the type was not set by hand (isGoodTypeMarking is false), reading this property
        /// recalculates edoset.TypeMark from the good and GTIN before returning its text. The
        /// setter ignores the value it is given.
        /// </summary>
        public string GoodType
        {
            get
            {
                if (edoset.isGoodTypeMarking)
                {
                    return edoset.TypeMark_S;
                }
                else
                {
                    ResolveAutoTypeMark();
                    return edoset.TypeMark_S;
                }
            }
            set 
            { 

            } 
        }

        /// <summary>
        /// Recalculates the marking type and clears the manual flag, so later reads of GoodType
        /// keep following the good.
        /// </summary>
        public void ApplyAutoGoodType()
        {
            ResolveAutoTypeMark();
            edoset.isGoodTypeMarking = false;
        }

        /// <summary>
        /// For a good already in the catalogue, the type comes from its stored GoodType property,
        /// or 0 if it has none. For a new good, it is 0 when there is no GTIN and Country is 0.
        /// Otherwise it comes from the property, and falls back to 3 when that is 0 and a GTIN
        /// exists.
        /// </summary>
        void ResolveAutoTypeMark()
        {
            if (Good != null && Good.ID != 0)
            {
                edoset.TypeMark = (Good.Property == null) ? 0 : LormeVan.BusinesLogic.ConvertString.ToInt(Good.Property.GoodType, false);
            }
            else
            {
                if (string.IsNullOrEmpty(GTIN) && CurrentSettings_v2.Country == 0)
                {
                    edoset.TypeMark = 0;
                }
                else
                {
                    if (Good != null)
                        edoset.TypeMark = (Good.Property == null) ? 0 : LormeVan.BusinesLogic.ConvertString.ToInt(Good.Property.GoodType, false);

                    if (edoset.TypeMark == 0 && !string.IsNullOrEmpty(GTIN)) 
                        edoset.TypeMark = 3;
                }
            }
        }

        /// <summary>
        /// The same settings object drives the group, VAT, tax system and marking type throughout
        /// this line, and ResolveAutoTypeMark writes into it.
        /// </summary>
        public EdoSetings edoset { get; set; } = new EdoSetings();
        public bool isIgnoreGtin { get; set; } = false;
        public bool isSelectGoodEAN { get; set; } = true;
        public string Article { get; set; } = string.Empty;

        #endregion
    }
}
