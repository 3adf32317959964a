/*
 * Builds and edits the line items of an outgoing universal transfer document (УПД), and handles
 * the form's shared controls. GetGoodsFromOp turns each operation of a source document into an
 * invoice line with price, quantity, unit, VAT and totals. It appends these rows to listGoods,
 * which is the data source of dgvGoods, and LabelSum is called after every change to that list so
 * the displayed totals stay current. A right-click menu on the grid recalculates a row after a
 * price change or removes it. Tab switching is gated by CheckDataInfoDoc and by a per-page check
 * method looked up through reflection.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using CylaRen.Models;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System.Drawing;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        #region Метод добавления товаров
        /// <summary>
        /// Creates and binds the list on first use, so later calls append to the rows already shown
        /// rather than replacing them.
        /// </summary>
        void GetGoodsFromOp(Document doc)
        {
            if (listGoods == null)
            {
                listGoods = new TeltaRexBindingList<ФайлДокументТаблСчФактСведТов>();
                dgvGoods.DataSource = listGoods;
            }

            foreach (Operation o in doc.Items)
            {
                Item item = new Item(o.Good);

                // The price is rounded to two places and the tax-inclusive total is price times
                // quantity, e.g. 120 × 3 = 360.00. НомСтр is one more than the current row count,
                // so numbering continues after existing rows.
                var goodTmp = new ФайлДокументТаблСчФактСведТов
                {
                    ЦенаТов = Math.Round(item.Good.PriceOut, 2),
                    КолТов = o.Quantity,
                    НаимТов = item.Good.DisplayName,
                    НомСтр = string.Format("{0}", listGoods.Count() + 1),
                    СтТовУчНал = Math.Round(item.Good.PriceOut * o.Quantity, 2),
                    ЦенаТовSpecified = true,
                    КолТовSpecified = true,
                    СтТовБезНДСSpecified = true,
                    СтТовУчНалSpecified = true
                };

                // Stores the good's ID as a single "ИД" text entry so the row can be traced back
                // to its good.
                goodTmp.ИнфПолФХЖ2 = new ТекстИнфТип[1];
                goodTmp.ИнфПолФХЖ2[0] = new ТекстИнфТип();
                goodTmp.ИнфПолФХЖ2[0].Идентиф = "ИД";
                goodTmp.ИнфПолФХЖ2[0].Значен = item.Good.ID.ToString();

                // Matches the good's main measure against either the full or short name of a known
                // measure. If nothing matches, the row falls back to a fixed default code and
                // "шт.".
                Measure measure = TeltaRexData.Measures.FirstOrDefault(x => x.Name == item.Good.MeasureMain || x.ShortName == item.Good.MeasureMain);
                if (measure == null)
                {
                    goodTmp.ОКЕИ_Тов = "796";
                    goodTmp.НаимЕдИзм = "шт.";
                }
                else
                {
                    goodTmp.ОКЕИ_Тов = measure.Code.ToString();
                    goodTmp.НаимЕдИзм = measure.Name.ToString();
                }

                // The nested block is created on demand before its unit name is set to the good's
                // raw measure text.
                if (goodTmp.ДопСведТов == null) goodTmp.ДопСведТов = new ФайлДокументТаблСчФактСведТовДопСведТов();
                goodTmp.ДопСведТов.НаимЕдИзм = item.Good.MeasureMain;

                // Without a form-level vat, both the rate and the code come from the good, and the
                // rate is written into the vatValue field. With a form-level vat, only the code is
                // taken from it and vatValue keeps whatever it already holds.
                int vatCode = 0;
                if (vat == null)
                {
                    vatValue = item.Good.VAT.VatValue;
                    vatCode = item.Good.VAT.Code;
                }
                else
                    vatCode = vat.Code;

                // GetVatValue turns the numeric code into the rate enum that drives the zero-rate
                // branch below.
                goodTmp.НалСт = GetVatValue(vatCode);
                goodTmp.Акциз = new СумАкцизТип
                {
                    Item = СумАкцизТипБезАкциз.безакциза
                };
                goodTmp.СумНал = new СумНДСТип();
                // At a zero rate the tax sum is either the "без НДС" marker or a decimal 0,
                // depending on the chosen rate enum.
                if (vatValue == 0)
                    goodTmp.СумНал.Item = goodTmp.НалСт == ФайлДокументТаблСчФактСведТовНалСт.безНДС ? (object)СумНДСТипБезНДС.безНДС : 0m;
                else
                    goodTmp.СумНал.Item = (item.Good.PriceOut - (item.Good.PriceOut / (1 + (vatValue / 100)))) * goodTmp.КолТов;
                // The net amount uses the same split, rounded to two places: 100 × 3 = 300.00.
                goodTmp.СтТовБезНДС = Math.Round((item.Good.PriceOut / (1 + (vatValue / 100)) * goodTmp.КолТов), 2);
                // Inserting at Count appends the row to the end of the list.
                listGoods.Insert(listGoods.Count(), goodTmp);
            }

            LabelSum();
        }
        #endregion

        #region Общие компоненты формы

        #region События общих компонент формы
        /// <summary>
        /// Toggles the info panel between a 185 px row (expanded, arrow up) and a 35 px row
        /// (collapsed, arrow down).
        /// </summary>
        private void bshgHideInfoDoc_Click(object sender, EventArgs e)
        {
            if (khgInfoDoc.Collapsed)
            {
                khgInfoDoc.Collapsed = false;
                tlpMain.RowStyles[0].Height = 185;
                bshgHideInfoDoc.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
            else
            {
                khgInfoDoc.Collapsed = true;
                tlpMain.RowStyles[0].Height = 35;
                bshgHideInfoDoc.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            }
        }

        private void knMain_Selected(object sender, Krypton.Navigator.KryptonPageEventArgs e)
        {
        }

        /// <summary>
        /// Переход между вкладками, высвечивающими трубуемые пустые данные, для заполнения
        /// </summary>
        private void knMain_Selecting(object sender, Krypton.Navigator.KryptonPageCancelEventArgs e)
        {
            // While isOpen is set, tab changes skip every check.
            if (isOpen)
                return;

            Control tmpCtrl;
            // The general document info is validated first; the control it reports, if any, is
            // blinked and the switch is cancelled.
            if (!CheckDataInfoDoc(out tmpCtrl))
            {
                if (tmpCtrl != null)
                    BlinkControl(tmpCtrl);
                e.Cancel = true;
            }
            else
            {
                var selectingPage = ((Krypton.Navigator.KryptonNavigator)sender).SelectedPage;
                // The check method name comes from the selected page's name minus "kpInfo", e.g.
                // "kpInfoGoods" becomes "CheckDataInfoGoods".
                string methodName = "CheckDataInfo" + knMain.SelectedPage.Name.Replace("kpInfo", "");
                // Only private or protected instance methods are found, so a public or static
                // check method would be reported as missing.
                var method = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                
                // Если метод есть, то вызываем его 
                if (method != null) {
                    tmpCtrl = null;
                    // Reflection passes the out argument through this array; after Invoke, slot 0
                    // holds the control the method assigned.
                    object[] methodArgs = new object[] { tmpCtrl };
                    bool methodResult = (bool)method.Invoke(this, methodArgs);

                    if (!methodResult) 
                    {
                        tmpCtrl = (Control)methodArgs[0];
                        BlinkControl(tmpCtrl);
                        e.Cancel = true;
                    }
                } 
                else
                {
                    // A missing method is only logged and the switch is not cancelled, so
                    // navigation still proceeds.
                    AppLogs.MessageLog("Метод с именем " + methodName +  " не найден, продолжение невозможно", ELogStatus.Error, false);
                } 
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form that was shown modally.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Контекстное меню для строки неформированного документа
        /// <summary>
        /// Отображения меню действий для строки документа
        /// </summary>
        private void dgvGoods_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Rows of a document built on a base operation (nonzero number) get no edit menu.
            if (baseDoc.DocNumberBaseOp != 0)
                return;

            // A negative row or column index means a header click, which is ignored.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // The menu acts on the first selected row, which may differ from the row that was
                // clicked.
                var selectedRow = dgvGoods.SelectedRows.Count > 0 ? dgvGoods.SelectedRows[0] : null;
                if (selectedRow == null)
                    return;

                ФайлДокументТаблСчФактСведТов goodTmp = selectedRow.DataBoundItem == null ? null : selectedRow.DataBoundItem as ФайлДокументТаблСчФактСведТов;
                if (goodTmp == null)
                    return;

                ContextMenuStrip menu = new ContextMenuStrip();
                var changeValue = new ToolStripMenuItem("Изменить цену");
                changeValue.Click += (s, args) =>
                {
                    using (FCheckPrice checkPrice = new FCheckPrice(goodTmp.ЦенаТов))
                    {
                        checkPrice.ShowDialog(this);

                        //Если цена равна 0, то помечаем ее как действительную
                        decimal price = checkPrice.NewValue == 0 ? goodTmp.ЦенаТов : checkPrice.NewValue;
                        goodTmp.ЦенаТов = Math.Round(price, 2);
                        goodTmp.СтТовУчНал = Math.Round(price * goodTmp.КолТов, 2);
                        goodTmp.ЦенаТовSpecified = true;
                        goodTmp.КолТовSpecified = true;
                        goodTmp.СтТовБезНДСSpecified = true;
                        goodTmp.СтТовУчНалSpecified = true;

                        // For the "без НДС" and 0% rates the net amount equals the gross amount.
                        if (goodTmp.НалСт == ФайлДокументТаблСчФактСведТовНалСт.безНДС || goodTmp.НалСт == ФайлДокументТаблСчФактСведТовНалСт.Item0)
                        {
                            goodTmp.СтТовБезНДС = Math.Round(price * goodTmp.КолТов, 2);
                            goodTmp.СумНал.Item = goodTmp.НалСт == ФайлДокументТаблСчФактСведТовНалСт.безНДС ? (object)СумНДСТипБезНДС.безНДС : 0m;
                        }
                        else
                        {
                            int vatValue = 0;
                            // Maps the rate enum to a percentage; the combined enum values use the
                            // same percentage as the plain ones. An unlisted value leaves the rate
                            // at 0, so the full price becomes net.
                            switch (goodTmp.НалСт)
                            {
                                case ФайлДокументТаблСчФактСведТовНалСт.Item10:
                                    vatValue = 10;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item7:
                                    vatValue = 7;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item5:
                                    vatValue = 5;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item20:
                                    vatValue = 20;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item10110:
                                    vatValue = 10;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item5105:
                                    vatValue = 5;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item7107:
                                    vatValue = 7;
                                    break;
                                case ФайлДокументТаблСчФактСведТовНалСт.Item20120:
                                    vatValue = 20;
                                    break;
                            }

                            // Divides by 100m so the arithmetic stays decimal. For example, price
                            // 110 at 10% gives a net of 100 and a tax of 10 per unit, both
                            // rounded.
                            goodTmp.СумНал.Item = Math.Round((price - (price / (1 + (vatValue / 100m)))) * goodTmp.КолТов, 2);
                            goodTmp.СтТовБезНДС = Math.Round((price / (1 + (vatValue / 100m))) * goodTmp.КолТов, 2);
                        }
                        LabelSum();
                    }
                };
                var deleteValue = new ToolStripMenuItem("Удалить строку");
                deleteValue.Click += (s, args) =>
                {
                    // The grid is unbound and rebound after the removal so it redraws from the
                    // updated list.
                    listGoods.Remove(goodTmp);
                    dgvGoods.DataSource = null;
                    dgvGoods.DataSource = listGoods;
                    dgvGoods.Refresh();

                    LabelSum();
                };
                menu.Items.Add(changeValue);
                menu.Items.Add(deleteValue);

                Point pt = dgvGoods.PointToClient(Control.MousePosition);
                menu.Show(dgvGoods, pt);
            }
        }

        /// <summary>
        /// Handling this event stops the grid from showing its default data-error dialog.
        /// </summary>
        private void dgvGoods_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #endregion

        #region Компоненты информации по документу
        private void cbStatusUPD_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The document function value is the combo index plus one, e.g. index 0 maps to enum
            // value 1.
            doc.Документ.Функция = (ФайлДокументФункция)(cbStatusUPD.SelectedIndex + 1);

            // Если пользователь ранее не ставил checkbox, то ставим на дата операции
            if (!dtpDateOperation.Checked)
                dtpDateOperation.Checked =
                    cbStatusUPD.SelectedIndex == 0 ||
                    cbStatusUPD.SelectedIndex == 1;

            // Если пользователь ранее не ставил checkbox, то ставим на статус основания
            if (!dtpParentDocDate.Checked)
                dtpParentDocDate.Checked =
                    cbStatusUPD.SelectedIndex == 0 ||
                    cbStatusUPD.SelectedIndex == 1;
        }
        #endregion

        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
