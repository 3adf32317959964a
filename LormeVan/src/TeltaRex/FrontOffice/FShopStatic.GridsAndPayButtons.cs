/*
 * Builds the two grids of the front-office sale screen and manages its payment and settlement
 * buttons. The operations grid and the orders grid are both rebuilt from code. Each gets a context
 * menu whose item names equal column names, so an Opening handler can copy column visibility into
 * check marks and a Click handler can flip it. Payment buttons are stacked one per absolute-height
 * row in tlpPaymentType, and the first row of tlpRightPanel grows or shrinks along with them. The
 * settlement button exists only when settlement modes are available, and it opens a modal
 * settlement form only for a named partner with an object chosen.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        /// <summary>
        /// Rebuilds every column of the operations grid from scratch, in a fixed order. Each
        /// column's DataPropertyName equals its Name, so one string serves for data binding, for
        /// the menu item name and for the Columns[...] lookups in the menu handlers. Every menu
        /// item except RowHeader must therefore carry the Name of a column that was added here.
        /// </summary>
        private void PreparingDataGridOperations()
        {
            // A fresh menu is created on each call. Its Opening handler resets every check mark
            // from the grid's current state just before the menu is shown, so the marks never have
            // to be kept in sync elsewhere.
            cmsOperations = new ContextMenuStrip();

            cmsOperations.Opening -= cmsVisibleColumnDataGridView_Opening;
            cmsOperations.Opening += cmsVisibleColumnDataGridView_Opening;

            // Old columns are removed first so that a repeated call does not add a second column
            // under the same name.
            dgvOperation.Columns.Clear();

            // The marking-sign column is added only for the Russia country setting (see the
            // country check below). It is hidden by default and drawn with a dark background and
            // white text.
            var columnMarkSign = new DataGridViewTextBoxColumn()
            {
                HeaderText = "⚠️",
                Name = "MarkSign",
                DataPropertyName = "MarkSign",
                ToolTipText = Lang.ПризнакМаркируемогоТовар,
                DisplayIndex = 0,
                Visible = false,
                Width = 25,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
            };

            columnMarkSign.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnMarkSign.DefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
            columnMarkSign.DefaultCellStyle.ForeColor = Color.White;

            var columnCode = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.Code,
                Name = "Code",
                DataPropertyName = "Code",
                DisplayIndex = 1,
                Visible = false,
                Width = 70
            };

            var columnArticle = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.Артикул,
                Name = "Article",
                DataPropertyName = "Article",
                DisplayIndex = 2,
                Visible = false,
                Width = 85
            };
            // This is the plain name column and the only name variant visible by default. The
            // NameWithNote and NameWithArticle columns below are alternatives that the user can
            // switch on.
            var columnName = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.DisplayName,
                Name = "DisplayName",
                DataPropertyName = "DisplayName",
                DisplayIndex = 3,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            // This name-plus-note variant wraps its text. Turning it on in the menu makes the
            // click handler set a row template height of 38.
            var columnWithNote = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.DisplayName,
                Name = "NameWithNote",
                DataPropertyName = "NameWithNote",
                DisplayIndex = 4,
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            columnWithNote.DefaultCellStyle.Font = new Font("Century Gothic", 8.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 204);
            columnWithNote.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            columnWithNote.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // This name-plus-article variant has the same wrapping style and also leads to a row
            // template height of 38 when toggled.
            var columnWithArticle = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.DisplayName,
                Name = "NameWithArticle",
                DataPropertyName = "NameWithArticle",
                DisplayIndex = 5,
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            columnWithArticle.DefaultCellStyle.Font = new Font("Century Gothic", 8.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 204);
            columnWithArticle.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            columnWithArticle.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var columnHarKa = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.ХарКа,
                Name = "AttributeValue",
                DataPropertyName = "AttributeValue",
                DisplayIndex = 6,
                Width = 100,
                Visible = false
            };

            var columnMeasure = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.ЕдИзм,
                Name = "Measure",
                DataPropertyName = "Measure",
                DisplayIndex = 7,
                Width = 70,
                Visible = false
            };
            var columnQuantity = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.КолВо,
                Name = "Quantity",
                DataPropertyName = "Quantity",
                DisplayIndex = 8,
                Width = 60,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            // The N3 format shows three decimals, so 1.5 appears as 1.500 with the separators of
            // the current culture. With NullValue set to null, a null quantity shows as an empty
            // cell.
            columnQuantity.DefaultCellStyle.Format = "N3";
            columnQuantity.DefaultCellStyle.NullValue = null;
            columnQuantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            var columnRealQuantity = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.Доступно,
                Name = "RealQuantity",
                DataPropertyName = "RealQuantity",
                DisplayIndex = 9,
                Width = 80,
                Visible = !Configuration_v2.GetBool("HideRealQuantity", false),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            columnRealQuantity.DefaultCellStyle.Format = "N3";
            columnRealQuantity.DefaultCellStyle.NullValue = null;
            columnRealQuantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            var columnPrice = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.Price,
                Name = "PriceOut",
                DataPropertyName = "PriceOut",
                DisplayIndex = 10,
                Width = 60,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            // The N2 format shows two decimals, so 12.5 appears as 12.50.
            columnPrice.DefaultCellStyle.Format = "N2";
            columnPrice.DefaultCellStyle.NullValue = null;
            columnPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            var columnDiscountPercent = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.Discount,
                Name = "Discount",
                DataPropertyName = "Discount",
                DisplayIndex = 11,
                Width = 60,
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            // Unlike the other numeric columns, this one sets no alignment, so it keeps the grid's
            // default.
            columnDiscountPercent.DefaultCellStyle.Format = "N2";
            columnDiscountPercent.DefaultCellStyle.NullValue = null;

            var columnTotal = new DataGridViewTextBoxColumn()
            {
                HeaderText = Lang.СтТь,
                Name = "GoodTotal",
                DataPropertyName = "GoodTotal",
                DisplayIndex = 12,
                Width = 80,
                MinimumWidth = 80,
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            columnTotal.DefaultCellStyle.Format = "N2";
            columnTotal.DefaultCellStyle.NullValue = null;
            columnTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // This wrapped two-line total column is hidden by default. Its menu label lists the
            // values it combines, and toggling it sets the row template height to 38.
            var columnSpecialTotal = new DataGridViewTextBoxColumn()
            {
                HeaderText = "Стоимость",
                Name = "TotalSpecial",
                DataPropertyName = "TotalSpecial",
                DisplayIndex = 13,
                Width = 140,
                Visible = false
            };
            columnSpecialTotal.DefaultCellStyle.Font = new Font("Century Gothic", 8.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 204);
            columnSpecialTotal.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            columnSpecialTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // This three-line variant shares DisplayIndex 13 with the two-line total. Toggling it
            // sets the row template height to 50.
            var columnSpecialTotalWithDiacount = new DataGridViewTextBoxColumn()
            {
                HeaderText = "Стоимость",
                Name = "TotalSpecialWithDiscount",
                DataPropertyName = "TotalSpecialWithDiscount",
                DisplayIndex = 13,
                Width = 140,
                Visible = false
            };
            columnSpecialTotalWithDiacount.DefaultCellStyle.Font = new Font("Century Gothic", 8.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 204);
            columnSpecialTotalWithDiacount.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            columnSpecialTotalWithDiacount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The marking-sign column and its menu item exist only for this country. For other
            // countries, no MarkSign column or menu entry is created at all.
            if (CurrentSettings_v2.Country == (int)LormeVan.Plugins.ECountry.Russia)
            {
                dgvOperation.Columns.Add(columnMarkSign);
                AddItemContextMenu(columnMarkSign.Name, columnMarkSign.HeaderText);
            }

            dgvOperation.Columns.Add(columnCode);
            AddItemContextMenu(columnCode.Name, columnCode.HeaderText);

            dgvOperation.Columns.Add(columnArticle);
            AddItemContextMenu(columnArticle.Name, columnArticle.HeaderText);

            // The composite columns get descriptive menu labels instead of their header text,
            // because several columns share the same header. Menu items appear in the order the
            // columns are added.
            dgvOperation.Columns.Add(columnWithNote);
            AddItemContextMenu(columnWithNote.Name, "Наименование|Примечание");

            dgvOperation.Columns.Add(columnWithArticle);
            AddItemContextMenu(columnWithArticle.Name, "Наименование|Артикул");

            dgvOperation.Columns.Add(columnName);
            AddItemContextMenu(columnName.Name, columnName.HeaderText);

            dgvOperation.Columns.Add(columnHarKa);
            AddItemContextMenu(columnHarKa.Name, columnHarKa.HeaderText);

            dgvOperation.Columns.Add(columnMeasure);
            AddItemContextMenu(columnMeasure.Name, columnMeasure.HeaderText);

            dgvOperation.Columns.Add(columnQuantity);
            AddItemContextMenu(columnQuantity.Name, columnQuantity.HeaderText);

            dgvOperation.Columns.Add(columnRealQuantity);
            AddItemContextMenu(columnRealQuantity.Name, columnRealQuantity.HeaderText);

            dgvOperation.Columns.Add(columnPrice);
            AddItemContextMenu(columnPrice.Name, columnPrice.HeaderText);

            dgvOperation.Columns.Add(columnDiscountPercent);
            AddItemContextMenu(columnDiscountPercent.Name, columnDiscountPercent.HeaderText);

            dgvOperation.Columns.Add(columnTotal);
            AddItemContextMenu(columnTotal.Name, columnTotal.HeaderText);

            dgvOperation.Columns.Add(columnSpecialTotal);
            AddItemContextMenu(columnSpecialTotal.Name, "Кол-во|Ед.изм.|Цена со скидкой|Итог (2 строки)");

            dgvOperation.Columns.Add(columnSpecialTotalWithDiacount);
            AddItemContextMenu(columnSpecialTotalWithDiacount.Name, "Кол-во|Ед.изм.|Цена без скидки|Скидка|Итог (3 строки)");

            // RowHeader is a menu item with no matching column. Both the Opening and Click
            // handlers test for this name first and switch the grid's row headers instead.
            cmsOperations.Items.Add("RowHeader").Name = "RowHeader";
            cmsOperations.Items["RowHeader"].Click += cmsVisibleColumnDataGridView_Click;
            cmsOperations.Items["RowHeader"].Text = Lang.Нумерация;
        }

        /// <summary>
        /// Sets up the orders grid. Because AutoGenerateColumns is off, binding shows only the
        /// columns added here. Unlike the operations grid, its columns are not cleared first.
        /// </summary>
        private void PreparingDataGridOrders()
        {
            dgvOrders.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn columnDocStatusInfo = new DataGridViewTextBoxColumn();
            columnDocStatusInfo.Name = "colOrderDocStatusInfo";
            columnDocStatusInfo.HeaderText = Lang.Заказ;
            columnDocStatusInfo.MinimumWidth = 100;

            columnDocStatusInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnDocStatusInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            columnDocStatusInfo.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            columnDocStatusInfo.DataPropertyName = "DocStatusInfo";
            columnDocStatusInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            columnDocStatusInfo.Visible = true;

            dgvOrders.Columns.Add(columnDocStatusInfo);

            // The second order number column is hidden by default and is one of the three columns
            // the orders menu can toggle.
            DataGridViewTextBoxColumn columnSecondNumber = new DataGridViewTextBoxColumn();
            columnSecondNumber.Name = "colOrderSecondNumber";
            columnSecondNumber.HeaderText = $"#{Lang.Заказ}";
            columnSecondNumber.MinimumWidth = 100;

            columnSecondNumber.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnSecondNumber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            columnSecondNumber.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            columnSecondNumber.DataPropertyName = "SecondDocStatusInfo";
            columnSecondNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            columnSecondNumber.Visible = false;

            dgvOrders.Columns.Add(columnSecondNumber);

            var columnClientInfo = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderClientInfo",
                HeaderText = Lang.Клиент,
                DataPropertyName = "ClientInfo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = true
            };

            columnClientInfo.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnClientInfo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnClientInfo.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvOrders.Columns.Add(columnClientInfo);

            var columnDiliveryDate = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderDeliveryDateInfo",
                HeaderText = Lang.ДоставкаОтДо,
                DataPropertyName = "DeliveryDateInfo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                Visible = true
            };

            columnDiliveryDate.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnDiliveryDate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnDiliveryDate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvOrders.Columns.Add(columnDiliveryDate);

            // The address and note columns use Fill sizing, so they share whatever width the
            // auto-sized columns leave.
            var columnAddress = new DataGridViewTextBoxColumn()
            {
                Name = "colOrderAddress",
                HeaderText = Lang.Address,
                DataPropertyName = "Address",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Visible = true
            };
            columnAddress.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvOrders.Columns.Add(columnAddress);

            DataGridViewTextBoxColumn columnNote = new DataGridViewTextBoxColumn();
            columnNote.Name = "colOrderNote";
            columnNote.HeaderText = Lang.Note;
            columnNote.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            columnNote.DataPropertyName = "Note";
            columnNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

            dgvOrders.Columns.Add(columnNote);

            // The Opening handler refreshes the check marks from the current column visibility
            // each time the menu is shown.
            cmsOrders = new System.Windows.Forms.ContextMenuStrip();

            cmsOrders.Opening += cmsOrders_Opening;

            // Only the status, second number and note columns get menu items. The client, delivery
            // date and address columns cannot be hidden through this menu.
            foreach (DataGridViewColumn item in dgvOrders.Columns)
            {
                switch (item.Name)
                {
                    case "colOrderSecondNumber":
                    case "colOrderDocStatusInfo":
                    case "colOrderNote":
                        // The item's Name is the column name, which cmsOrders_Click and
                        // cmsOrders_Opening use to find the column. Its visible text becomes the
                        // header text.
                        cmsOrders.Items.Add(item.Name).Name = item.Name;
                        cmsOrders.Items[item.Name].Click += cmsOrders_Click;
                        cmsOrders.Items[item.Name].Text = item.HeaderText;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A checked item means its payment button is currently shown, so the click removes that
        /// button. An unchecked item gets checked and its button is added. The button is found by
        /// matching its Tag to the item's Tag, because AddPaymentButton stores the payment id in
        /// the button's Tag.
        /// </summary>
        private void cmsDesignPayButtons_Click(object sender, EventArgs e)
        {
            var tsmi = (ToolStripMenuItem)sender;

            if (tsmi.Checked)
            {
                var buttonToDelete = tlpPaymentType.Controls.OfType<Button>().FirstOrDefault(b => Convert.ToInt32(b.Tag) == Convert.ToInt32(tsmi.Tag));

                if (buttonToDelete == null) return;

                // The control and the row style are removed at the same index. This works because
                // AddPaymentButton always adds one row style and puts one button into that new
                // last row, so the two lists stay in step.
                var buttonIndex = tlpPaymentType.Controls.IndexOf(buttonToDelete);

                tlpPaymentType.Controls.RemoveAt(buttonIndex);
                tlpPaymentType.RowStyles.RemoveAt(buttonIndex);
                buttonToDelete.Dispose();

                // Moves the remaining buttons up so that their row matches their control index.
                // For example, with buttons tagged 2, 4 and 5 in rows 0, 1 and 2, removing 4 moves
                // button 5 to row 1. Buttons tagged 1 or 3 keep their current row.
                for (int i = 0; i < tlpPaymentType.Controls.Count; i++)
                {
                    var button = (Button)tlpPaymentType.Controls[i];

                    if (Convert.ToInt32(button.Tag) != 1 && Convert.ToInt32(button.Tag) != 3) tlpPaymentType.SetRow(button, i);
                }

                // The right panel's first row shrinks by a fixed 56 pixels for the removed button.
                tlpRightPanel.RowStyles[0].Height -= 56;
            }
            else
            {
                // The new button takes the menu item's tag as its payment id and the item's text
                // as its caption.
                tsmi.Checked = true;
                AddPaymentButton(Convert.ToInt32(tsmi.Tag), tsmi.Text);
            }
        }

        /// <summary>
        /// Adds the settlement button only when FSettlement reports at least one available mode.
        /// Otherwise btnSettlement stays null, and the other settlement methods check for that.
        /// </summary>
        private void AddSettlementButtons()
        {
            if (LormeVan.Modules.FrontOffice.FSettlement.AvailableModes().Count == 0) return;

            // The button starts hidden. This method does not make it visible.
            btnSettlement = new ButtonNotFocus()
            {
                Name = "btnSettlement",
                Size = new Size(75, 69),
                Margin = new Padding(0),
                Visible = false,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(64, 64, 64),
                Cursor = Cursors.Hand,
                UseVisualStyleBackColor = false,
                Image = Properties.Resources.ReceiptWhite32,
            };
            btnSettlement.FlatAppearance.BorderColor = Color.DimGray;
            btnSettlement.FlatAppearance.MouseDownBackColor = Color.FromArgb(24, 24, 24);
            btnSettlement.FlatAppearance.MouseOverBackColor = Color.DimGray;
            btnSettlement.Click += btnSettlement_Click;
            flpBottomButtons.Controls.Add(btnSettlement);

            // Places the button just before lblWeight in the bottom flow panel. If lblWeight is
            // not in that panel, the button stays at the end where Controls.Add put it.
            var newBalanceIndex = flpBottomButtons.Controls.IndexOf(lblWeight);
            if (newBalanceIndex >= 0)
                flpBottomButtons.Controls.SetChildIndex(btnSettlement, newBalanceIndex);

            // The tooltip is set right away from the current partner.
            UpdateSettlementButton();
        }

        /// <summary>
        /// The named-partner check runs before the null check, so a click warns about the partner
        /// even when no button was created. OpenSettlement repeats both of its own checks
        /// afterwards.
        /// </summary>
        private void btnSettlement_Click(object sender, EventArgs e)
        {
            if (!SettlementDocs.IsNamedPartner(opData.Partner))
            {
                MessageFront.Show("Выберите именного покупателя. Клиент по умолчанию для кредита, аванса и предоплаты не подходит.", "", "", "Понятно", "");

                return;
            }

            if (btnSettlement == null) return;

            OpenSettlement();
        }

        /// <summary>
        /// Switches the tooltip between describing the settlement actions and asking for a named
        /// buyer, depending on the current partner. It does nothing when the button was never
        /// created.
        /// </summary>
        private void UpdateSettlementButton()
        {
            if (btnSettlement == null) return;

            var partnerIsNamed = SettlementDocs.IsNamedPartner(opData.Partner);
            ttMain.SetToolTip(btnSettlement, partnerIsNamed ? "Оплата кредита, прием аванса, выдача товара" : "Выберите именного покупателя. Клиент по умолчанию для кредита, аванса и предоплаты не подходит.");
        }

        /// <summary>
        /// Requires both a named partner and a selected object before the settlement form opens.
        /// Each failed check shows its own message and returns.
        /// </summary>
        private void OpenSettlement()
        {
            if (!SettlementDocs.IsNamedPartner(opData.Partner))
            {
                MessageFront.Show("Выберите покупателя. Для кредита, аванса и предоплаты клиент по умолчанию не подходит.", "", "", "Понятно", "");
                return;
            }

            if (opData.Object == null)
            {
                MessageFront.Show("Не выбран объект.", "", "", "Понятно", "");
                return;
            }

            // The form is shown modally and disposed when the using block ends.
            using (var frm = new LormeVan.Modules.FrontOffice.FSettlement(opData))
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                // Only after the dialog returns OK, and only when the current operation has no
                // lines, the partner is switched back to the default partner through CheckPartner.
                if (bsCurrentOperation.Count == 0) CheckPartner(opData.defaultPartner);
            }
        }

        /// <summary>
        /// Adds one payment button per payment id. The name key blocks duplicates, so a second call
        /// with id 2 finds btnPayType2 and returns without changing anything.
        /// </summary>
        private void AddPaymentButton(int payId, string text)
        {
            if (tlpPaymentType.Controls.ContainsKey(String.Format("btnPayType{0}", payId))) return;

            ButtonNotFocus btnCash = new ButtonNotFocus()
            {
                FlatStyle = System.Windows.Forms.FlatStyle.Flat,
                BackColor = System.Drawing.Color.Goldenrod,
                Margin = new System.Windows.Forms.Padding(0),
                Font = new Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 204),
                Name = String.Format("btnPayType{0}", payId),
                Tag = payId,
                Text = text,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Visible = true,
                Cursor = Cursors.Hand
            };

            btnCash.FlatAppearance.BorderColor = Color.White;
            
            // Removing each handler before adding it keeps each event subscribed exactly once on
            // this button.
            btnCash.Click -= btnPay_Click;
            btnCash.Click += btnPay_Click;

            btnCash.MouseDown -= btnPayCash_MouseDown;
            btnCash.MouseDown += btnPayCash_MouseDown;

            // Each button gets its own absolute row of mdNumPad.SizeButtons height. The button
            // then goes into that new last row, at index RowStyles.Count - 1.
            tlpPaymentType.RowStyles.Add(new RowStyle()
            {
                Height = mdNumPad.SizeButtons,
                SizeType = SizeType.Absolute
            });

            tlpPaymentType.Controls.Add(btnCash, 0, tlpPaymentType.RowStyles.Count - 1);
            // The right panel's first row grows by the same button height, so the enlarged payment
            // table fits.
            tlpRightPanel.RowStyles[0].Height += mdNumPad.SizeButtons;
         }

        /// <summary>
        /// For RowHeader, the click only switches the grid's row headers. For any column, it flips
        /// that column's visibility and then resets the grid style based on which column was
        /// clicked, whichever way the column was switched.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Click(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Name == "RowHeader")
            {
                dgvOperation.RowHeadersVisible = !dgvOperation.RowHeadersVisible;
            }
            else
            {
                dgvOperation.Columns[(sender as ToolStripMenuItem).Name].Visible = !dgvOperation.Columns[(sender as ToolStripMenuItem).Name].Visible;
                switch ((sender as ToolStripMenuItem).Name)
                {
                    case "TotalSpecial":
                    case "NameWithNote":
                    case "NameWithArticle":
                        // The two-line columns remove the cell borders and use a row template
                        // height of 38. The three-line total uses 50. Any other column brings back
                        // single borders and sets the row template height equal to the column
                        // header height.
                        dgvOperation.CellBorderStyle = DataGridViewCellBorderStyle.None;
                        dgvOperation.RowTemplate.Height = 38;
                        // RowTemplate changes apply only to rows created later, which is why each
                        // branch tells the user a restart is needed for the column style to take
                        // effect.
                        MessageFront.Show(string.Format(Lang.ДляПримененияСтиляКолонкиТребуетсяПерезапускаФронтЧасти, (sender as ToolStripMenuItem).Text), "", "", "Понятно", "");
                        break;
                    case "TotalSpecialWithDiscount":
                        dgvOperation.CellBorderStyle = DataGridViewCellBorderStyle.None;
                        dgvOperation.RowTemplate.Height = 50;
                        MessageFront.Show(string.Format(Lang.ДляПримененияСтиляКолонкиТребуетсяПерезапускаФронтЧасти, (sender as ToolStripMenuItem).Text), "", "", "Понятно", "");
                        break;
                    default:
                        dgvOperation.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                        dgvOperation.RowTemplate.Height = dgvOperation.ColumnHeadersHeight;
                        MessageFront.Show(string.Format(Lang.ДляПримененияСтиляКолонкиТребуетсяПерезапускаФронтЧасти, (sender as ToolStripMenuItem).Text), "", "", "Понятно", "");
                        break;
                }
            }
        }

        /// <summary>
        /// Every item in this menu was created through Items.Add(string), so casting each one to
        /// ToolStripMenuItem in the foreach works. Each column item is checked according to the
        /// visibility of the column with the same name.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripMenuItem item in cmsOperations.Items)
            {
                if (item.Name == "RowHeader")
                {
                    item.Checked = dgvOperation.RowHeadersVisible;
                }
                else
                {
                    item.Checked = dgvOperation.Columns[item.Name].Visible;
                }
            }
        }

        /// <summary>
        /// The check marks follow the current visibility of the three toggleable order columns.
        /// </summary>
        private void cmsOrders_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripMenuItem item in cmsOrders.Items)
            {
                item.Checked = dgvOrders.Columns[item.Name].Visible;
            }
        }

        /// <summary>
        /// Flips the visibility of the order column whose name matches the clicked item.
        /// </summary>
        private void cmsOrders_Click(object sender, EventArgs e)
        {
            dgvOrders.Columns[(sender as ToolStripMenuItem).Name].Visible = !dgvOrders.Columns[(sender as ToolStripMenuItem).Name].Visible;
        }

        /// <summary>
        /// A MenuTemplate setting greater than zero sends the request to the menu-based good button
        /// builder. Zero or less uses CreateButtonsGood_v2. Both receive the same group id and
        /// favourites flag.
        /// </summary>
        private void CreateButtonsGoodCommon(int groupID, bool isFavourites = false)
        {
            if (CurrentSettings_v2.MenuTemplate > 0)
            {
                CreateButtonsGoodMenu(groupID, isFavourites);
                return;
            }

            CreateButtonsGood_v2(groupID, isFavourites);
        }
    }
}
