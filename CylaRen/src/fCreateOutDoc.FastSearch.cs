/*
 * Drives the goods search on the outgoing-document form: a floating panel with a read-only grid
 * that lists matching goods as the user types, plus lookups by code and a modal goods dictionary.
 * CreateFastSearchWithList builds the panel once, reuses it on later calls, and narrows the search
 * box by 54 pixels while the panel is shown. Double-clicking a grid row sends that Item to
 * SelectGood_v2, and LabelSum then recomputes the totals from listGoods. SearchGood_v2 falls back
 * to the dictionary dialog when the code lookup fails or asks for it, while SearchGood_v3 just
 * returns false.
 */
using Dadata.Model;
using Krypton.Toolkit;
using ZalvaLio;
using ZalvaLio.Models;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        private void krb_Click(object sender, EventArgs e)
        {
        }

        private void chbShipper_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is checked, all six shipper input controls are hidden; unchecking it
            // shows them again.
            bool v = !chbShipper.Checked;
            cbShipperOrg.Visible = v;
            kgbShipperAddress.Visible = v;
            kgbShipperFIO.Visible = v;
            ktbShipperFullName.Visible = v;
            tbShipperINN.Visible = v;
            tbShipperKPP.Visible = v;
        }

        /// <summary>
        /// Создание крана быстрого поиска с списком товаров.
        /// Позиционируется относительно поля ПОИСК
        /// </summary>
        void CreateFastSearchWithList()
        {
            try
            {
                // After the first call the panel already exists, so it is only resized and moved,
                // in case the form or the search box has moved since.
                if (fastPanelSearch != null)
                {
                    // The box is narrowed only when the panel is hidden, so keystrokes while it is
                    // visible do not keep shrinking it; the two "+= 54" steps below undo this when
                    // the panel is hidden again.
                    if (!fastPanelSearch.Visible)
                        mdtbhSearchGood.Width -= 54;
                    fastPanelSearch.Width = mdtbhSearchGood.Width;
                    fastPanelSearch.Visible = true;
                    // PointToScreen gives screen coordinates, and subtracting the form's own
                    // screen Location turns them into form coordinates, shifted a further 8 pixels
                    // left and 10 up. For example, a box at screen (500, 300) on a form at (100,
                    // 50) puts the panel at (392, 240).
                    fastPanelSearch.Location = new Point(tlpInfoGoods.PointToScreen(mdtbhSearchGood.Location).X - Location.X - 8, tlpInfoGoods.PointToScreen(mdtbhSearchGood.Location).Y - Location.Y - 10);
                }
                else
                {
                    mdtbhSearchGood.Width -= 54;
                    // The panel is added to the form's Controls rather than to tlpInfoGoods, so it
                    // can overlay the layout; BringToFront below keeps it on top.
                    fastPanelSearch = new Panel
                    {
                        BackColor = Color.Transparent,
                        Width = mdtbhSearchGood.Width,
                        BorderStyle = BorderStyle.FixedSingle
                    };
                    fastPanelSearch.Location = new Point(tlpInfoGoods.PointToScreen(mdtbhSearchGood.Location).X - Location.X - 8, tlpInfoGoods.PointToScreen(mdtbhSearchGood.Location).Y - Location.Y - 10);
                    fastPanelSearch.Visible = true;

                    #region Серч дата гридвью

                    // Extra pixels added to the font height to get the row height.
                    int rowAdd = 12;
                    DataGridView dgvSearchData = new DataGridView
                    {
                        Name = "dgvSearchData",
                        AutoGenerateColumns = false,
                        AllowUserToOrderColumns = false,
                        AllowUserToResizeColumns = false,
                        AllowUserToResizeRows = false,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.None,
                        RowHeadersVisible = false,
                        ColumnHeadersVisible = false,
                        SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                        BackgroundColor = Color.FromArgb(64, 64, 64),
                        ReadOnly = true
                    };
                    dgvSearchData.CellMouseDoubleClick -= new DataGridViewCellMouseEventHandler(DgvSearchData_CellMouseDoubleClick);
                    dgvSearchData.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(DgvSearchData_CellMouseDoubleClick);
                    // Rows take their font and height from the header font of dgvGoods. For a
                    // 16-pixel font, each row is 16 + 12 = 28 pixels high.
                    var fontHeight = GlobalCommon.GetSizeFontPixel(dgvSearchData, dgvGoods.ColumnHeadersDefaultCellStyle.Font);
                    dgvSearchData.RowTemplate.Height = fontHeight + rowAdd;
                    dgvSearchData.RowTemplate.DefaultCellStyle.Font = dgvGoods.ColumnHeadersDefaultCellStyle.Font;
                    dgvSearchData.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(64, 64, 64);

                    // AutoGenerateColumns is off, so only these four columns show, each bound
                    // through DataPropertyName to the Item properties Article, SpecialName,
                    // PriceOut and Quantity.
                    var colArt = new DataGridViewTextBoxColumn
                    {
                        Name = "colSearchItemArticle",
                        DataPropertyName = "Article",
                        DisplayIndex = 0,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
                    };
                    dgvSearchData.Columns.Add(colArt);

                    var colName = new DataGridViewTextBoxColumn
                    {
                        Name = "colSearchItemName",
                        DataPropertyName = "SpecialName",
                        DisplayIndex = 1,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                    };
                    dgvSearchData.Columns.Add(colName);

                    var colPrice = new DataGridViewTextBoxColumn
                    {
                        Name = "colSearchItemPrice",
                        DataPropertyName = "PriceOut",
                        DisplayIndex = 2,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
                    };
                    colPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // "C2" formats the price as currency with two decimals in the current culture;
                    // the quantity column uses "F3" for three decimals.
                    colPrice.DefaultCellStyle.Format = "C2";
                    colPrice.MinimumWidth = 90;
                    dgvSearchData.Columns.Add(colPrice);

                    var colQty = new DataGridViewTextBoxColumn
                    {
                        Name = "colSearchItemQuantity",
                        DataPropertyName = "Quantity",
                        DisplayIndex = 3,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
                    };
                    colQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colQty.DefaultCellStyle.Format = "F3";
                    colQty.MinimumWidth = 90;
                    dgvSearchData.Columns.Add(colQty);
                    #endregion

                    fastPanelSearch.Controls.Add(dgvSearchData);
                    Controls.Add(fastPanelSearch);
                    fastPanelSearch.BringToFront();
                }

                // Both the text and the goods' names and codes are lowercased, so matching ignores
                // case.
                string textSearch = mdtbhSearchGood.Text.ToLower();
                // Empty or whitespace text hides the panel and gives the search box its 54 pixels
                // back.
                if (string.IsNullOrWhiteSpace(textSearch))
                {
                    mdtbhSearchGood.Width += 54;
                    fastPanelSearch.Visible = false;
                    return;
                }

                // The query keeps goods with a non-zero Status whose display name or code contains
                // the text. It takes the first 100 in source order and only then sorts them by
                // name, so with 150 matches the sort cannot bring in any of the other 50.
                var goods = CurrentSettings_v2.FastSearchGoodFront == 2 ?
                    TeltaRexData.Goods.Where(g => g.Status != 0 && (g.DisplayName.ToLower().Contains(textSearch)
                    || g.Code.ToLower().Contains(textSearch))).Take(100).OrderBy(g => g.DisplayName).ToList()
                    : TeltaRexData.Goods.Where(g => g.Status != 0 && (g.DisplayName.ToLower().Contains(textSearch)
                    || g.Code.ToLower().Contains(textSearch))).Take(100).OrderBy(g => g.DisplayName).ToList();

                // With no matches the panel is hidden and the box width is restored, as for empty
                // text.
                if (goods.Count == 0)
                {
                    mdtbhSearchGood.Width += 54;
                    fastPanelSearch.Visible = false;
                    return;
                }

                DataGridView dgv = ((DataGridView)fastPanelSearch.Controls["dgvSearchData"]);
                // The panel grows with the row count up to dgvGoods.Height - 5. For example, 3
                // goods at 28 pixels give 84, below the cap, so the panel is 89 pixels high.
                int height = dgvGoods.Height - 5;
                if (goods.Count * dgv.RowTemplate.Height < height)
                    fastPanelSearch.Height = goods.Count * dgv.RowTemplate.Height + 5;
                else
                    fastPanelSearch.Height = height;

                // A new BindingSource is made on each call, so the grid's previous results are
                // replaced, not appended.
                BindingSource bsSearchData = new BindingSource();
                bsSearchData.DataSource = (new BindingList<Item>());

                dgv.DataSource = bsSearchData;

                // When this flag is set, the quantity column is hidden.
                bool hideFreeQuantity = Configuration_v2.GetBool("HideRealQuantity", false);
                // HideRealQuantity defaults to false, so the column shows unless the setting is
                // present and true.
                dgv.Columns["colSearchItemQuantity"].Visible = !hideFreeQuantity;

                foreach (var good in goods)
                {
                    GoodStore goodStore = null;
                    // Stock is looked up by GoodID, and the first matching record is used; a good
                    // with no record shows quantity 0. This is one scan of the store per listed
                    // good, up to 100 scans.
                    goodStore = TeltaRexData.Store.FirstOrDefault(s => s.GoodID == good.ID);
                    decimal quantity = goodStore == null ? 0 : goodStore.Quantity;
                    Item it = new Item(good);
                    it.PriceOut = good.PriceOut;
                    it.Quantity = quantity;
                    it.SpecialName = good.DisplayName;
                    bsSearchData.Add(it);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the caller gets no signal.
                AppLogs.MessageLog(ex, "Method [Name.CreateFastSearchWithList]");
            }
        }

        private void DgvSearchData_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Passes the grid on as sender; the event arguments are not used by the click handler.
            LbSearchData_Click(sender, null);
        }

        private void LbSearchData_Click(object sender, EventArgs e)
        {
            // The sender must be the search grid. If it or its data source is null, focus goes
            // back to the search box and nothing is selected.
            DataGridView dgvSearch = (DataGridView)sender;
            if (dgvSearch == null || dgvSearch.DataSource == null)
            {
                mdtbhSearchGood.Focus();
                return;
            }
            // Current is the row under the selection, since the grid selects whole rows.
            Item item = (Item)((BindingSource)dgvSearch.DataSource).Current;

            // Clears the display-only values filled in for the list before the item is passed on
            // with empty search text.
            item.SpecialName = string.Empty;
            item.PriceOut = 0;
            item.Quantity = 0;
            SelectGood_v2(item, "", true);

            // Totals are refreshed after the good is added.
            LabelSum();
        }

        private void LabelSum()
        {
            // All three labels use two decimals. The VAT total sums only entries whose СумНал.Item
            // is a decimal: tax values of 10.5 and 4 plus one non-decimal entry give 14.50. If no
            // entry has a decimal, the label shows "БЕЗ НДС".
            lblTotalNotVat.Text = string.Format("{0:F2}",
                listGoods.Sum(X => X.СтТовБезНДС));
            if (listGoods.Any(x => x.СумНал.Item is decimal))
                lblTotalVat.Text = string.Format("{0:F2}",
                    listGoods.Where(x => x.СумНал.Item is decimal).Sum(X => (decimal)X.СумНал.Item));
            else
                lblTotalVat.Text = "БЕЗ НДС";
            lblTotal.Text = string.Format("{0:F2}",
                listGoods.Sum(X => X.СтТовУчНал));
        }

        /// <summary>
        /// Поиск быстрый по всем параметрам
        /// </summary>
        /// <param name="textSearch"></param>
        /// <returns></returns>
        bool SearchGood_v2(string textSearch)
        {
            // With empty text the lookup is skipped and the dictionary opens with no filter.
            if (string.IsNullOrWhiteSpace(textSearch))
                return OpenDictionaryGoods_v2();

            Item _item;
            // When Good_v3.Find fails, the dictionary opens with an empty filter rather than the
            // typed text.
            if (!Good_v3.Find(opData, out _item, textSearch))
            {
                return OpenDictionaryGoods_v2("");
            }
            if (_item.IsOpenDictionary)//полный ИТЕМ получить и выбрать
                return OpenDictionaryGoods_v2(textSearch);
            SelectGood_v2(_item, textSearch);
            return true;
        }

        /// <summary>
        /// Поиск только по кодам
        /// </summary>
        /// <param name="textSearch"></param>
        /// <returns></returns>
        bool SearchGood_v3(string textSearch)
        {
            // The same lookup as SearchGood_v2 but with no fallback: both "not found" and "needs
            // the dictionary" return false, and empty text is not checked first.
            Item _item;
            if (!Good_v3.Find(opData, out _item, textSearch))
            {
                return false;
            }
            if (_item.IsOpenDictionary)
                return false;
            SelectGood_v2(_item, textSearch);
            return true;
        }

        bool OpenDictionaryGoods_v2(string filter = "", bool isFilterQuantity = false, string specialFilter = "", bool isOpenAnalogs = true)
        {
            // Stays 0, so the dialog opens with no record preselected.
            int selectedID = 0;
            using (FDictionary fd = new FDictionary(filter, specialFilter, true)
            {
                TypeData = 2,
                PriceGroupID = opData.PriceGroupID,
                TypeChange = 5,
                ObjectID = opData.Object.ID,
                TypeOperation = opData.TypeOperation,
                IsFilterQuantity = isFilterQuantity,
                selectedRecordId = selectedID,
                isOpenFront = true
            })
            {
                // The dialog is modal, owned by this form and kept topmost; the using block
                // disposes it on every path.
                fd.TopMost = true;
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    // Selections in bsSelect take priority; only when it is empty are
                    // selectedItems read, each cast to Good_v3 and wrapped in a new Item.
                    if (fd.bsSelect.Count > 0)
                    {
                        foreach (Item item in fd.bsSelect)
                            SelectGood_v2(item, filter,
                                isOpenAnalogs);
                    }
                    else
                    {
                        var e = fd.selectedItems;
                        // Pressing OK with nothing selected still returns false.
                        if (e == null || e.Count == 0)
                            return false;

                        foreach (var ie in e)
                        {
                            Good_v3 v = (Good_v3)ie;
                            Item item = new Item(v);
                            SelectGood_v2(item, filter, isOpenAnalogs);
                        }
                    }
                    // True only after OK with at least one good selected; a cancelled dialog falls
                    // through to false.
                    return true;
                }
            }
            return false;
        }
    }
}
