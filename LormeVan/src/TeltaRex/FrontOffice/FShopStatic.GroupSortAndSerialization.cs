/*
 * Saves and restores the layout of the front-office shop form, lets the user reorder goods groups,
 * and handles a few grid and partner actions. The layout lives in serData. LoadDataSerializing
 * fills it from the shared configuration, the per-user file or the common file. Deserializing then
 * applies it to the window, buttons, grid columns and group positions, so it must run after
 * serData is loaded. Serializing reads the controls back into serData and writes it out. Group
 * order is held both in each goodsGroups entry's Position and as string pairs in bsSortGroups;
 * double-clicking the time label toggles the edit mode that gates reordering and saves on exit.
 */
using LormeVan.BusinesLogic;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice {
    public partial class FShopStatic : TeltaRexFormFront {
        // Автозаполение поиска
        void LoadAutoCompleteSource(bool IsRefresh = false) {
            // Suggestions are built only when the fast search setting equals 1; with any other
            // value the text box keeps whatever autocomplete source it already has.
            if (CurrentSettings_v2.FastSearchGoodFront != 1)
                return;

            // Если уже создано то обновим только при необходимости если IsRefresh = false
            if (ListDisplayName != null && !IsRefresh)
                return;

            // A refresh replaces the whole collection rather than appending to it, so names of
            // goods that no longer qualify disappear.
            ListDisplayName = new AutoCompleteStringCollection();
            // Goods with Status 0 are left out, and the names are sorted alphabetically before
            // being handed to the text box.
            string[] goods = TeltaRexData.Goods.Where(g => g.Status != 0).OrderBy(g => g.DisplayName).Select(g => g.DisplayName).ToArray();
            ListDisplayName.AddRange(goods);
            tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
            tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            tbSearch.AutoCompleteCustomSource = ListDisplayName;
        }

        // Сортировка руппы вверх
        void tsmiGroupUp_Click(object sender, EventArgs e) {
            // The group ID comes from the Tag of the control the context menu was opened on. An
            // unparsable Tag leaves 0, which stops the handler the same way a real ID of 0 would.
            int.TryParse(cmsMain.SourceControl.Tag.ToString(), out int goodGroupID);
            if (goodGroupID == 0) return;
            // prevIdd will name the group that sits just above the target, which has to move down
            // one place to make room.
            int prevIdd = 0;
            int goodGrIndex = 0;
            bool opPos = false;

            // Positions are renumbered from this display order. The running index counts across
            // the whole list, not separately for each parent.
            goodsGroups = goodsGroups.OrderBy(g => g.Sort).ThenBy(g => g.Parent).ThenBy(g => g.Position).ThenBy(g => g.Name).ToList();
            foreach (DictionaryGroups goodGr in goodsGroups) {
                // NestedGoodGroup takes no index and keeps its stored position.
                if (goodGr.ID == NestedGoodGroup)
                    continue;
                if (goodGr.ID == goodGroupID) {
                    // The target gets one less than its sequential index (never below 0), so it
                    // briefly shares a position with the group above it.
                    goodGr.Position = goodGrIndex == 0 ? 0 : (goodGrIndex - 1);
                    AddUpdateSortGroup(goodGroupID, goodGrIndex == 0 ? 0 : goodGrIndex - 1);
                    goodGrIndex++;
                    opPos = true;
                } else {
                    // Until the target is reached, prevIdd follows every group, so it ends on the
                    // one just above; once opPos is set it is frozen. If the target is first,
                    // prevIdd stays 0.
                    prevIdd = opPos ? prevIdd : goodGr.ID;
                    goodGr.Position = goodGrIndex;
                    AddUpdateSortGroup(goodGr.ID, goodGrIndex);
                    goodGrIndex++;
                }
            }

            // Re-sorting leaves goodsGroups in the new order before the neighbour is pushed down.
            goodsGroups = goodsGroups.OrderBy(g => g.Sort).ThenBy(g => g.Parent).ThenBy(g => g.Position).ThenBy(g => g.Name).ToList();
            foreach (DictionaryGroups goodGr in goodsGroups) {
                // Example: A, B, C at 0, 1, 2 with C as target gives A=0, B=1 (prevIdd=B), C=1,
                // and then B becomes 2, so the order is A, C, B.
                if (goodGr.ID == prevIdd) {
                    int pos = goodGr.Position + 1;
                    goodGr.Position = pos;
                    AddUpdateSortGroup(prevIdd, pos);
                    break;
                }
            }
            ReSelectGroup();
        }

        // Сортировка руппы вниз
        void tsmiGroupDown_Click(object sender, EventArgs e) {
            int.TryParse(cmsMain.SourceControl.Tag.ToString(), out int goodGroupID);
            if (goodGroupID == 0) return;
            // nextID will name the first group after the target, which has to move up one place.
            int nextID = 0;
            int goodGrIndex = 0;
            bool opPos = false;

            goodsGroups = goodsGroups.OrderBy(g => g.Sort).ThenBy(g => g.Parent).ThenBy(g => g.Position).ThenBy(g => g.Name).ToList();
            foreach (DictionaryGroups goodGr in goodsGroups) {
                if (goodGr.ID == NestedGoodGroup)
                    continue;
                if (goodGr.ID == goodGroupID) {
                    // The target takes one more than its sequential index, so it briefly shares a
                    // position with the group below it.
                    goodGr.Position = (goodGrIndex + 1);
                    AddUpdateSortGroup(goodGroupID, goodGrIndex + 1);
                    goodGrIndex++;
                    opPos = true;
                } else {
                    // Only the first group after the target is captured, because opPos is cleared
                    // straight away. If the target is last, nextID stays 0.
                    if (opPos) {
                        nextID = goodGr.ID;
                        opPos = false;
                    }
                    goodGr.Position = goodGrIndex;
                    AddUpdateSortGroup(goodGr.ID, goodGrIndex);
                    goodGrIndex++;
                }
            }
            // Example: A, B, C with A as target gives A=1, B=1 (nextID=B), C=2, and then B becomes
            // 0, so the order is B, A, C.
            foreach (DictionaryGroups goodGr in goodsGroups) {
                if (goodGr.ID == nextID) {
                    int pos = goodGr.Position - 1;
                    goodGr.Position = pos;
                    AddUpdateSortGroup(nextID, pos);
                    break;
                }
            }
            ReSelectGroup();
        }


        // Добавим или обновим сортировку группы
        void AddUpdateSortGroup(int GroupID, int PositionIndex) {
            // Entries are matched by the group ID as a string. A group seen for the first time is
            // appended with its position as a string.
            ListValue group = bsSortGroups.List.OfType<ListValue>().ToList().Find(f => f.Value == GroupID.ToString());
            if (group == null) {
                bsSortGroups.Add(new ListValue() { Value = GroupID.ToString(), ValueAdv = PositionIndex.ToString() });
            } else {
                // The existing entry is edited by moving the binding source to it and writing
                // through Current. Any control bound to bsSortGroups therefore sees its current
                // item change.
                int index = bsSortGroups.IndexOf(group);
                if (index != -1) {
                    bsSortGroups.Position = index;
                    ((ListValue)bsSortGroups.Current).ValueAdv = PositionIndex.ToString();
                }
            }
        }

        // Сериализация интерфейса из настроек
        void Serializing(bool isForEveryone = false) {
            try {
                // Если настройки еще не были загружены то создадим их заново
                if (serData == null) {
                    // If nothing was loaded before, a fresh object is created so the current
                    // layout can still be saved.
                    serData = new SerializationData() {
                        FormShopStatic = new LormeVan.BusinesLogic.FormShopStatic(),
                    };
                }

                // ToList stores a new list holding the same ListValue items that are currently in
                // bsSortGroups.
                serData.FormShopStatic.GroupSort = bsSortGroups.List.OfType<ListValue>().ToList();

                serData.FormShopStatic.GridHeaderMenu = new List<DictMenu>();
                serData.FormShopStatic.OrderGridHeaderMenu = new List<DictMenu>();
                foreach (DataGridViewColumn col in dgvOperation.Columns)
                    serData.FormShopStatic.GridHeaderMenu.Add(new DictMenu() { Name = col.Name, Checked = col.Visible });
                // The row header is saved as a pseudo-column named "RowHeader", which
                // Deserializing recognises by that name.
                serData.FormShopStatic.GridHeaderMenu.Add(new DictMenu() { Name = "RowHeader", Checked = dgvOperation.RowHeadersVisible });

                // Only the columns listed here have their visibility saved for the orders grid.
                foreach (DataGridViewColumn col in dgvOrders.Columns) {
                    switch (col.Name) {
                        case "colOrderSecondNumber":
                        case "colOrderNote":
                        case "colOrderStatusName":
                        case "colOrderTableWithLocation":
                        case "colOrderTableName":
                        case "colOrderGuests":
                        case "colOrderUserName":
                        case "colOrderTableTimeInfo":
                        case "colOrderTotal":
                            serData.FormShopStatic.OrderGridHeaderMenu.Add(new DictMenu() { Name = col.Name, Checked = col.Visible });
                            break;
                    }
                }

                serData.FormShopStatic.FastGoods = new List<int>();
                // Every control in the panel is cast to TeltaRexButton with a Good_v3 tag. Any
                // other control throws, the catch logs it, and nothing is written.
                foreach (TeltaRexButton btn in flpFastGoods.Controls) {
                    Good_v3 g = (Good_v3)btn.Tag;
                    serData.FormShopStatic.FastGoods.Add(g.ID);
                }

                serData.FormShopStatic.PayButtons = new List<int>();
                // Button Tags are converted to payment type IDs. IDs 1 and 3 are not stored, so
                // Deserializing never re-adds buttons for them.
                foreach (object control in tlpPaymentType.Controls) {
                    if (control is Button b) {
                        int id = Convert.ToInt32(b.Tag);
                        switch (id) {
                            case 1:
                                break;
                            case 3:
                                break;
                            default:
                                serData.FormShopStatic.PayButtons.Add(id);
                                break;
                        }
                    }
                }

                // When WindowStateShop is set, the window is not saved at all. Size and location
                // are saved only in the normal state, so a maximized or minimized window does not
                // overwrite the restored bounds.
                if (!CurrentSettings_v2.WindowStateShop) {
                    serData.FormShopStatic.WindowMode = (int)WindowState;
                    if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized) {
                        serData.FormShopStatic.Width = Width;
                        serData.FormShopStatic.Height = Height;
                        serData.FormShopStatic.LocationX = Location.X;
                        serData.FormShopStatic.LocationY = Location.Y;
                    }
                }
                serData.FormShopStatic.IsOrdersView = chbOrdersView.Checked;
                // With the shared design enabled, the whole object goes as indented JSON into the
                // configuration key "IsCommonDesignFront". Otherwise it goes to a per-user file,
                // or to every user's file when isForEveryone is true.
                if (CurrentSettings_v2.IsCommonDesignFront) {
                    string recSer = JsonConvert.SerializeObject(serData, Formatting.Indented);
                    Configuration_v2.AddUpdateCommon("IsCommonDesignFront", recSer);
                    ApplicationLog.Add(Lang.НастройкаИнтерфейсаФронтаСохраненаВБазеДанных);
                } else {
                    if (isForEveryone) {
                        // Users with RoleID 5 are skipped. Every other user gets a file named
                        // after this form, and the common copy is written as well.
                        foreach (User_v3 dr in TeltaRexData.Users.Where(u => u.RoleID != 5)) {
                            Serializing_v2.Save(Paths.GetSerializationByUser(dr.ID) + Name + ".json", serData, true);
                        }
                        Serializing_v2.SaveCommon(Name, serData);
                        ApplicationLog.Add(Lang.НастройкиИнтерфейсаПользователяПримененыКоВсемПользователям);
                    } else {
                        Serializing_v2.Save(Name, serData);
                        ApplicationLog.Add(Lang.НастройкиИнтерфейсаПользователяПримененыКТекущемуПользователю);
                    }
                }
            } catch (Exception ex) {
                // Any exception is logged and the save ends there, so destinations already written
                // stay written.
                AppLogs.MessageLog(ex, "Method [FShopStatic.Serializing]");
            }
        }

        // Десериализация интерфейса из настроек
        void LoadDataSerializing() {
            // Sources are tried in this order: the shared configuration value (only with the
            // shared design on), the current user's file, the common file, and finally a new empty
            // object.
            bool specResult = false;
            if (CurrentSettings_v2.IsCommonDesignFront) {
                string commonDesign = Configuration_v2.Get("IsCommonDesignFront");
                // A blank value or the literal "NotConf" counts as no shared design and falls
                // through to the file sources.
                if (!string.IsNullOrWhiteSpace(commonDesign) && !commonDesign.Equals("NotConf")) {
                    specResult = Serializing_v2.LoadSpecial(commonDesign, ref serData);
                }
            }
            if (specResult) {
                // Only a shared-design load carries settings. Each one is pushed into both the
                // static variables and the current settings, then persisted with Setting.Save.
                foreach (Setting stn in serData.FormShopStatic.Settings) {
                    GlobalCommon.SetStaticVariable(stn.Name, stn.Value);
                    CurrentSettings_v2.SetSetting(stn.Name, stn.Value);
                }
                Setting.Save();
                return;
            }
            if (Serializing_v2.Load(Name, out serData)) { return; }
            if (Serializing_v2.LoadCommon(Name, out serData)) { return; }

            // Если ничего не получили то создаем новый
            serData = new SerializationData() {
                FormShopStatic = new LormeVan.BusinesLogic.FormShopStatic(),
            };
        }

        void Deserializing() {
            try {
                if (!CurrentSettings_v2.WindowStateShop) {
                    // The saved mode is cast straight back to FormWindowState. The location is
                    // saved but not restored here.
                    WindowState = (FormWindowState)serData.FormShopStatic.WindowMode;
                    if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized) {
                        // The size is applied only when both values are positive, so a zero size
                        // from a new object leaves the designer size.
                        if (serData.FormShopStatic.Height > 0 && serData.FormShopStatic.Width > 0) {
                            Height = serData.FormShopStatic.Height;
                            Width = serData.FormShopStatic.Width;
                        }
                    }
                }
                btnDeleteRow.Visible = serData.FormShopStatic.IsDeleteRow;
                btnChangeUser.Visible = serData.FormShopStatic.IsChangeUser;
                btnClearOperation.Visible = serData.FormShopStatic.IsClearOperation;
                btnDocuments.Visible = serData.FormShopStatic.IsDocuments;
                btnRefundClient.Visible = serData.FormShopStatic.IsRefundClient;
                btnGoodReceipt.Visible = serData.FormShopStatic.IsPrintGoodReceipt;
                // The employee button is hidden in FrontMode 1 when EmployeeFront is 2, whatever
                // the saved flag says.
                btnEmployee.Visible = serData.FormShopStatic.IsEmployee && !(CurrentSettings_v2.FrontMode == 1 && Configuration_v2.GetInt("EmployeeFront", -1) == 2);
                btnDeferReceipts.Visible = serData.FormShopStatic.IsDeferReceipt;
                btnNote.Visible = serData.FormShopStatic.IsNote;
                btnReports.Visible = serData.FormShopStatic.IsReports;
                btnOpenDrawer.Visible = serData.FormShopStatic.IsOpenDrawer;
                btnApplyLoyalitySystem.Visible = serData.FormShopStatic.IsLoyalitySystem;
                btnKeyboard.Visible = serData.FormShopStatic.IsKeyboard;
                btnOpenSets.Visible = serData.FormShopStatic.IsOpenSets;
                // The open-orders button can show only in FrontMode 1.
                btnOpenOrders.Visible = CurrentSettings_v2.FrontMode == 1 && serData.FormShopStatic.IsOpenOrders;
                btnOpenInformation.Visible = serData.FormShopStatic.IsOpenInformation;
                if (btnSettlement != null) {
                    btnSettlement.Visible = serData.FormShopStatic.IsSettlement;
                }

                // The saved list becomes the binding source's data, so AddUpdateSortGroup edits it
                // and Serializing reads it back.
                bsSortGroups.DataSource = serData.FormShopStatic.GroupSort;
                foreach (DictionaryGroups group in goodsGroups) {
                    ListValue listVal = bsSortGroups.List.OfType<ListValue>().ToList().Find(f => f.Value == group.ID.ToString());
                    if (listVal != null) {
                        // Groups without a saved entry keep the Position they already had.
                        group.Position = ConvertString.ToInt(listVal.ValueAdv, false);
                    }
                }
                // A missing header menu ends the method here, which also skips the orders grid and
                // the payment buttons.
                if (serData.FormShopStatic.GridHeaderMenu == null) { return; }

                foreach (DictMenu dm in serData.FormShopStatic.GridHeaderMenu) {
                    if (dm.Name == "RowHeader") { dgvOperation.RowHeadersVisible = dm.Checked; continue; }
                    if (dgvOperation.Columns[dm.Name] != null) {
                        switch (dm.Name) {
                            // Блокировка "Остатков"
                            case "RealQuantity":
                                // The HideRealQuantity option overrides the saved choice and keeps
                                // the remaining-stock column hidden.
                                if (Configuration_v2.GetBool("HideRealQuantity")) {
                                    dgvOperation.Columns[dm.Name].Visible = false;
                                    continue;
                                }
                                break;
                            // These columns show multi-line content. Each one processed sets the
                            // row sizing and border style, so the last of them in the saved list
                            // decides the border.
                            case "TotalSpecial":
                            case "TotalSpecialWithDiscount":
                            case "NameWithNote":
                            case "NameWithArticle":
                                dgvOperation.Columns[dm.Name].Visible = dm.Checked;
                                if (dm.Checked) {
                                    dgvOperation.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                                    dgvOperation.CellBorderStyle = DataGridViewCellBorderStyle.None;
                                } else {
                                    dgvOperation.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                                }
                                continue;
                        }
                        dgvOperation.Columns[dm.Name].Visible = dm.Checked;
                    }
                }

                foreach (DictMenu dm in serData.FormShopStatic.OrderGridHeaderMenu) {
                    if (dgvOrders.Columns[dm.Name] != null) {
                        // Number, status info, note and total columns are always applied. The
                        // table, guest and user columns are applied only in FrontMode 3, and any
                        // other name, such as colOrderStatusName, is skipped.
                        switch (dm.Name) {
                            case "colOrderSecondNumber":
                            case "colOrderDocStatusInfo":
                            case "colOrderNote":
                            case "colOrderTotal":
                                break;
                            case "colOrderTableTimeInfo":
                            case "colOrderTableName":
                            case "colOrderTableWithLocation":
                            case "colOrderGuests":
                            case "colOrderUserName":
                                if (CurrentSettings_v2.FrontMode != 3) {
                                    continue;
                                }
                                break;
                            default:
                                continue;
                        }
                        dgvOrders.Columns[dm.Name].Visible = dm.Checked;
                    }
                }

                // Each saved ID is matched against the known payment types. IDs with no matching
                // type are dropped without a message.
                if (serData.FormShopStatic.PayButtons != null && serData.FormShopStatic.PayButtons.Count > 0) {
                    foreach (int payId in serData.FormShopStatic.PayButtons) {
                        PaymentsTypes type = PaymentsTypes.AllTypes.FirstOrDefault(p => p.ID == payId);
                        if (type != null) {
                            AddPaymentButton(payId, type.Name);
                        }
                    }
                }
            } catch (Exception ex) {
                AppLogs.MessageLog(ex, "Method [FShopStatic.Deserializing]");
            }
        }

        void lblTime_DoubleClick(object sender, EventArgs e) {
            string message;
            // Leaving edit mode restores the normal colours and saves the layout.
            if (Front.IsEditInterface) {
                Front.IsEditInterface = false;
                tlpTopInfo.BackColor = Color.DimGray;
                flpFastGoods.BackColor = Color.FromArgb(64, 64, 64);
                flpBottomButtons.BackColor = Color.FromArgb(64, 64, 64);
                tlpTotalInfo.BackColor = Color.FromArgb(64, 64, 64);

                bool forEveryone = false;
                if (!CurrentSettings_v2.IsCommonDesignFront) {
                    // The all-users-or-current question is asked only for per-user designs; the
                    // shared design always goes to the configuration.
                    forEveryone = MessageFront.ShowBool(Lang.ПрименитьНастройкиДляВсехПользователейИлиТолькоДляТекущего, "", Lang.Все, "", Lang.Текущий);
                }
                Serializing(forEveryone);
                message = Lang.РежимНастройкиИнтерфейсаОтключенНастройкиСохранены;
            } else {
                // Entering edit mode needs the ChangeGroupPositionInShop right. The red panels
                // mark that the mode is active.
                if (!Front.CheckAccessClient(this, "ChangeGroupPositionInShop")) { return; }
                Front.IsEditInterface = true;
                tlpTopInfo.BackColor = Color.Red;
                flpFastGoods.BackColor = Color.Red;
                flpBottomButtons.BackColor = Color.Red;
                tlpTotalInfo.BackColor = Color.Red;
                message = Lang.АктивированРежимНастройкиИнтерфейса;
            }
            MessageFront.Show(message);
            ApplicationLog.AddRecord(message);
        }

        void cmsMain_Opening(object sender, CancelEventArgs e) {
            // The group context menu, and with it the up and down commands, opens only in edit
            // mode.
            if (!Front.IsEditInterface) { e.Cancel = true; return; }
        }

        void dgvOperation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && Front.IsEditInterface) {
                // A right click on a column header opens the column menu at the cursor, but only
                // in edit mode.
                cmsOperations.Show(MousePosition);
            }
        }

        void dgvOperation_DataError(object sender, DataGridViewDataErrorEventArgs e) {

        }

        void ChangeMeasureQuantity() {
            Operation op = ((Operation)bsCurrentOperation.Current);
            if (op == null) return;
            // Switching needs two different measures and a Ratio above 1. Example with Ratio 12: 2
            // in the main measure becomes 24 in the extra one, and 24 switches back to 2.
            if (op.Good.MeasureMain == op.Good.MeasureAdv) { return; }
            if (op.Good.Ratio <= 1) { return; }
            if (op.Measure == op.Good.MeasureMain) {
                op.Measure = op.Good.MeasureAdv;
                op.Quantity *= op.Good.Ratio;
            } else if (op.Measure == op.Good.MeasureAdv) {
                op.Measure = op.Good.MeasureMain;
                op.Quantity /= op.Good.Ratio;
            }
            // The total is recomputed, the row is checked and the edit is committed. The deferred
            // receipt is then updated so it matches the changed quantity.
            op.GoodTotal = methodsOperations.CalcTotalWithDiscount(bsCurrentOperation);
            CheckRow(null);
            bsCurrentOperation.EndEdit();
            dgvOperation.Refresh();
            DeferReceipt.SetDeferReceipt(opData, bsCurrentOperation);
        }

        void dgvOperation_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            try {
                // Only a double-click on a data cell of the Measure column switches units. Header
                // clicks have RowIndex -1.
                if (dgvOperation.Columns["Measure"].Index == e.ColumnIndex && e.RowIndex != -1) {
                    ChangeMeasureQuantity();
                }
            } catch (Exception ex) {
                AppLogs.MessageLog(ex, "Метод [Operation_CellMouseDoubleClick]");
            }
        }

        void btnSelectPartner_Click(object sender, EventArgs e) {
            // A missing ChangePartnerFront setting defaults to allowed.
            if (!Configuration_v2.GetBool("ChangePartnerFront", true)) {
                string message = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(message);
                MessageFront.Show(message);
                return;
            }
            if (CurrentSettings_v2.FrontMode == 3 && opData.Order != null) {
                // An order whose table ID is 0 cannot change its client here. When Table is null
                // the comparison is false and the change goes ahead.
                if (opData.Order.Table?.ID == 0) {
                    MessageFront.Show("Изменение клиента не доступно для заказов для доставки! Используйте изменение заказа.");
                    return;
                }
            }
            if (!OpenDictionaryPartners(out Partner_v3 partner)) { return; }
            // In FrontMode 1 with no open order, the partner goes through CheckPartner; every
            // other case replaces it on the current document through ChangePartner.
            if (CurrentSettings_v2.FrontMode == 1 && opData.Order == null) {
                CheckPartner(partner);
            } else {
                ChangePartner(partner);
            }
            CheckRow(null, true);
        }
    }
}
