/*
 * Builds the goods table and fills the party blocks of an outgoing document form whose rows are
 * ON_NSCHFDOPPR invoice line objects. Goods arrive from the search box by barcode, from the
 * fast-search list or from a file of marks, and every path ends in SelectGood_v2. SelectGood_v2
 * either merges the good into its existing row or appends a new one, and computes the tax fields
 * from the good's price. The form-level vat and vatValue fields are shared state:
 * SelectOrganization may set them from the sender's VAT group, and SelectGood_v2 then uses them
 * for each later row. The party handlers copy the chosen organization or partner into the sender,
 * shipper, buyer and consignee controls and pass the sender and buyer to opData.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.TeltaRex.FrontOffice;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {

        #region Товары

        /// <summary>
        /// Adds one good to the table. A good that already has a row is merged into it by adding
        /// the new quantity, and a new good is appended as a new row. Marked goods are added one
        /// unit at a time and carry their mark code into the row's identification list. Other goods
        /// ask for a quantity first. Cancelling the mark or quantity dialog returns before any row
        /// changes. In every case that reaches the end, the search box is reset and LabelSum runs.
        /// </summary>
        private async void SelectGood_v2(LormeVan.BusinesLogic.Item item, string textSearch = "", bool isOpenAnalogs = true)
        {
            // The list is created and bound to dgvGoods on first use, so later rows show in the
            // grid as they are inserted.
            if (listGoods == null)
            {
                listGoods = new LormeVan.BusinesLogic.TeltaRexBindingList<Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТов>();
                dgvGoods.DataSource = listGoods;
            }

            // Marked goods never reach the quantity dialog, so each one counts as a single unit.
            decimal quantity = 1;

            // A good that needs a mark but has none gets one from the marks dialog. A good that
            // needs a mark and already has one skips both dialogs.
            if (item.IsRequiredMark && item.Mark == null)
            {
                using (FMarks f = new FMarks(item.Good))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        // If the dialog returns OK without a mark, the good is still added with no
                        // mark and a quantity of 1.
                        if (f.itemMark != null)
                        {
                            item.Mark = new LormeVan.BusinesLogic.ItemMark(
                                goodId: item.Good.ID,
                                eMarkCodeType: f.itemMark.MarkCodeType,
                                mark: f.itemMark.Value)
                            {
                                ShortValue = f.itemMark.ShortValue
                            };
                        }
                    }
                    else
                        return;
                }
            }
            else if (!item.IsRequiredMark)
            {
                // Cancelling the quantity dialog aborts the whole addition, so no row is added or
                // changed.
                if (!CheckQuantity(out quantity, item.Good.DisplayName, item.Good))
                    return;
            }

            // ищем выбранный товар в уже добавленных в документ...
            Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТов goodTmp = listGoods.FirstOrDefault(x => x.ИнфПолФХЖ2[0]?.Значен == item.Good.ID.ToString());

            // Rows are matched by the good ID stored in the first ИнфПолФХЖ2 entry, which the
            // new-row branch writes as "ИД". Adding the same good twice therefore grows one row
            // instead of adding a second.
            if (goodTmp != null)
            {
                goodTmp.КолТов += quantity;
                // The total is rebuilt from the current price and the whole quantity, not summed,
                // so it follows any price change. For example, a row at quantity 2 plus 3 more at
                // a price of 120 gives 5 × 120 = 600.
                goodTmp.СтТовУчНал = Math.Round(item.Good.PriceOut * goodTmp.КолТов, 2);

                // The Specified flags mark these optional XML values as present, so the serializer
                // writes them.
                goodTmp.ЦенаТовSpecified = true;
                goodTmp.КолТовSpecified = true;
                goodTmp.СтТовБезНДСSpecified = true;
                goodTmp.СтТовУчНалSpecified = true;
                if (item.Mark != null)
                {
                    char gs1Symbol = '\u001d';
                    string[] parts = item.Mark.Value.Split(gs1Symbol);
                    string result = (parts.Length > 0) ? parts[0] : string.Empty;
                    // A blank leading part adds no identification entry, but the quantity is still
                    // merged.
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        var newItem = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов
                        {
                            Items = new string[] { result }
                        };
                        newItem.ItemsElementName = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ItemsChoiceType[] { Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ItemsChoiceType.КодТип };

                        // Each accepted mark is appended as its own КодТип entry, so a row merged
                        // from several marked units lists every unit's code.
                        if (goodTmp.ДопСведТов.НомСредИдентТов == null)
                        {
                            goodTmp.ДопСведТов.НомСредИдентТов = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов[] { newItem };
                        }
                        else
                        {
                            var currentItems = goodTmp.ДопСведТов.НомСредИдентТов.ToList();
                            currentItems.Add(newItem);

                            goodTmp.ДопСведТов.НомСредИдентТов = currentItems.ToArray();
                        }
                    }

                }

                #region НалСт

                int vatcode = 0;

                // With no VAT chosen from the sender organization, the good's own rate is copied
                // into the shared vatValue field, which the amounts below read. Otherwise the
                // form-level vat and vatValue win over the good's rate.
                if (vat == null)
                {
                    vatValue = item.Good.VAT.VatValue;
                    vatcode = item.Good.VAT.Code;
                }
                else
                    vatcode = vat.Code;
                goodTmp.НалСт = GetVatValue(vatcode);

                #endregion
                #region Акциз

                // Every row is written as without excise.
                goodTmp.Акциз = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумАкцизТип
                {
                    Item = Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумАкцизТипБезАкциз.безакциза
                };

                #endregion
                #region СумНал 

                // The amounts below treat PriceOut as VAT-inclusive. For example, a price of 120
                // at rate 20 gives a net unit price of 120 / 1.2 = 100 and a tax of 20 per unit,
                // so 3 units give a СумНал of 60 and a СтТовБезНДС of 300.
                goodTmp.СумНал = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумНДСТип();
                // With a zero rate, the amount is the "без НДС" marker only when the rate code
                // also maps to безНДС; otherwise a numeric zero is stored.
                if (vatValue == 0)
                    goodTmp.СумНал.Item = goodTmp.НалСт == Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.безНДС ? (object)Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумНДСТипБезНДС.безНДС : 0m;
                else
                    goodTmp.СумНал.Item = Math.Round((item.Good.PriceOut - item.Good.PriceOut / (1 + vatValue / 100)) * goodTmp.КолТов, 2);

                #endregion
                #region СтТовБезНДС

                // Net total is the gross unit price with VAT removed, times the merged quantity,
                // rounded to two decimals.
                goodTmp.СтТовБезНДС = Math.Round(item.Good.PriceOut / (1 + vatValue / 100) * goodTmp.КолТов, 2);

                #endregion
            }
            else
            {
                // НомСтр numbers rows from 1 by the current row count, so the first row is "1".
                // КолТов and СтТовУчНал set here are replaced further down by the chosen quantity.
                var good = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТов
                {
                    ЦенаТов = Math.Round(item.Good.PriceOut, 2),
                    КолТов = item.Quantity,
                    НаимТов = item.Good.DisplayName,
                    НомСтр = String.Format("{0}", listGoods.Count() + 1),
                    СтТовУчНал = Math.Round(item.Good.PriceOut * item.Quantity, 2),
                    ЦенаТовSpecified = true,
                    КолТовSpecified = true,
                    СтТовБезНДСSpecified = true,
                    СтТовУчНалSpecified = true
                };
                // The unit is looked up by full or short name. When neither matches, a fixed code
                // with "шт." is used so the row always has a unit.
                var measure = LormeVan.BusinesLogic.TeltaRexData.Measures.FirstOrDefault(x => x.Name == item.Good.MeasureMain || x.ShortName == item.Good.MeasureMain);
                if (measure == null)
                {
                    // This code and name are written as they stand whenever the good's main
                    // measure matches no known unit.
                    good.ОКЕИ_Тов = "796";
                    good.НаимЕдИзм = "шт.";
                }
                else
                {
                    good.ОКЕИ_Тов = measure.Code.ToString();
                    good.НаимЕдИзм = measure.Name.ToString();
                }
                if (good.ДопСведТов == null)
                    good.ДопСведТов = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТов();
                // ДопСведТов always exists from here on, and it keeps the good's raw measure text
                // even when the looked-up unit name differs.
                good.ДопСведТов.НаимЕдИзм = item.Good.MeasureMain;

                if (item.Mark != null)
                {
                    if (good.ДопСведТов == null)
                        good.ДопСведТов = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТов();
                    // The mark goes through the same first-part-before-GS rule as in the merge
                    // branch.
                    char gs1Symbol = '\u001d';
                    string[] parts = item.Mark.Value.Split(gs1Symbol);
                    string result = (parts.Length > 0) ? parts[0] : string.Empty;
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        var newItem = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов
                        {
                            Items = new string[] { result }
                        };
                        newItem.ItemsElementName = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ItemsChoiceType[] { Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ItemsChoiceType.КодТип };

                        if(good.ДопСведТов.НомСредИдентТов == null)
                        {
                            good.ДопСведТов.НомСредИдентТов = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовДопСведТовНомСредИдентТов[] { newItem };
                        }
                        else
                        {
                            var currentItems = good.ДопСведТов.НомСредИдентТов.ToList();
                            currentItems.Add(newItem);

                            good.ДопСведТов.НомСредИдентТов = currentItems.ToArray();
                        }
                    }

                }

                #region ИнфПолФХЖ2

                // This single "ИД" entry holding the good ID is the key the lookup above uses to
                // find the row again.
                good.ИнфПолФХЖ2 = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ТекстИнфТип[1];
                good.ИнфПолФХЖ2[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ТекстИнфТип
                {
                    Идентиф = "ИД",
                    Значен = item.Good.ID.ToString()
                };
                // The entered quantity (1 for marked goods) replaces item.Quantity, and the gross
                // total is recomputed from it.
                good.КолТов = quantity;
                good.СтТовУчНал = Math.Round(item.Good.PriceOut * quantity, 2);

                #endregion
                #region НалСт

                // Same VAT choice as the merge branch: the sender's group rate if set, else the
                // good's own rate, which also overwrites vatValue.
                int vatcode = 0;

                if (vat == null)
                {
                    vatValue = item.Good.VAT.VatValue;
                    vatcode = item.Good.VAT.Code;
                }
                else
                    vatcode = vat.Code;
                good.НалСт = GetVatValue(vatcode);

                #endregion
                #region Акциз

                good.Акциз = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумАкцизТип
                {
                    Item = Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумАкцизТипБезАкциз.безакциза
                };

                #endregion
                #region СумНал

                good.СумНал = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумНДСТип();
                // A zero rate writes the "без НДС" marker only when the code mapped to безНДС. A
                // zero-percent code such as Item0 gets a numeric 0 instead.
                if (vatValue == 0)
                    good.СумНал.Item = good.НалСт == Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.безНДС ? (object)Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.СумНДСТипБезНДС.безНДС : 0m;
                else
                    good.СумНал.Item = Math.Round((item.Good.PriceOut - item.Good.PriceOut / (1 + vatValue / 100)) * good.КолТов, 2);

                #endregion
                #region СтТовБезНДС

                // Computed after КолТов has been set to the entered quantity, so the net total
                // matches it.
                good.СтТовБезНДС = Math.Round(item.Good.PriceOut / (1 + vatValue / 100) * good.КолТов, 2);

                #endregion

                // Inserting at Count appends, so the row order matches the НомСтр numbering.
                listGoods.Insert(listGoods.Count(), good);
            }
            // The search box is emptied and focused so the next scan or entry starts clean.
            mdtbhSearchGood.Select(0, 0);
            mdtbhSearchGood.Focus();
            mdtbhSearchGood.Clear();
            LabelSum();
        }

        /// <summary>
        /// Maps a numeric VAT code to the rate value of the invoice schema. For example, 1 gives
        /// Item22, 3 gives Item0 and 1020 gives Item20. Any code not listed, including 0, falls
        /// back to безНДС.
        /// </summary>
        Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт GetVatValue(int vatcode)
        {
            switch (vatcode)
            {
                case 1:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item22;

                case 2:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item10;

                case 3:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item0;

                case 4:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.безНДС;

                case 5:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item22122;

                case 6:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item10110;

                case 7:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item5;

                case 8:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item5105;

                case 9:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item7;

                case 10:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item7107;

                case 1020:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item20;

                case 1120:
                    return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.Item20120;

                default:
                    break;
            }
            return Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументТаблСчФактСведТовНалСт.безНДС;
        }

        /// <summary>
        /// Shows the value dialog in quantity mode for the named good. It returns true with the
        /// entered value on OK. Any other result returns false with quantity left at 0.
        /// </summary>
        private bool CheckQuantity(out decimal quantity, string goodName = "", LormeVan.BusinesLogic.Good_v3 good = null)
        {
            quantity = 0;
            using (LormeVan.UI.FCheckPrice f = new LormeVan.UI.FCheckPrice(LormeVan.BusinesLogic.ETypeEnterValue.Quantity, true, goodName, good))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    quantity = f.NewValue;
                    return true;
                }
                return false;
            }
        }

        private void mdtbhSearchGood_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the search text rebuilds the fast-search list.
            CreateFastSearchWithList();
        }

        private void mdtbhSearchGood_KeyDown(object sender, KeyEventArgs e)
        {
            // The keys below act only on the goods page. On other pages Enter just moves to the
            // next tab.
            if (knMain.SelectedPage == kpInfoGoods)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        {
                            // When the document has a nonzero DocNumberBaseOp, Enter adds no goods
                            // at all.
                            if (baseDoc.DocNumberBaseOp != 0)
                                return;

                            if (!string.IsNullOrWhiteSpace(mdtbhSearchGood.Text))
                            {
                                if (fastPanelSearch != null)
                                {
                                    DataGridView dgvSearchData = (DataGridView)fastPanelSearch.Controls["dgvSearchData"];

                                    #region Ввод из списка
                                    // When the fast-search grid is showing, Enter takes its
                                    // current row instead of treating the text as a barcode.
                                    // Handled stops the key from being passed on.
                                    if (dgvSearchData.Visible)
                                    {
                                        e.Handled = true;
                                        LbSearchData_Click(dgvSearchData, null);
                                        mdtbhSearchGood.Focus();
                                        break;
                                    }
                                    #endregion

                                    //сканирование штрихкода
                                    SearchGood_v2(mdtbhSearchGood.Text);
                                }
                                else
                                {
                                    //сканирование штрихкода
                                    SearchGood_v2(mdtbhSearchGood.Text);
                                }
                            }
                            else
                            {
                                //если нажат Ентер и поле поиска пустое выдать сообщение 
                                #region Выбор действия

                                DialogResult dRes = LormeVan.UI.MessageExtra.ShowQuestion(this, "Загрузить марки из файла?", "Выберите действие", "Загрузить.", "Загрузить файл с считанными марками.", "", "", "Открыть справочник товаров.", "Выбрать товар из справочника.", "", "");
                                // Yes loads marks from a file, and Cancel runs the barcode search
                                // with the blank text. Any other answer does nothing.
                                if (dRes == DialogResult.Yes)
                                {
                                    // The response handler is detached for the whole batch and
                                    // reattached on every exit shown, so it does not fire once per
                                    // imported good.
                                    opData.ChangeResponse -= OpData_ChangeResponse;

                                    // The separator array is later replaced by the file's entries.
                                    // Splitting on CR, LF and ";" with empties removed turns
                                    // "A;B\r\nC" into A, B and C.
                                    var stringseparators = new[] { "\r", "\n", ";" };
                                    OpenFileDialog openFile = new OpenFileDialog();
                                    openFile.Filter = "txt файлы|*.txt|csv файлы|*.csv";
                                    if (openFile.ShowDialog() != DialogResult.OK)
                                    {
                                        opData.ChangeResponse += OpData_ChangeResponse;
                                        break;
                                    }
                                    string fileName = openFile.FileName;

                                    using(System.IO.StreamReader reader = new System.IO.StreamReader(new System.IO.FileStream(fileName, System.IO.FileMode.Open)))
                                    {
                                        stringseparators = reader.ReadToEnd().Split(stringseparators, StringSplitOptions.RemoveEmptyEntries);
                                    }

                                    var errorCount = 0;
                                    var strBldError = new System.Text.StringBuilder();
                                    // Each entry is looked up as a mark. Failures do not stop the
                                    // loop: they are collected and reported once after the whole
                                    // file.
                                    for (int i = 0; i < stringseparators.Length; i++)
                                    {
                                        if (!SearchGood_v3(stringseparators[i]))
                                        {
                                            strBldError.AppendLine("Товар с маркой [" + stringseparators[i] + "] не найден или уже участвовал в операциях.");
                                            errorCount++;
                                        }
                                    }
                                    if (errorCount > 0)
                                    {
                                        // One warning lists every rejected mark, and the same text
                                        // is written to the error log.
                                        LormeVan.UI.MessageExtra.ShowWarning_ExpandText(this, "Имеются ошибки при добавлении товаров.", $"Не все товары из файла были добавлены в документ.", "", "",
                                           "Подробнее..", $"{strBldError.ToString()}", true);

                                        LormeVan.BusinesLogic.AppLogs.MessageLog($"Подгрузка марок из файла. Не все товары из файла были добавлены в документ.\n{strBldError.ToString()}", LormeVan.BusinesLogic.ELogStatus.Error, false);
                                    }

                                    opData.ChangeResponse += OpData_ChangeResponse;
                                    break;
                                }
                                else if (dRes == DialogResult.Cancel)
                                {
                                    //сканирование штрихкода
                                    SearchGood_v2(mdtbhSearchGood.Text);
                                }
                                else
                                    break;
                                #endregion
                            }
                        }
                        break;

                    case Keys.Up:
                        // Up and Down move the current row of the fast-search grid's binding
                        // source. Handled keeps the caret in the search box from moving.
                        if (fastPanelSearch != null && fastPanelSearch.Visible)
                        {
                            DataGridView dgvSearchData = (DataGridView)fastPanelSearch.Controls["dgvSearchData"];
                            if (dgvSearchData.Visible)
                            {
                                e.Handled = true;
                                ((BindingSource)dgvSearchData.DataSource).MovePrevious();
                            }
                        }
                        break;

                    case Keys.Down:
                        if (fastPanelSearch != null && fastPanelSearch.Visible)
                        {
                            DataGridView dgvSearchData = (DataGridView)fastPanelSearch.Controls["dgvSearchData"];
                            if (dgvSearchData.Visible)
                            {
                                e.Handled = true;
                                ((BindingSource)dgvSearchData.DataSource).MoveNext();
                            }
                        }
                        break;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                    NextTab();
            }
        }

        #endregion

        #region Организации

        /// <summary>
        /// Открыть справочник организаций и выбрать нужную из них.
        /// </summary>
        private void OpenDictionaryOrganizations()
        {
            // The dictionary opens in organization mode (TypeData and TypeChange 5). Only the
            // first selected item is used. Cancel or an empty selection leaves SenderOrg and the
            // fields unchanged.
            LormeVan.UI.FDictionary f = new LormeVan.UI.FDictionary("", "", false) { TypeData = 5, TypeChange = 5 };
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                if (f.selectedItems != null && f.selectedItems.Count > 0)
                {
                    //загрузка
                    SenderOrg = (LormeVan.BusinesLogic.Organization_v3)f.selectedItems[0];
                    SelectOrganization();
                }
            }
        }

        /// <summary>
        /// Выбор организации из справочника.
        /// </summary>
        private void SelectOrganization()
        {
            // The name is split into surname, name and patronymic from DisplayName. Only the
            // free-text address is filled, and all structured address fields are cleared.
            ktbSenderFullName.Text = SenderOrg.DisplayName;
            ZalvaLio.FIO fio = ZalvaLio.FIO.Get(SenderOrg.DisplayName);
            mdtbhSenderFam.Text = fio.Surname;
            mdtbhSenderName.Text = fio.Name;
            mdtbhSenderSecondName.Text = fio.SecondName;
            tbSenderAddress.Text = SenderOrg.Address;
            mdtbhSenderCodeRegion.Text = string.Empty;
            mdtbhSenderIndex.Text = string.Empty;
            mdtbhSenderCity.Text = string.Empty;
            mdtbhSenderNasPunkt.Text = string.Empty;
            mdtbhSenderRaion.Text = string.Empty;
            mdtbhSenderStreet.Text = string.Empty;
            mdtbhSenderHouse.Text = string.Empty;
            mdtbhSenderKorpus.Text = string.Empty;
            mdtbhSenderAppartament.Text = string.Empty;
            tbSenderINN.Text = SenderOrg.IdentityNumber;
            tbSenderKPP.Text = SenderOrg.TaxNumber;
            // The EDO ID from current settings takes priority. Only when it is blank are the
            // organization's properties loaded and searched for a type 2 "ЭДО" property.
            tbSenderEDO.Text = LormeVan.BusinesLogic.CurrentSettings_v2.EDOGuid;
            if (string.IsNullOrWhiteSpace(tbSenderEDO.Text))
            {
                LormeVan.BusinesLogic.OrganizationProperty.GetAll(SenderOrg);
                if (SenderOrg.Properties != null)
                {
                    var prop = SenderOrg.Properties.FirstOrDefault(x => x.TypeID == 2 && x.Code == "ЭДО");
                    if (prop != null)
                        tbSenderEDO.Text = prop.Name;
                }
            }
            mdtbhSenderFam.ReadOnly = false;
            mdtbhSenderName.ReadOnly = false;
            mdtbhSenderSecondName.ReadOnly = false;

            // A non-blank TaxNumber selects entry 1 of the sender type box, and a blank one
            // selects entry 0. Entry 0 also fills the signer block below.
            if (!string.IsNullOrWhiteSpace(SenderOrg.TaxNumber))
                cbSenderOrg.SelectedIndex = 1;
            else
                cbSenderOrg.SelectedIndex = 0;

            // A nonzero VAT group sets the form-level vat and vatValue, which SelectGood_v2 then
            // applies to every good added later. Rows already in the table keep their old rates.
            if (SenderOrg.VatGroupID != 0)
            {
                vat = LormeVan.BusinesLogic.TeltaRexData.VATs.FirstOrDefault(x => x.ID == SenderOrg.VatGroupID);
                vatValue = vat.VatValue;
            }

            // The chosen sender and the configured EDO object are passed to opData.
            opData.Organization = SenderOrg;
            opData.Object = LormeVan.BusinesLogic.CurrentSettings_v2.EDOObject;

            if (cbSenderOrg.SelectedIndex == 0)
            {
                // With entry 0 selected, the sender also becomes the signer, with post "ИП" and
                // the parsed name parts.
                tbSignerINN.Text = SenderOrg.IdentityNumber;
                tbSignerPost.Text = "ИП";
                ktbSignerName.Text = fio.Name;
                ktbSignerFam.Text = fio.Surname;
                ktbSignerSecondName.Text = fio.SecondName;
            }
            // When only one organization is loaded, the shipper checkbox is set automatically.
            if (LormeVan.BusinesLogic.TeltaRexData.Organizations.Count == 1)
                chbShipper.Checked = true;
        }

        private void bsSenderSelect_Click(object sender, EventArgs e)
        {
            OpenDictionaryOrganizations();
        }

        private void bsaShipperSelect_Click(object sender, EventArgs e)
        {
            // The result is assigned even when it is null. SelectShipper then returns early, so
            // ShipperOrg is cleared while the shipper fields keep their old text.
            OpenDictionaryPartners(out LormeVan.BusinesLogic.Partner_v3 partner);
            ShipperOrg = partner;
            SelectShipper();
        }

        /// <summary>
        /// Fills the shipper block the same way as the sender block, with no EDO lookup, VAT group
        /// or opData update.
        /// </summary>
        private void SelectShipper()
        {
            if (ShipperOrg == null)
                return;

            ktbShipperFullName.Text = ShipperOrg.DisplayName;
            ZalvaLio.FIO fio = ZalvaLio.FIO.Get(ShipperOrg.DisplayName);
            mdtbhShipperFam.Text = fio.Surname;
            mdtbhShipperName.Text = fio.Name;
            mdtbhShipperSecondName.Text = fio.SecondName;
            tbShipperAddress.Text = ShipperOrg.Address;
            mdtbhShipperCodeRegion.Text = string.Empty;
            mdtbhShipperIndex.Text = string.Empty;
            mdtbhShipperCity.Text = string.Empty;
            mdtbhShipperNasPunkt.Text = string.Empty;
            mdtbhShipperRaion.Text = string.Empty;
            mdtbhShipperStreet.Text = string.Empty;
            mdtbhShipperHouse.Text = string.Empty;
            mdtbhShipperKorpus.Text = string.Empty;
            mdtbhShipperAppartament.Text = string.Empty;
            tbShipperINN.Text = ShipperOrg.IdentityNumber;
            tbShipperKPP.Text = ShipperOrg.TaxNumber;
            mdtbhShipperFam.ReadOnly = false;
            mdtbhShipperName.ReadOnly = false;
            mdtbhShipperSecondName.ReadOnly = false;

            if (!string.IsNullOrWhiteSpace(ShipperOrg.TaxNumber))
                cbShipperOrg.SelectedIndex = 1;
            else
                cbShipperOrg.SelectedIndex = 0;
        }

        private void bsaBuyerSelect_Click(object sender, EventArgs e)
        {
            OpenDictionaryPartners(out LormeVan.BusinesLogic.Partner_v3 partner);
            // Unlike the shipper and consignee handlers, a null result keeps the previous buyer.
            if (partner == null)
                return;
            // When the buyer's price group differs from the EDO object's group, the user may
            // reload goods at the buyer's prices. This affects goods added afterwards.
            if (partner.PriceGroupID != LormeVan.BusinesLogic.CurrentSettings_v2.EDOObject.PriceGroupID)
            {
                var dRes = LormeVan.UI.MessageExtra.ShowQuestion(this, "Подгрузка товаров", "Подгрузить цены товаров по ценовой группе получателя?",
                    "Да", "После нажатия будет выполнена загрузка товаров по ценовой группе получателя. Операция может занять некоторое время.",
                    "Нет", "Цены товаров останутся по ценовой группе объекта.", "", "", "", "");
                if (dRes == DialogResult.Yes)
                    LormeVan.BusinesLogic.TeltaRexData.LoadGoods(partner.PriceGroupID);
            }
            // Properties are loaded before SelectBuyer, which reads the buyer's EDO ID from them.
            LormeVan.BusinesLogic.PartnerProperty.GetAll(partner);
            BuyerOrg = partner;

            SelectBuyer();
        }

        /// <summary>
        /// Fills the buyer block. The EDO field is cleared and then set only from a type 2 "ЭДО"
        /// property, and opData.Partner becomes the buyer.
        /// </summary>
        private void SelectBuyer()
        {
            if (BuyerOrg == null)
                return;

            ktbBuyerFullName.Text = BuyerOrg.DisplayName;
            ZalvaLio.FIO fio = ZalvaLio.FIO.Get(BuyerOrg.DisplayName);
            mdtbhBuyerFam.Text = fio.Surname;
            mdtbhBuyerName.Text = fio.Name;
            mdtbhBuyerSecondName.Text = fio.SecondName;
            tbBuyerAddress.Text = BuyerOrg.Address;
            mdtbhBuyerCodeRegion.Text = string.Empty;
            mdtbhBuyerIndex.Text = string.Empty;
            mdtbhBuyerCity.Text = string.Empty;
            mdtbhBuyerNasPunkt.Text = string.Empty;
            mdtbhBuyerRaion.Text = string.Empty;
            mdtbhBuyerStreet.Text = string.Empty;
            mdtbhBuyerHouse.Text = string.Empty;
            mdtbhBuyerKorpus.Text = string.Empty;
            mdtbhBuyerAppartament.Text = string.Empty;
            tbBuyerINN.Text = BuyerOrg.IdentityNumber;
            tbBuyerKPP.Text = BuyerOrg.TaxNumber;
            tbBuyerEDO.Text = string.Empty;
            mdtbhBuyerFam.ReadOnly = false;
            mdtbhBuyerName.ReadOnly = false;
            mdtbhBuyerSecondName.ReadOnly = false;

            if (BuyerOrg.Properties != null)
            {
                var prop = BuyerOrg.Properties.FirstOrDefault(x => x.TypeID == 2 && x.Code == "ЭДО");
                if (prop != null)
                    tbBuyerEDO.Text = prop.Name;
            }
            if (!string.IsNullOrWhiteSpace(BuyerOrg.TaxNumber))
                cbBuyerOrg.SelectedIndex = 1;
            else
                cbBuyerOrg.SelectedIndex = 0;

            opData.Partner = BuyerOrg;
        }

        private void bsaConsigneSelect_Click(object sender, EventArgs e)
        {
            OpenDictionaryPartners(out LormeVan.BusinesLogic.Partner_v3 partner);
            // As with the shipper, a null result is stored in ConsigneOrg before SelectConsigne is
            // called.
            ConsigneOrg = partner;
            SelectConsigne();
        }

        #endregion

    }
}
