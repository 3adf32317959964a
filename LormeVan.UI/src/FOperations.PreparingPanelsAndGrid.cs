using LormeVan.BusinesLogic;
using LormeVan.Resources;
using ClosedXML.Excel;
using Krypton.Navigator;
using Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FOperations : Form
    {
        /// <summary>
        /// Shows the options strip and its checkboxes for the current document type. Only
        /// SpecialCosts and Inventory show anything; every other type ends with the whole strip
        /// hidden.
        /// </summary>
        private void PreparingPanelOptions(bool isSpecial = false)
        {
            // Hide and clear everything first so the method gives the same result however often it
            // is called. The switch below only turns options back on.
            this.flpOptions.Visible = false;
            this.chbFullInventory.Visible = false;
            this.chbMarksInventory.Visible = false;
            this.chbChangePrice.Visible = false;
            this.chbFastCreateGood.Visible = false;
            this.chbChangePrice.Checked = false;

            switch (this.opData.OperType)
            {
                case ECodeOperationType.WriteOff:
                    this.flpOptions.Visible = isSpecial;
                    this.chbChangePrice.Visible = isSpecial;
                    // Checked is set even when isSpecial is false. In that case SpecialCosts keeps
                    // the price-change option on while its checkbox stays hidden.
                    this.chbChangePrice.Checked = true;
                    break;

                // Inventory shows all four options but leaves chbChangePrice unchecked after the
                // reset above.
                case ECodeOperationType.Inventory:
                    this.flpOptions.Visible = true;
                    this.chbFullInventory.Visible = true;
                    this.chbMarksInventory.Visible = true;
                    this.chbChangePrice.Visible = true;
                    this.chbFastCreateGood.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Shows, hides and collapses the header panels and fields for the current document type.
        /// It assumes the designer layout has at least six rows in tlpCommonData and five in
        /// tlpAdvData.
        /// </summary>
        private void PreparingPanelOperation()
        {
            switch (this.opData.OperType)
            {
                case ECodeOperationType.Inventory:
                case ECodeOperationType.TransferGoods:
                case ECodeOperationType.Production:
                case ECodeOperationType.ReturnVending:
                    this.chbPartner.Visible = false;
                    // A row is collapsed by giving it zero height rather than hiding its controls,
                    // so the table does not keep the empty space.
                    this.tlpCommonData.RowStyles[0].Height = 0F;
                    this.ktbPartner.Visible = false;
                    // Height is read as pixels only when SizeType is Absolute, so rows 1 and 5 are
                    // switched to Absolute before being set to 0.
                    this.tlpCommonData.RowStyles[1].SizeType = SizeType.Absolute;
                    this.tlpCommonData.RowStyles[1].Height = 0F;
                    this.tlpCommonData.RowStyles[4].Height = 0F;
                    this.tlpCommonData.RowStyles[5].SizeType = SizeType.Absolute;
                    this.tlpCommonData.RowStyles[5].Height = 0F;
                    // Production is posted only with the object it goes to (FOperations.SaveApplyClick.cs), so its "В объект" row stays.
                    if (this.opData.OperType == ECodeOperationType.Production)
                    {
                        this.tlpCommonData.RowStyles[4].Height = 20F;
                        this.tlpCommonData.RowStyles[5].SizeType = SizeType.AutoSize;
                        this.lblTransferObject.Visible = this.ktbTransferObject.Visible = true;
                    }
                    this.tlpCommon.ColumnStyles[1].Width = 0F;
                    this.tlpAdvData.Visible = false;
                    // The lower grid panel stays open only for Productions and TransferGoods.
                    // Inventory and ReturnVending work with the main grid alone.
                    this.scMain.Panel2Collapsed = (this.opData.OperType != ECodeOperationType.Production) && (this.opData.OperType != ECodeOperationType.TransferGoods);
                    // Productions uses row-header selection in the sub grid so single cells can be
                    // selected and edited. TransferGoods selects whole rows.
                    this.dgvSubOperation.SelectionMode = this.opData.OperType == ECodeOperationType.Production ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
                    this.khgGridOperations.HeaderVisiblePrimary = this.opData.OperType == ECodeOperationType.Production || this.opData.OperType == ECodeOperationType.TransferGoods;
                    this.khgGridSubOperations.HeaderVisiblePrimary = this.opData.OperType == ECodeOperationType.Production || this.opData.OperType == ECodeOperationType.TransferGoods;
                    // Headers are visible only for Productions and TransferGoods, so the second
                    // heading in each pair is the TransferGoods one.
                    this.khgGridOperations.ValuesPrimary.Heading = this.opData.OperType == ECodeOperationType.Production ? Lang.Составляющие : Lang.RecipesGood;
                    this.khgGridSubOperations.ValuesPrimary.Heading = this.opData.OperType == ECodeOperationType.Production ? Lang.Результат : Lang.Ингредиенты;
                    this.bshgSubOpTotalMargin.Visible = this.opData.OperType == ECodeOperationType.Production;
                    this.flpOptions.Visible = this.opData.OperType == ECodeOperationType.Inventory;
                    this.bshgGroupsInventory.Visible = this.opData.OperType == ECodeOperationType.Inventory;
                    // With FullInventory off in the configuration, the full-inventory option is
                    // forced off and locked. This also applies to the other types in this group,
                    // where the checkbox may not be shown.
                    if (!Configuration_v2.GetBool("FullInventory", false))
                    {
                        this.chbFullInventory.Checked = false;
                        this.chbFullInventory.Enabled = false;
                    }
                    break;

                case ECodeOperationType.MoveReturn:
                case ECodeOperationType.CommitReturn:
                    this.chbPartner.Visible = false;
                    this.tlpCommonData.RowStyles[0].Height = 0F;
                    this.ktbPartner.Visible = false;
                    this.tlpCommonData.RowStyles[1].SizeType = SizeType.Absolute;
                    this.tlpCommonData.RowStyles[1].Height = 0F;
                    this.lblUser.Visible = false;
                    this.ktbUser.Visible = false;
                    this.lblDocInDate.Visible = false;
                    this.kdtpDocInDate.Visible = false;
                    // Rows 0, 1, 3 and 4 are collapsed. Row 2 stays visible and holds the outgoing
                    // note field relabelled below.
                    this.tlpAdvData.RowStyles[0].Height = 0F;
                    this.tlpAdvData.RowStyles[1].Height = 0F;
                    this.tlpAdvData.RowStyles[3].Height = 0F;
                    this.tlpAdvData.RowStyles[4].Height = 0F;
                    this.lblDocInNote.Text = Lang.ИсходящийТТН;
                    this.lblTransferObject.Visible = true;
                    this.ktbTransferObject.Visible = true;
                    break;

                case ECodeOperationType.WriteOff:
                    this.tlpAdvData.RowStyles[0].Height = 0F;
                    this.ktbUser.Visible = false;
                    this.tlpAdvData.RowStyles[1].SizeType = SizeType.Absolute;
                    this.tlpAdvData.RowStyles[1].Height = 0F;
                    this.tsmiCreateAttribute.Visible = true;
                    // Attribute selection is offered only when WorkMethod is 1. Attribute creation
                    // is offered for every SpecialCosts document.
                    this.bshgSelectAttribute.Visible = CurrentSettings_v2.WorkMethod == 1;
                    break;

                case ECodeOperationType.RefundClient:
                case ECodeOperationType.Transfer:
                case ECodeOperationType.Expense:
                    this.tlpCommon.ColumnStyles[1].Width = 0F;
                    this.tlpAdvData.Visible = false;
                    break;

                case ECodeOperationType.Prepay:
                    this.tsddbPriceGroup.Enabled = true;
                    this.tlpCommon.ColumnStyles[1].Width = 0F;
                    this.tlpAdvData.Visible = false;
                    // Unlike most flags here, Prepay defaults to true, so the prepay button shows
                    // unless the setting turns it off.
                    this.bshgChangePrepay.Visible = Configuration_v2.GetBool("Prepay", true);
                    break;

                case ECodeOperationType.Invoice:
                case ECodeOperationType.RequestSupplier:
                    this.tsddbPriceGroup.Enabled = true;
                    this.bshgReceiptEmailSMS.Visible = true;
                    this.lblDocInNote.Text = Lang.ИсходящийТТН;
                    this.lblDocInNote.Visible = true;
                    this.lblDocInDate.Text = Lang.ОтгрузитьДо;
                    this.lblDocInDate.Visible = true;
                    this.ktbDocInNote.Visible = true;
                    this.kdtpDocInDate.Visible = true;
                    break;

                case ECodeOperationType.OrderClient:
                    this.tsddbPriceGroup.Enabled = true;
                    this.lblDocInNote.Visible = false;
                    this.lblDocInDate.Visible = false;
                    this.ktbDocInNote.Visible = false;
                    this.kdtpDocInDate.Visible = false;
                    break;

                case ECodeOperationType.ShiftEvaluation:
                    this.tsddbPriceGroup.Enabled = true;
                    this.lblUser.Visible = false;
                    this.ktbUser.Visible = false;
                    this.tlpAdvData.RowStyles[0].Height = 0F;
                    this.tlpAdvData.RowStyles[1].Height = 0F;
                    this.tlpAdvData.ColumnStyles[0].Width = 0F;
                    this.lblDocInNote.Visible = false;
                    this.lblDocInDate.Visible = true;
                    this.ktbDocInNote.Visible = false;
                    this.kdtpDocInDate.Visible = true;
                    return;

                // Types without their own case lose the incoming document note and date fields.
                default:
                    this.lblDocInNote.Visible = false;
                    this.lblDocInDate.Visible = false;
                    this.ktbDocInNote.Visible = false;
                    this.kdtpDocInDate.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Sets captions, order, number formats, visibility and editability of every column in one
        /// goods grid. For the main grid it also fills the column-visibility menu. Inside the loop,
        /// break means the column gets its read-only state stored in Tag and a menu entry. Continue
        /// skips both, so the user cannot show that column again from the menu.
        /// </summary>
        private void LoadDesignDataGridView(DataGridView dgv)
        {
            // The sub grid is laid out only for Productions and TransferGoods. For other types it
            // is left untouched, and no separator or Order item is appended on that call.
            if ((object)dgv
                == (object)this.dgvSubOperation
               && this.opData.OperType != ECodeOperationType.Production
               && this.opData.OperType != ECodeOperationType.TransferGoods)
            {
                return;
            }

            foreach (DataGridViewColumn _dataGridViewColumn in dgv.Columns)
            {
                // Every column starts read-only. Only the cases below that set ReadOnly to false
                // or call GetStatusColumnReadOnly make a column editable.
                _dataGridViewColumn.ReadOnly = true;
                switch (_dataGridViewColumn.Name)
                {
                    case "MarkSign":
                        _dataGridViewColumn.HeaderText = "⚠\uFE0F";
                        _dataGridViewColumn.ToolTipText = Lang.ПризнакМаркируемогоТовар;
                        // DisplayIndex values are applied one at a time in collection order, and
                        // each assignment shifts the columns between the old and new position.
                        // Each value must also be below the grid's column count, or the setter
                        // throws.
                        _dataGridViewColumn.DisplayIndex = 0;
                        _dataGridViewColumn.Visible = false;
                        _dataGridViewColumn.Width = 25;
                        _dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;

                    case "Code":
                        _dataGridViewColumn.HeaderText = Lang.Code;
                        _dataGridViewColumn.DisplayIndex = 1;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "Article":
                        _dataGridViewColumn.HeaderText = Lang.Артикул;
                        _dataGridViewColumn.DisplayIndex = 2;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "Barcode":
                        _dataGridViewColumn.HeaderText = Lang.Barcode;
                        _dataGridViewColumn.DisplayIndex = 3;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "DisplayName":
                        _dataGridViewColumn.HeaderText = Lang.DisplayName;
                        _dataGridViewColumn.DisplayIndex = 4;
                        _dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        _dataGridViewColumn.ReadOnly = false;
                        break;

                    case "PrintName":
                        _dataGridViewColumn.HeaderText = Lang.PrintName;
                        _dataGridViewColumn.Visible = false;
                        // PrintName is never shown and never listed in the menu.
                        continue;

                    case "AttributeValue":
                        _dataGridViewColumn.HeaderText = Lang.Значение;
                        _dataGridViewColumn.DisplayIndex = 5;
                        _dataGridViewColumn.Width = 100;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "ExpirationDate":
                        _dataGridViewColumn.HeaderText = Lang.СрокГодности;
                        _dataGridViewColumn.DisplayIndex = 6;
                        _dataGridViewColumn.Width = 100;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "colOpen":
                    case "colSubOpen":
                        _dataGridViewColumn.HeaderText = string.Empty;
                        _dataGridViewColumn.DisplayIndex = 7;
                        // The open-row button column is shown only in the Productions sub grid. It
                        // is excluded from the menu in every grid.
                        if ((object)dgv
                            == (object)this.dgvSubOperation
                           && this.opData.OperType == ECodeOperationType.Production)
                        {
                            _dataGridViewColumn.Visible = true;
                        }
                        continue;

                    case "Measure":
                        _dataGridViewColumn.HeaderText = Lang.ЕдИзм;
                        _dataGridViewColumn.DisplayIndex = 8;
                        _dataGridViewColumn.Width = 40;
                        break;

                    case "MinQuantity":
                        _dataGridViewColumn.HeaderText = Lang.МинКолВо;
                        _dataGridViewColumn.DisplayIndex = 9;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.Width = 60;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "Quantity":
                        _dataGridViewColumn.HeaderText = Lang.КолВо;
                        _dataGridViewColumn.ReadOnly = false;
                        _dataGridViewColumn.DisplayIndex = 10;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Width = 70;
                        // ReturnVending hides the quantity column and keeps it out of the menu.
                        if ((ECodeOperationType)this.opData.TypeOperation == ECodeOperationType.ReturnVending)
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        break;

                    case "RealQuantity":
                        _dataGridViewColumn.HeaderText = "На объекте";
                        _dataGridViewColumn.DisplayIndex = 11;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Width = 70;
                        // Inside this nested switch, break only leaves the inner switch, while
                        // continue still jumps to the next column and skips Tag and the menu
                        // entry.
                        switch ((ECodeOperationType)this.opData.TypeOperation)
                        {
                            case ECodeOperationType.Inventory:
                            case ECodeOperationType.TransferGoods:
                            case ECodeOperationType.MoveReturn:
                            case ECodeOperationType.CommitReturn:
                            case ECodeOperationType.Production:
                            case ECodeOperationType.ReturnVending:
                                // In the sub grid, RealQuantity is hidden. The break here only
                                // leaves the inner switch.
                                if ((object)dgv
                                    == (object)this.dgvSubOperation)
                                {
                                    _dataGridViewColumn.Visible = false;
                                    break;
                                }
                                // With HideRealQuantity on, RealQuantity is both hidden and left
                                // out of the menu. Otherwise it shows on the main grid for these
                                // stock-movement types.
                                if (!Configuration_v2.GetBool("HideRealQuantity", false))
                                {
                                    _dataGridViewColumn.Visible = true;
                                }
                                else
                                {
                                    _dataGridViewColumn.Visible = false;
                                    continue;
                                }
                                break;

                            // For other document types RealQuantity is always hidden. It stays in
                            // the menu only when HideRealQuantity is off.
                            default:
                                if (!Configuration_v2.GetBool("HideRealQuantity", false))
                                {
                                    _dataGridViewColumn.Visible = false;
                                }
                                else
                                {
                                    _dataGridViewColumn.Visible = false;
                                    continue;
                                }
                                break;
                        }
                        break;

                    case "DifferenceQuantity":
                        _dataGridViewColumn.HeaderText = Lang.Разница;
                        _dataGridViewColumn.DisplayIndex = 12;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.ReadOnly = true;
                        // Difference is listed in the menu only for Inventory, where it starts
                        // hidden. Every other type drops it completely.
                        if (this.opData.OperType != ECodeOperationType.Inventory)
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        else
                        {
                            _dataGridViewColumn.Visible = false;
                        }
                        break;

                    case "RealRemoteQuantity":
                        _dataGridViewColumn.HeaderText = Lang.ВОбъекте;
                        _dataGridViewColumn.DisplayIndex = 13;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.ReadOnly = true;
                        // The remote quantity is offered only on the main grid for MoveReturn and
                        // CommitReturn, and only while HideRealQuantity is off.
                        switch ((ECodeOperationType)this.opData.TypeOperation)
                        {
                            case ECodeOperationType.MoveReturn:
                            case ECodeOperationType.CommitReturn:
                                if ((object)dgv
                                    == (object)this.dgvSubOperation)
                                {
                                    _dataGridViewColumn.Visible = false;
                                    continue;
                                }
                                _dataGridViewColumn.Visible = true;
                                if (Configuration_v2.GetBool("HideRealQuantity", false))
                                {
                                    _dataGridViewColumn.Visible = false;
                                    continue;
                                }
                                break;

                            default:
                                _dataGridViewColumn.Visible = false;
                                continue;
                        }
                        break;

                    case "VatInGroupName":
                        _dataGridViewColumn.HeaderText = "Вх. ставка НДС";
                        _dataGridViewColumn.DisplayIndex = 14;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "VatIn":
                        _dataGridViewColumn.HeaderText = Lang.БезНДСПриходная;
                        _dataGridViewColumn.DisplayIndex = 15;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, true);
                        // HideGoodPriceIn decides only whether the column is listed in the menu.
                        // The column starts hidden in both branches.
                        if (!Configuration_v2.GetBool("HideGoodPriceIn", false))
                        {
                            _dataGridViewColumn.Visible = false;
                        }
                        else
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        break;

                    case "PriceIn":
                        _dataGridViewColumn.HeaderText = Lang.ПриходнаяЦена;
                        _dataGridViewColumn.DisplayIndex = 16;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        // When purchase prices are hidden, the continue comes before the
                        // GetStatusColumnReadOnly call, so PriceIn stays read-only from the reset
                        // above.
                        if (Configuration_v2.GetBool("HideGoodPriceIn", false))
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, true);
                        break;

                    case "PriceInNotEdit":
                        _dataGridViewColumn.HeaderText = Lang.ПоследняяПриходная;
                        _dataGridViewColumn.DisplayIndex = 17;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        if (!Configuration_v2.GetBool("HideGoodPriceIn", false))
                        {
                            _dataGridViewColumn.Visible = false;
                        }
                        else
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        break;

                    case "PriceOut":
                        _dataGridViewColumn.HeaderText = Lang.ПродажнаяЦена;
                        _dataGridViewColumn.DisplayIndex = 18;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        // PriceOut is hidden in the sub grid, but its read-only state is still
                        // computed, and the ChangePrice setting is negated to give the fallback.
                        if ((object)dgv
                            == (object)this.dgvSubOperation)
                        {
                            _dataGridViewColumn.Visible = false;
                        }
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                        break;

                    case "PriceOutNotEdit":
                        _dataGridViewColumn.HeaderText = Lang.ЦенаДоИзменения;
                        _dataGridViewColumn.DisplayIndex = 19;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        // The price before the change is shown only for ReturnVending.
                        if ((ECodeOperationType)this.opData.TypeOperation == ECodeOperationType.ReturnVending)
                        {
                            _dataGridViewColumn.HeaderText = Lang.ЦенаДоИзменения;
                            _dataGridViewColumn.Visible = true;
                        }
                        else
                        {
                            _dataGridViewColumn.Visible = false;
                        }
                        break;

                    case "Discount":
                        _dataGridViewColumn.HeaderText = Lang.Discount;
                        _dataGridViewColumn.DisplayIndex = 20;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N2";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        // Discount is removed for stock-movement types. SpecialCosts relabels it
                        // as a markup, and its visibility there is whatever the column already
                        // had.
                        switch ((ECodeOperationType)this.opData.TypeOperation)
                        {
                            case ECodeOperationType.Inventory:
                            case ECodeOperationType.TransferGoods:
                            case ECodeOperationType.MoveReturn:
                            case ECodeOperationType.CommitReturn:
                            case ECodeOperationType.Production:
                            case ECodeOperationType.ReturnVending:
                                _dataGridViewColumn.Visible = false;
                                continue;

                            case ECodeOperationType.WriteOff:
                                _dataGridViewColumn.HeaderText = Lang.НаценкаССимволом;
                                _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                                break;

                            default:
                                _dataGridViewColumn.Visible = false;
                                _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                                break;
                        }
                        break;

                    case "PriceFirstSupplier":
                        _dataGridViewColumn.DisplayIndex = 21;
                        _dataGridViewColumn.HeaderText = Lang.ЦПП;
                        // The first-supplier price column exists only when Country is 1. Otherwise
                        // it is hidden and kept out of the menu.
                        if (CurrentSettings_v2.Country != 1)
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        else
                        {
                            // Only SpecialCosts and Invoice keep this column in the menu, both
                            // starting hidden. SpecialCosts makes it editable directly, without
                            // GetStatusColumnReadOnly.
                            switch (this.opData.OperType)
                            {
                                case ECodeOperationType.WriteOff:
                                    _dataGridViewColumn.Visible = false;
                                    _dataGridViewColumn.ReadOnly = false;
                                    break;

                                case ECodeOperationType.Invoice:
                                    _dataGridViewColumn.Visible = false;
                                    _dataGridViewColumn.ReadOnly = true;
                                    break;

                                default:
                                    _dataGridViewColumn.Visible = false;
                                    continue;
                            }
                            _dataGridViewColumn.DefaultCellStyle.Format = "N2";
                            _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        }
                        break;

                    case "VatOut":
                        _dataGridViewColumn.DisplayIndex = 22;
                        _dataGridViewColumn.HeaderText = Lang.БезНДСПродажная;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                        break;

                    case "VatValue":
                        _dataGridViewColumn.DisplayIndex = 23;
                        _dataGridViewColumn.HeaderText = Lang.СтавкаНДС;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N2";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "CurrencyName":
                        _dataGridViewColumn.DisplayIndex = 24;
                        _dataGridViewColumn.HeaderText = Lang.Валюта;
                        _dataGridViewColumn.Width = 60;
                        _dataGridViewColumn.Resizable = DataGridViewTriState.False;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "CurrencyValue":
                        _dataGridViewColumn.DisplayIndex = 25;
                        _dataGridViewColumn.HeaderText = Lang.Курс;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N4";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "GoodMargin":
                        _dataGridViewColumn.DisplayIndex = 26;
                        _dataGridViewColumn.HeaderText = Lang.Маржа;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "TotalVAT":
                        _dataGridViewColumn.DisplayIndex = 27;
                        _dataGridViewColumn.HeaderText = Lang.СуммаНДС;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "GoodAnotherTotal":
                        _dataGridViewColumn.ToolTipText = Lang.ПриходнаяИлиПродажнаяСтоимостьВЗависимостиОтОперации;
                        _dataGridViewColumn.HeaderText = Lang.СтТьПрихИлиПрод;
                        _dataGridViewColumn.DisplayIndex = 28;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "GoodAnotherTotal2":
                        _dataGridViewColumn.ToolTipText = Lang.ПриходнаяИлиПродажнаяСтоимостьВЗависимостиОтОперации + " и только по введённому количеству";
                        _dataGridViewColumn.HeaderText = Lang.СтТьПрихИлиПрод + "*";
                        _dataGridViewColumn.DisplayIndex = 29;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        // The second total column is offered only for Inventory. Its visibility
                        // there is not changed.
                        if (this.opData.OperType != ECodeOperationType.Inventory)
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        break;

                    case "GoodTotal":
                        _dataGridViewColumn.DisplayIndex = 30;
                        _dataGridViewColumn.HeaderText = Lang.СтТь;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                        break;

                    case "GoodVatTotal":
                        _dataGridViewColumn.DisplayIndex = 31;
                        _dataGridViewColumn.HeaderText = Lang.СтТьБезНДС;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N" + CurrentSettings_v2.NumberOfDecimal;
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Visible = false;
                        _dataGridViewColumn.ReadOnly = GetStatusColumnReadOnly(_dataGridViewColumn.Name, !Configuration_v2.GetBool("ChangePrice", false));
                        break;

                    case "ReserveQuantity":
                        _dataGridViewColumn.DisplayIndex = 32;
                        _dataGridViewColumn.HeaderText = Lang.ВРезерве;
                        _dataGridViewColumn.DefaultCellStyle.Format = "N3";
                        _dataGridViewColumn.DefaultCellStyle.NullValue = null;
                        _dataGridViewColumn.Width = 70;
                        _dataGridViewColumn.ReadOnly = true;
                        _dataGridViewColumn.Visible = false;
                        break;

                    case "IsShipped":
                        _dataGridViewColumn.DisplayIndex = 33;
                        // The shipped flag needs shipping enabled in CurrentSettings_v2 and an
                        // Invoice or Reserve document. Its editability comes from the separate
                        // ShippedWork key in Configuration_v2.
                        if ((CurrentSettings_v2.ShippedWork == 0) || (this.opData.OperType != ECodeOperationType.Invoice && this.opData.OperType != ECodeOperationType.ReserveSale))
                        {
                            _dataGridViewColumn.Visible = false;
                            continue;
                        }
                        else
                        {
                            _dataGridViewColumn.Width = 30;
                            _dataGridViewColumn.HeaderText = "🚘";
                            _dataGridViewColumn.ToolTipText = Lang.ОтгрузкаТовара;
                            // The column is moved back to position 28, ahead of the totals placed
                            // earlier. The final order therefore depends on it being met after
                            // them.
                            _dataGridViewColumn.DisplayIndex = 28;
                            _dataGridViewColumn.Visible = false;
                            _dataGridViewColumn.ReadOnly = !Configuration_v2.GetBool("ShippedWork", true);
                        }
                        break;

                    // Service and key columns are always hidden and never appear in the menu.
                    case "Sign":
                    case "GoodID":
                    case "Set":
                    case "Good":
                    case "ObjectID":
                    case "Partner":
                    case "CurrencyID":
                    case "GroupID":
                    case "AttributeID":
                    case "BeerTap":
                    case "Attribute":
                    case "Employee":
                    case "ID":
                    case "Ratio":
                    case "Subscription":
                    case "NameWithArticle":
                    case "NameWithNote":
                    case "Note":
                    case "OperType":
                    case "Order":
                    case "Status":
                    case "TotalPriceOut":
                    case "TotalSpecial":
                    case "TotalSpecialWithDiscount":
                    case "TypeGoodFPID":
                    case "IsPartialMark":
                    case "TypeID":
                    case "VatInGroup":
                    case "VatInGroupID":
                    case "VatOutGroup":
                    case "VatOutGroupID":
                        _dataGridViewColumn.Visible = false;
                        continue;

                    // Columns without a case are hidden but still listed in the menu, so the user
                    // can show them.
                    default:
                        _dataGridViewColumn.Visible = false;
                        break;
                }
                // Tag keeps the read-only state decided above for this document type.
                _dataGridViewColumn.Tag = _dataGridViewColumn.ReadOnly;
                // Only the main grid feeds the menu. The sub grid is configured here but offers no
                // column toggles.
                if ((object)dgv
                    != (object)this.dgvSubOperation)
                {
                    // The item Name equals the column Name, and the indexer lookup on the next
                    // line depends on that.
                    this.cmsVisibleColumnDataGridView.Items.Add(_dataGridViewColumn.Name).Name = _dataGridViewColumn.Name;
                    // The shipped column's header is an emoji, so its tooltip is used as the menu
                    // caption.
                    this.cmsVisibleColumnDataGridView.Items[_dataGridViewColumn.Name].Text = _dataGridViewColumn.HeaderText.Equals("🚘")
                                                                                                 ? _dataGridViewColumn.ToolTipText
                                                                                                 : _dataGridViewColumn.HeaderText;
                }
            }
            this.cmsVisibleColumnDataGridView.Items.Add(new ToolStripSeparator());
            this.cmsVisibleColumnDataGridView.Items.Add("Order").Name = "Order";
            this.cmsVisibleColumnDataGridView.Items["Order"].Text = Lang.ОтсортироватьПоПорядкуВведения;
        }

        /// <summary>
        /// For Productions, adds one committed empty row to the sub grid and allows rows to be
        /// deleted. Other types leave the sub grid unchanged.
        /// </summary>
        private void PreparingDataCutting()
        {
            if (this.opData.OperType != ECodeOperationType.Production)
            {
                return;
            }
            this.bsSubOperation.AddNew();
            // This addresses row 0, so the new row must be the first one. The indexer throws if
            // the grid has no row 0 or no DisplayName column.
            this.dgvSubOperation["DisplayName", 0].Selected = false;
            // EndEdit commits the new item so it stays in the list instead of remaining a pending
            // addition.
            this.bsSubOperation.EndEdit();
            this.dgvSubOperation.AllowUserToDeleteRows = true;
        }
    }
}
