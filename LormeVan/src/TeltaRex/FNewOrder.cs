/*
 * Lets the user fill in a delivery order and writes the result into the Order instance passed to
 * the constructor: the client, the delivery address, a note and a from/to delivery time window.
 * The constructor loads the order into the controls. The client can be set from the search box,
 * the partner dictionary or the new-client dialog, and each of these paths ends in CheckPartner.
 * Each change to the address text calls CreateFastSearchWithList, which asks the Dadata suggestion
 * service for addresses and shows them in a floating grid; OnKeyDown and double clicks pick a row
 * from it. Apply checks the end date and the client, saves partner changes, copies the fields into
 * the order and closes the dialog with OK, while the two date pickers keep start at or before end
 * through their ValueChanged handlers.
 */
#region

using Dadata;
using Dadata.Model;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.Modules.FrontOffice;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Properties;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using WForms = System.Windows.Forms;

#endregion

namespace LormeVan.TeltaRex
{
    public class FNewOrder : WForms.Form
    {
        /// <summary>
        /// Changed in place rather than copied. CheckPartner replaces its Partner as soon as a
        /// client is chosen. Apply writes the address, note and both times only on a confirmed
        /// close.
        /// </summary>
        private readonly Order order;
        /// <summary>
        /// Stays null until CreateFastSearchWithList first runs past its pickup check, and is
        /// reused after that. OnKeyDown, Load and the pickup button test it for null before
        /// touching it.
        /// </summary>
        private WForms.Panel fastPanelSearch;
        /// <summary>
        /// Built once per form from the configured token and reused for each address suggestion
        /// request.
        /// </summary>
        private SuggestClientAsync apiDadata;

        /// <summary>
        /// With isEdit false, only the order's two times are read and the client fields stay blank
        /// until a client is chosen. With isEdit true, its Partner, address and note are read as
        /// well.
        /// </summary>
        public FNewOrder(Order order, bool isEdit = false)
        {
            this.order = order;

            // The shop window is found by its form name, and its size and position are read at the
            // end of this constructor to place this form over it.
            string name = "FShopStatic";
            WForms.Form form = WForms.Application.OpenForms[name];

            // The controls must exist before the keyboard font, the translation and the field
            // setup below can touch them.
            InitializeComponent();

            mdKeyboard.KeyboardFont = ConvertString.GetFont(CurrentSettings_v2.KeyboardFont);
            // Replaces the fixed texts from InitializeComponent with localized ones. The edit
            // branch below then overwrites the caption again, so this call has to come first.
            TranslateUI();

            apiDadata = new SuggestClientAsync(CurrentSettings_v2.ApiTokenDadata);

            if (isEdit)
            {
                // Only edit mode is logged here, with the document number filled into the
                // localized message.
                ApplicationLog.AddRecord(string.Format(Lang.ОткрытоОкноДляИзмененияЗаказаВФронте, order.DocNumber));

                // The caption reads as the localized word for order, then № with the document
                // number, then the partner's display name in brackets.
                lblCaption.Text = Lang.Заказ + $@": №{order.DocNumber} ({order.Partner.DisplayName})";
                tbClientName.Text = order.Partner.DisplayName;
                tbClientPhone.Text = order.Partner.Phone;
                // To is set before From here too. If the stored start is later than the stored
                // end, setting From pulls To up to it through dtpFromDateDelivery_ValueChanged.
                dtpToDateDelivery.Value = order.ToDateTime;
                dtpFromDateDelivery.Value = order.FromDateTime;
                tbAddress.Text = order.Address;
                tbNote.Text = order.Note;
            }
            else
            {
                // For a new order, the end of the window is moved about one hour later and snapped
                // to a half hour. 14:40 becomes 15:30, 14:10 becomes 15:00, and 14:30 becomes
                // 15:30. Seconds are always set to zero.
                DateTime dt = order.ToDateTime;
                if (dt.Minute > 30)
                {
                    dt = dt.AddHours(1);
                    // AddHours runs before the minutes are replaced, so a day change carries over:
                    // 23:40 becomes 00:40 on the next day and then 00:30.
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 30, 0);
                }
                else if (dt.Minute < 30)
                {
                    dt = dt.AddHours(1);
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
                }
                else
                {
                    dt = dt.AddHours(1);
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
                }
                // The To picker is set before From, so dtpFromDateDelivery_ValueChanged compares
                // against the new end time.
                dtpToDateDelivery.Value = dt;
                dtpFromDateDelivery.Value = order.FromDateTime;
            }

            // Partner display names feed the client search autocomplete. OfType<string> drops null
            // names.
            WForms.AutoCompleteStringCollection source = [];
            // The collection is filled once, when the form opens. Names added to
            // TeltaRexData.Partners afterwards do not appear in it while this form is open.
            source.AddRange(TeltaRexData.Partners
                .Select(u => u.DisplayName)
                .OfType<string>()
                .ToArray());

            ktbSearch.AutoCompleteCustomSource = source;

            // Manual placement lines this window up with the open FShopStatic window. The two
            // branches use different offsets for the two shop window states.
            StartPosition = WForms.FormStartPosition.Manual;
            if (CurrentSettings_v2.WindowStateShop)
            {
                // Same bottom edge as the shop window: a 800x600 shop at (0,0) gives an 800x576
                // window at (0,24).
                Width = form.Width;
                Height = form.Height - 24;
                Location = new Point(form.Location.X, form.Location.Y + 24);
            }
            else
            {
                // Inset 8 px on the left, right and bottom and 55 px at the top: a 800x600 shop at
                // (0,0) gives a 784x537 window at (8,55).
                Width = form.Width - 16;
                Height = form.Height - 63;
                Location = new Point(form.Location.X + 8, form.Location.Y + 55);
            }
        }

        /// <summary>
        /// Called once from the constructor, after InitializeComponent. The secondary client header
        /// gets its text here even though CheckPartner shows it only for blacklisted partners.
        /// </summary>
        private void TranslateUI()
        {
            btnCancel.AccessibleDescription = Lang.Cancel;
            btnCancel.Text = Lang.Cancel;
            btnApply.AccessibleDescription = Lang.Apply;
            btnApply.Text = Lang.Подтвердить;

            khgAddress.ValuesPrimary.Heading = Lang.АдресДоставки;
            khgClientInfo.ValuesPrimary.Heading = Lang.ДанныеКлиента;
            khgClientInfo.ValuesSecondary.Heading = Lang.ВниманиеКлиентВЧёрномСписке;
            lblClientName.Text = Lang.Имя;
            label2.Text = Lang.Phone;
            lblCaption.Text = Lang.НовыйЗаказ;
            chbFromTo.Text = Lang.ОтДо;
            // Each shift button label joins a fixed amount with a localized unit, so only the unit
            // changes with the language.
            btnAdd7Days.Text = @"+7 " + Lang.Дней;
            btnAdd1Hour.Text = @"+1 " + Lang.Час;
            btnAdd30Minutes.Text = @"+30 " + Lang.МинСокращение;
            btnFromDateDelivery.Text = Lang.ДоставкаОт + @":";
            btnToDateDelivery.Text = Lang.ДоставкаДо + @":";
            khgNote.ValuesPrimary.Heading = Lang.ПримечаниеКЗаказу;
            btnSearch.AccessibleDescription = Lang.Поиск;
            btnSearch.Text = Lang.Поиск;
            btnNewClient.Text = Lang.НовыйКлиент;

            // This form title is also the value Apply passes to order.Partner.Update.
            Text = Lang.НовыйЗаказ;
        }

        /// <summary>
        /// Runs for the apply button and for F9 or F11. A failed check shows a message and returns
        /// without setting DialogResult, so the form stays open. The date is checked first, then
        /// the client.
        /// </summary>
        private void Apply()
        {
            // Only the date part of today is compared, so an earlier time today still passes.
            if (dtpToDateDelivery.Value < DateTime.Today)
            {
                MessageFront.Show(Lang.ДатаВремяЗаказаМеньшеТекущейДаты, "", "", @"Понятно");
                return;
            }

            // An ID of 0 counts as no client chosen.
            if (order.Partner is null || order.Partner.ID == 0)
            {
                MessageFront.Show(Lang.КлиентНеВыбран, "", "", @"Понятно");
                return;
            }

            // The partner record is written back only when the phone changed, or when the address
            // changed and is not the pickup text.
            if (!order.Partner.Phone.Equals(tbClientPhone.Text) || (!order.Partner.Address.Equals(tbAddress.Text) && !tbAddress.Text.Equals(@"Самовывоз")))
            {
                order.Partner.Phone = tbClientPhone.Text;
                // The fixed pickup text and the localized one are both kept off the partner here,
                // while the outer test compares only the fixed text. A localized pickup address
                // can therefore still lead to a phone update, but it is not stored as the
                // partner's address.
                if (!tbAddress.Text.Equals(@"Самовывоз") && !tbAddress.Text.Equals(Lang.Самовывоз))
                {
                    order.Partner.Address = tbAddress.Text;
                }
                // Update is called at most once per Apply, with the form title as its argument.
                order.Partner.Update(Text);
            }

            // A blacklisted client does not block the order. It is only logged as a warning.
            if (order.Partner.Blacklisted)
            {
                ApplicationLog.AddRecord(Lang.ОформленЗаказНаКлиентаНаходящегосяВЧёрномСписке, ELogStatus.Warning);
            }

            // These writes come after both checks have passed. A rejected Apply leaves these order
            // fields as they were, although a partner chosen earlier is already on the order.
            order.Address = tbAddress.Text;
            order.Note = tbNote.Text;
            order.FromDateTime = dtpFromDateDelivery.Value;
            order.ToDateTime = dtpToDateDelivery.Value;

            // Setting DialogResult closes the modal form. The caller reads the updated order from
            // the instance it passed in.
            DialogResult = WForms.DialogResult.OK;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Return, Up
        /// and Down drive the suggestion list only while it is visible.
        /// </summary>
        protected override void OnKeyDown(WForms.KeyEventArgs e)
        {
            // base.OnKeyDown raises the form's KeyDown event before the switch below handles the
            // key.
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case WForms.Keys.Return:
                    // ReSharper disable once AssignNullToNotNullAttribute
                    WForms.DataGridView dgvSearchData = (WForms.DataGridView)fastPanelSearch?.Controls[@"dgvSearchData"];
                    // The grid counts as visible only while its panel is visible, so Return falls
                    // through to the focused control once the list is hidden. Setting Handled
                    // keeps the key from the search box, so Return picks a suggestion instead of
                    // starting a client search.
                    if (dgvSearchData != null && dgvSearchData.Visible)
                    {
                        e.Handled = true;
                        LbSearchData_Click(dgvSearchData, null);
                    }
                    break;

                case WForms.Keys.Up:
                    if (fastPanelSearch != null && fastPanelSearch.Visible)
                    {
                        // ReSharper disable once AssignNullToNotNullAttribute
                        WForms.DataGridView dgvUp = (WForms.DataGridView)fastPanelSearch.Controls[@"dgvSearchData"];
                        // Current moves within the BindingSource and the grid follows it, so the
                        // highlighted row moves. MovePrevious on the first row and MoveNext on the
                        // last leave it in place.
                        if (dgvUp.Visible && dgvUp.DataSource != null)
                        {
                            e.Handled = true;
                            ((WForms.BindingSource)dgvUp.DataSource).MovePrevious();
                        }
                    }
                    break;

                case WForms.Keys.Down:
                    if (fastPanelSearch != null && fastPanelSearch.Visible)
                    {
                        // ReSharper disable once AssignNullToNotNullAttribute
                        WForms.DataGridView dgvDown = (WForms.DataGridView)fastPanelSearch.Controls[@"dgvSearchData"];
                        if (dgvDown.Visible && dgvDown.DataSource != null)
                        {
                            e.Handled = true;
                            ((WForms.BindingSource)dgvDown.DataSource).MoveNext();
                        }
                    }
                    break;

                // While the list is open, Escape closes only the list. A second Escape cancels the
                // form.
                case WForms.Keys.Escape:
                    if (fastPanelSearch != null && fastPanelSearch.Visible)
                    {
                        e.Handled = true;
                        fastPanelSearch.Visible = false;
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it, and the order's fields
                        // keep the values they had before Apply.
                        DialogResult = WForms.DialogResult.Cancel;
                    }

                    break;

                // F9 and F11 both confirm, just like the apply button.
                case WForms.Keys.F9:
                case WForms.Keys.F11:
                    Apply();
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = WForms.DialogResult.Cancel;
        }

        /// <summary>
        /// The lookup starts for code assignments as well as for typing. CheckPartner, Load, the
        /// reset and pickup buttons, and picking a suggestion all set tbAddress.Text.
        /// </summary>
        private void tbAddress_TextChanged(object sender, EventArgs e)
        {
            CreateFastSearchWithList();
        }

        /// <summary>
        /// Returns false when the dictionary is closed without OK, and partner is then null. The
        /// delivery scope is released before the selected item is read.
        /// </summary>
        private bool OpenDictionaryPartners(out Partner_v3 partner)
        {
            partner = null;

            using (FDictionaryBig f = new(ECodeDataType.Partners))
            {
                using (BarcodeInput_v2.EnterDeliveryScope(f))
                {
                    if (f.ShowDialog(this) != WForms.DialogResult.OK)
                    {
                        return false;
                    }
                }

                // The dictionary opened for ECodeDataType.Partners must hand back a Partner_v3 on
                // OK, because the direct cast throws InvalidCastException for any other type.
                partner = (Partner_v3)f.selectedItem;
                return true;
            }
        }

        /// <summary>
        /// A blank search box, or an explicit request, opens the partner dictionary. Otherwise the
        /// text is looked up, and when nothing is found the text is passed on to client creation.
        /// </summary>
        private void SearchClient(bool isOpenDictionary = false)
        {
            Partner_v3 partner;
            // Text made only of whitespace counts as blank, so searching for spaces opens the
            // dictionary.
            if (isOpenDictionary || string.IsNullOrWhiteSpace(ktbSearch.Text))
            {
                if (OpenDictionaryPartners(out partner) == false)
                {
                    // Cancelling the dictionary keeps the current client and only clears the
                    // search box.
                    ktbSearch.Clear();
                    return;
                }
            }
            else
            {
                if (Partner_v3.FindMulti(ktbSearch.Text, out partner) is false)
                {
                    ApplicationLog.AddRecord(string.Format(Lang.КлиентСДаннымиНеНайденОткрытоОкноСозданиеНовогоКлиента, ktbSearch.Text));

                    // The unmatched search text goes in as CreatePartner's phone argument, so the
                    // new-client dialog starts with what was typed.
                    CreatePartner(ktbSearch.Text);
                    ktbSearch.Clear();
                    return;
                }
            }
            // Reached after a dictionary pick or a search match. Focus then moves to the address
            // field, which CheckPartner has just filled.
            CheckPartner(partner);
            ktbSearch.Clear();
            tbAddress.Focus();
        }

        /// <summary>
        /// Makes the partner the order's client. An empty partner address falls back to the
        /// configured delivery location. Blacklisted clients get the red header and a tomato
        /// coloured apply button.
        /// </summary>
        private void CheckPartner(Partner_v3 partner)
        {
            // The client is replaced on the order at once, before Apply, and stays replaced even
            // if the form is later cancelled.
            order.Partner = partner;
            tbClientName.Text = order.Partner.DisplayName;
            tbClientPhone.Text = order.Partner.Phone;
            // Assigning the address fires TextChanged, so the new client's address is looked up
            // for suggestions straight away.
            tbAddress.Text = string.IsNullOrWhiteSpace(order.Partner.Address) ? CurrentSettings_v2.DeliveryLocation : order.Partner.Address;
            khgClientInfo.HeaderVisibleSecondary = order.Partner.Blacklisted;
            // Both states are set each time, so moving from a blacklisted client to a normal one
            // hides the warning and restores orange.
            btnApply.BackColor = order.Partner.Blacklisted ? Color.Tomato : Color.DarkOrange;
        }

        private void ktbSearch_KeyDown(object sender, WForms.KeyEventArgs e)
        {
            // Return gets here only when OnKeyDown has not handled it, which means while the
            // suggestion list is hidden.
            if (e.KeyCode == WForms.Keys.Return)
            {
                SearchClient();
            }
        }

        private void btnAdd30Minutes_Click(object sender, EventArgs e)
        {
            // When the from/to toggle is checked, the shift buttons move the end of the window.
            // Otherwise they move the start.
            WForms.DateTimePicker DateDelivery = chbFromTo.Checked ? dtpToDateDelivery : dtpFromDateDelivery;
            // Setting Value fires the picker's ValueChanged handler, so pushing From past To drags
            // To with it. From 14:00 and To 14:15, shifted by 30 minutes, give From 14:30 and To
            // 14:30.
            DateDelivery.Value = DateDelivery.Value.AddMinutes(30);
        }

        private void btnAdd1Hour_Click(object sender, EventArgs e)
        {
            WForms.DateTimePicker DateDelivery = chbFromTo.Checked ? dtpToDateDelivery : dtpFromDateDelivery;
            DateDelivery.Value = DateDelivery.Value.AddHours(1);
        }

        private void btnAdd1Day_Click(object sender, EventArgs e)
        {
            WForms.DateTimePicker DateDelivery = chbFromTo.Checked ? dtpToDateDelivery : dtpFromDateDelivery;
            DateDelivery.Value = DateDelivery.Value.AddDays(1);
        }

        private void btnRemove1Day_Click(object sender, EventArgs e)
        {
            WForms.DateTimePicker DateDelivery = chbFromTo.Checked ? dtpToDateDelivery : dtpFromDateDelivery;
            // Moving To back below From pulls From back too. With To selected, From 10.01 12:00
            // and To 10.01 13:00 become 09.01 13:00 for both after one day back.
            DateDelivery.Value = DateDelivery.Value.AddDays(-1);
        }

        private void btnAdd7Days_Click(object sender, EventArgs e)
        {
            WForms.DateTimePicker DateDelivery = chbFromTo.Checked ? dtpToDateDelivery : dtpFromDateDelivery;
            DateDelivery.Value = DateDelivery.Value.AddDays(7);
        }

        /// <summary>
        /// Highlights the field the shift buttons will change, matching the toggle's checked state.
        /// </summary>
        private void chbFromTo_Click(object sender, EventArgs e)
        {
            // Click runs after the check box has flipped Checked, so these lines read the new
            // state. Checked makes To orange and From grey.
            btnFromDateDelivery.BackColor = chbFromTo.Checked ? Color.FromArgb(64, 64, 64) : Color.DarkOrange;
            btnToDateDelivery.BackColor = chbFromTo.Checked ? Color.DarkOrange : Color.FromArgb(64, 64, 64);
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            if (mdKeyboard.Visible)
            {
                // The suggestion panel is not resized here. Its height limit reads the keyboard's
                // visibility again on the next address change.
                mdKeyboard.Visible = false;
                // Row 5 holds the keyboard. A height of 0 collapses it, and 50 gives it a half
                // share of the percent rows.
                tlpMain.RowStyles[5].Height = 0;
            }
            else
            {
                mdKeyboard.Visible = true;
                tlpMain.RowStyles[5].Height = 50;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Takes the same path as Return in the search box.
            SearchClient();
        }

        /// <summary>
        /// A cancelled dialog leaves the current client as it is. On OK, the new partner goes
        /// through CheckPartner like a search match.
        /// </summary>
        private void CreatePartner(string phone = "")
        {
            using FCreatePartner f = new(EBonusesService.Нет, phone);

            if (f.ShowDialog(this) != WForms.DialogResult.OK)
            {
                return;
            }

            CheckPartner(f.partner);
        }

        private void btnNewClient_Click(object sender, EventArgs e)
        {
            CreatePartner();
        }

        /// <summary>
        /// Keeps start at or before end by pulling the end forward. The matching assignment on the
        /// other picker fires its handler, but the condition is then false, so the two handlers do
        /// not loop.
        /// </summary>
        private void dtpFromDateDelivery_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFromDateDelivery.Value > dtpToDateDelivery.Value)
            {
                dtpToDateDelivery.Value = dtpFromDateDelivery.Value;
            }
        }

        /// <summary>
        /// Keeps start at or before end by pulling the start back.
        /// </summary>
        private void dtpToDateDelivery_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFromDateDelivery.Value > dtpToDateDelivery.Value)
            {
                dtpFromDateDelivery.Value = dtpToDateDelivery.Value;
            }
        }

        private void btnDateDelivery_Click(object sender, EventArgs e)
        {
            // The button's name decides which picker the calendar edits, so renaming the buttons
            // changes which field is set.
            WForms.DateTimePicker DateDelivery = ((WForms.Control)sender).Name.Contains("FromDateDelivery") ? dtpFromDateDelivery : dtpToDateDelivery;
            using FCalendar f = new(TeltaRexCalendar.ETypeCalendar.Date)
            {
                selectedDate = DateDelivery.Value,
                StartPosition = WForms.FormStartPosition.Manual,
                FormBorderStyle = WForms.FormBorderStyle.None,
                Left = Left,
                Top = Top,
                Width = Width,
                Height = Height
            };

            // On cancel the picker keeps its value.
            if (f.ShowDialog(this) != WForms.DialogResult.OK)
            {
                return;
            }

            DateTime dt = f.selectedDate;
            // Seconds from the calendar are dropped, because the pickers show minutes only.
            DateDelivery.Value = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
        }

        private void FNewOrder_Load(object sender, EventArgs e)
        {
            // Runs after the constructor. An empty address gets the default location, and the
            // caret goes to the end of the text.
            tbAddress.Text = string.IsNullOrWhiteSpace(tbAddress.Text) ? CurrentSettings_v2.DeliveryLocation : tbAddress.Text;
            // If the assignment above changed the text, TextChanged has already made the panel
            // visible, so it is hidden again here. The constructor's address assignment in edit
            // mode also builds and shows it before Load.
            if (fastPanelSearch is not null && fastPanelSearch.Visible)
            {
                fastPanelSearch.Visible = false;
            }
            tbAddress.Select();
            tbAddress.SelectionStart = tbAddress.Text.Length;
        }

        private void bshgClearAddress_Click(object sender, EventArgs e)
        {
            // Unlike Load, the list is left open here, so suggestions for the default location
            // show up.
            tbAddress.Text = CurrentSettings_v2.DeliveryLocation;
            tbAddress.Select();
            tbAddress.SelectionStart = tbAddress.Text.Length;
        }

        private void bshgClearNote_Click(object sender, EventArgs e)
        {
            tbNote.Text = string.Empty;
        }

        private void bshgPickup_Click(object sender, EventArgs e)
        {
            // Setting the pickup text fires TextChanged, and CreateFastSearchWithList returns
            // early for it. The list is still hidden here, in case it was already open.
            tbAddress.Text = Lang.Самовывоз;
            if (fastPanelSearch is not null && fastPanelSearch.Visible)
            {
                fastPanelSearch.Visible = false;
            }
        }

        /// <summary>
        /// Runs on every address keystroke and fills the suggestion list from the Dadata address
        /// service. It is async void, so every failure must be caught here; an uncaught exception
        /// would not reach the caller. Replies can arrive out of order, so a slower reply for older
        /// text may overwrite the list.
        /// </summary>
        private async void CreateFastSearchWithList()
        {
            try
            {
                // Pickup text is not a street address, so no lookup is made while the field starts
                // with it.
                if (tbAddress.Text.StartsWith(Lang.Самовывоз)) return;
                // Tallest the list may grow: the layout height minus the apply row and 5 px, and
                // minus the keyboard height when the keyboard is shown.
                int heightPanel = mdKeyboard.Visible ? tlpMain.Height - btnApply.Height - mdKeyboard.Height - 5 : tlpMain.Height - btnApply.Height - 5;
                WForms.DataGridView dgvSearchData;
                // The panel and grid are built once, on the first keystroke, and reused after
                // that. OnKeyDown and LbSearchData_Click find the grid by the name
                // "dgvSearchData", so that name must stay the same.
                if (fastPanelSearch is not null)
                {
                    fastPanelSearch.Visible = true;
                    dgvSearchData = (WForms.DataGridView)fastPanelSearch.Controls["dgvSearchData"];
                }
                else
                {
                    // With the sizes set in InitializeComponent (caption 56, search row 38,
                    // address box 28), the panel top is 56 + 38 + 37 + 28 + 5 = 164 px, and it
                    // starts 1 px right of the address box and is 3 px wider.
                    int topPanelFastSearchItem = 37;
                    fastPanelSearch = new WForms.Panel
                    {
                        BackColor = Color.Transparent,
                        Width = tbAddress.Width + 3,
                        BorderStyle = WForms.BorderStyle.FixedSingle,
                        Location = new Point(tbAddress.Left + 1, lblCaption.Height + tlpSearch.Height + topPanelFastSearchItem + tbAddress.Height + 5),
                        Visible = true
                    };

                    dgvSearchData = new WForms.DataGridView
                    {
                        Name = "dgvSearchData",
                        AutoGenerateColumns = false,
                        AllowUserToOrderColumns = false,
                        AllowUserToResizeColumns = false,
                        AllowUserToResizeRows = false,
                        AllowUserToAddRows = false,
                        AllowUserToDeleteRows = false,
                        Dock = WForms.DockStyle.Fill,
                        BorderStyle = WForms.BorderStyle.None,
                        RowHeadersVisible = false,
                        ColumnHeadersVisible = false,
                        MultiSelect = false,
                        SelectionMode = WForms.DataGridViewSelectionMode.FullRowSelect,
                        BackgroundColor = Color.FromArgb(64, 64, 64),
                        ReadOnly = true
                    };

                    // Removing the handler first means a rebuilt grid never gets it twice, so one
                    // double click picks the address only once.
                    dgvSearchData.CellMouseDoubleClick -= DgvSearchData_CellMouseDoubleClick;
                    dgvSearchData.CellMouseDoubleClick += DgvSearchData_CellMouseDoubleClick;

                    int paddingRowHeight = 12;
                    int fontSizeHeight = GlobalCommon.GetSizeFontPixel(dgvSearchData, btnFromDateDelivery.Font);
                    // Row height is the pixel height of the button font plus 12 px of padding.
                    // With a 20 px font, rows are 32 px.
                    dgvSearchData.RowTemplate.Height = fontSizeHeight + paddingRowHeight;
                    dgvSearchData.RowTemplate.DefaultCellStyle.Font = btnFromDateDelivery.Font;
                    dgvSearchData.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.DarkOrange;

                    // This is the grid's only column, bound to Item.SpecialName.
                    // AutoGenerateColumns is off, so no other Item property is shown.
                    WForms.DataGridViewTextBoxColumn dgvcolSearchItemName = new();
                    dgvcolSearchItemName.Name = "colSearchItemName";
                    dgvcolSearchItemName.DataPropertyName = "SpecialName";
                    dgvcolSearchItemName.DisplayIndex = 1;
                    dgvcolSearchItemName.AutoSizeMode = WForms.DataGridViewAutoSizeColumnMode.Fill;
                    dgvSearchData.Columns.Add(dgvcolSearchItemName);
                    fastPanelSearch.Controls.Add(dgvSearchData);

                    // The panel is added to the form itself, not to the layout, so it floats over
                    // the note area. BringToFront keeps it on top of the other controls.
                    Controls.Add(fastPanelSearch);
                    fastPanelSearch.BringToFront();
                }

                // Blank text hides the list and skips the request.
                if (string.IsNullOrWhiteSpace(tbAddress.Text.ToLower()))
                {
                    fastPanelSearch.Visible = false;
                    return;
                }

                string countryCode = "RU";
                // Country setting 1 maps to BY and 2 maps to KZ. Any other value, including 0,
                // falls back to RU.
                switch (CurrentSettings_v2.Country)
                {
                    case 1:
                        countryCode = "BY";
                        break;
                    case 2:
                        countryCode = "KZ";
                        break;
                    default:
                        countryCode = "RU";
                        break;
                }

                // The locations filter limits suggestions to the single country chosen above.
                SuggestAddressRequest request = new(tbAddress.Text)
                {
                    locations =
                    [
                                new() { country_iso_code = countryCode }
                    ]
                };

                // The await was started on the UI thread, so the code after it runs there again
                // and can touch the grid and panel. Nothing after the await sets the panel
                // visible, so a panel hidden in the meantime stays hidden.
                SuggestResponse<Address> response = await apiDadata.SuggestAddress(request);
                // A null reply or an empty suggestion list hides the panel, so old rows never stay
                // under new text.
                if (response is null || response.suggestions is null || response.suggestions.Count == 0)
                {
                    fastPanelSearch.Visible = false;
                    return;
                }

                string[] arr = response.suggestions
                    .Select(a => a.value)
                    .ToArray();

                // The panel grows with the number of rows and stops at heightPanel. With 32 px
                // rows and a 300 px limit, 5 rows give 165 px (160 + 5) and 10 rows give 300.
                if (arr.Count() * dgvSearchData.RowTemplate.Height >= heightPanel)
                {
                    fastPanelSearch.Height = heightPanel;
                }
                else
                {
                    fastPanelSearch.Height = (arr.Count() * dgvSearchData.RowTemplate.Height) + 5;
                }

                // A new BindingSource is made on every reply. The arrow keys in OnKeyDown move its
                // Current item, and LbSearchData_Click reads that item.
                WForms.BindingSource bs = new() { DataSource = new BindingList<Item>() };
                // The source is bound before the rows are added, so each bs.Add shows up in the
                // grid.
                dgvSearchData.DataSource = bs;
                foreach (string s in arr)
                {
                    Item item = new()
                    {
                        SpecialName = s
                    };

                    bs.Add(item);
                }
            }
            catch (TaskCanceledException)
            {
                // нет интернета
                fastPanelSearch.Visible = false;
            }
            catch (HttpRequestException)
            {
                // нет интернета
                fastPanelSearch.Visible = false;
            }
            catch (Exception ex)
            {
                // Other failures are only logged. The panel keeps whatever it showed before.
                AppLogs.MessageLog(ex, "Method [FNewOrder.CreateFastSearchWithList]");
            }
        }

        private void DgvSearchData_CellMouseDoubleClick(object sender, WForms.DataGridViewCellMouseEventArgs e)
        {
            // The sender is the grid that raised the double click, and LbSearchData_Click casts it
            // back to a DataGridView.
            LbSearchData_Click(sender, null);
        }

        private void LbSearchData_Click(object sender, EventArgs e)
        {
            WForms.DataGridView dgv = (WForms.DataGridView)sender;
            // The event args are not used here, so Enter and double click can both call this
            // method with null.
            if (dgv is null || dgv.DataSource is null) return;
            // Current follows both arrow-key moves and clicked rows, because the grid and the
            // BindingSource share one position.
            Item item = (Item)((WForms.BindingSource)dgv.DataSource).Current;
            tbAddress.Text = item.SpecialName;
            tbAddress.Select();
            tbAddress.SelectionStart = tbAddress.Text.Length;

            // Setting the text above has already run the lookup, which makes the panel visible
            // again, so it has to be hidden after that assignment. The reply arriving later
            // refills the grid but leaves the panel hidden.
            fastPanelSearch.Visible = false;
        }

        private void bshgSelectNote_Click(object sender, EventArgs e)
        {
            // The form stays disabled while the note dialog is open, and is enabled again on both
            // paths.
            Enabled = false;
            using FNote f = new(tbNote.Text, ENoteType.Order);

            if (f.ShowDialog(this) != WForms.DialogResult.OK)
            {
                Enabled = true;
                return;
            }

            tbNote.Text = f.Note;
            Enabled = true;
        }

        #region Designer

        private IContainer components;
        private WForms.Button btnApply;
        private WForms.Button btnCancel;
        private WForms.TableLayoutPanel tlpMain;
        private WForms.Label label2;
        private WForms.TextBox tbClientPhone;
        private WForms.Label lblClientName;
        private WForms.TextBox tbClientName;
        private WForms.TextBox tbNote;
        private WForms.TextBox tbAddress;
        /// <summary>
        /// The client search box. Return here runs SearchClient, and its autocomplete list holds
        /// the partner names gathered in the constructor.
        /// </summary>
        private Krypton.Toolkit.KryptonTextBox ktbSearch;
        private WForms.Button btnAdd7Days;
        private WForms.Button btnAdd1Hour;
        private WForms.Button btnAdd30Minutes;
        private WForms.Panel pTop;
        private WForms.Label lblCaption;
        private WForms.Button btnKeyboard;
        /// <summary>
        /// Sits in row 5 of tlpMain. Its visibility also lowers the height limit of the suggestion
        /// panel.
        /// </summary>
        private TeltaRexKeyboard mdKeyboard;
        private WForms.TableLayoutPanel tableLayoutPanel1;
        private WForms.Button btnAdd1Day;
        private WForms.Button btnRemove1Day;
        /// <summary>
        /// From stays at or before To after each change made through either picker, because of the
        /// two ValueChanged handlers.
        /// </summary>
        private WForms.DateTimePicker dtpFromDateDelivery;
        private WForms.CheckBox chbFromTo;
        private WForms.DateTimePicker dtpToDateDelivery;
        private Krypton.Toolkit.KryptonHeaderGroup khgAddress;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgClearAddress;
        private Krypton.Toolkit.KryptonHeaderGroup khgNote;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgClearNote;
        private Krypton.Toolkit.KryptonHeaderGroup khgClientInfo;
        private WForms.Button btnSearch;
        private WForms.TableLayoutPanel tlpSearch;
        private WForms.Button btnNewClient;
        /// <summary>
        /// Both date buttons share btnDateDelivery_Click, and their Name values decide which picker
        /// it edits.
        /// </summary>
        private WForms.Button btnFromDateDelivery;
        private WForms.Button btnToDateDelivery;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgPickup;
        private Krypton.Toolkit.ButtonSpecHeaderGroup bshgSelectNote;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose also disposes the child controls, including the suggestion panel added
            // to Controls at run time.
            base.Dispose(disposing);
        }

        /// <summary>
        /// tlpMain has seven rows: caption, client search, address with client info beside it,
        /// note, date controls, keyboard, and apply/cancel. The client info group spans rows 2 and
        /// 3. StartPosition set here is replaced by Manual in the constructor, and KeyPreview lets
        /// OnKeyDown see keys first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new(typeof(FNewOrder));
            btnCancel = new WForms.Button();
            btnApply = new WForms.Button();
            tlpMain = new WForms.TableLayoutPanel();
            khgAddress = new Krypton.Toolkit.KryptonHeaderGroup();
            bshgPickup = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            bshgClearAddress = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            tbAddress = new WForms.TextBox();
            khgClientInfo = new Krypton.Toolkit.KryptonHeaderGroup();
            tbClientName = new WForms.TextBox();
            lblClientName = new WForms.Label();
            label2 = new WForms.Label();
            tbClientPhone = new WForms.TextBox();
            pTop = new WForms.Panel();
            lblCaption = new WForms.Label();
            btnKeyboard = new WForms.Button();
            mdKeyboard = new TeltaRexKeyboard();
            tableLayoutPanel1 = new WForms.TableLayoutPanel();
            chbFromTo = new WForms.CheckBox();
            btnAdd7Days = new WForms.Button();
            dtpToDateDelivery = new WForms.DateTimePicker();
            btnAdd1Day = new WForms.Button();
            btnAdd1Hour = new WForms.Button();
            btnRemove1Day = new WForms.Button();
            btnAdd30Minutes = new WForms.Button();
            dtpFromDateDelivery = new WForms.DateTimePicker();
            btnFromDateDelivery = new WForms.Button();
            btnToDateDelivery = new WForms.Button();
            khgNote = new Krypton.Toolkit.KryptonHeaderGroup();
            bshgClearNote = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            tbNote = new WForms.TextBox();
            tlpSearch = new WForms.TableLayoutPanel();
            btnSearch = new WForms.Button();
            ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            btnNewClient = new WForms.Button();
            bshgSelectNote = new Krypton.Toolkit.ButtonSpecHeaderGroup();
            tlpMain.SuspendLayout();
            ((ISupportInitialize)khgAddress).BeginInit();
            ((ISupportInitialize)khgAddress.Panel).BeginInit();
            khgAddress.Panel.SuspendLayout();
            khgAddress.SuspendLayout();
            ((ISupportInitialize)khgClientInfo).BeginInit();
            ((ISupportInitialize)khgClientInfo.Panel).BeginInit();
            khgClientInfo.Panel.SuspendLayout();
            khgClientInfo.SuspendLayout();
            pTop.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)khgNote).BeginInit();
            ((ISupportInitialize)khgNote.Panel).BeginInit();
            khgNote.Panel.SuspendLayout();
            khgNote.SuspendLayout();
            tlpSearch.SuspendLayout();
            SuspendLayout();
            //
            // btnCancel
            //
            btnCancel.AccessibleDescription = "Отмена";
            btnCancel.BackColor = Color.Firebrick;
            btnCancel.Cursor = WForms.Cursors.Hand;
            btnCancel.Dock = WForms.DockStyle.Fill;
            btnCancel.FlatAppearance.BorderColor = Color.White;
            btnCancel.FlatStyle = WForms.FlatStyle.Flat;
            btnCancel.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(543, 543);
            btnCancel.Margin = new WForms.Padding(0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(256, 56);
            btnCancel.TabIndex = 2;
            btnCancel.TabStop = false;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            //
            // btnApply
            //
            btnApply.AccessibleDescription = "Применить";
            btnApply.BackColor = Color.DarkOrange;
            btnApply.Cursor = WForms.Cursors.Hand;
            btnApply.Dock = WForms.DockStyle.Fill;
            btnApply.FlatAppearance.BorderColor = Color.White;
            btnApply.FlatStyle = WForms.FlatStyle.Flat;
            btnApply.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnApply.ForeColor = Color.White;
            btnApply.Location = new Point(1, 543);
            btnApply.Margin = new WForms.Padding(0);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(542, 56);
            btnApply.TabIndex = 3;
            btnApply.TabStop = false;
            btnApply.Text = "Подтвердить";
            btnApply.UseVisualStyleBackColor = false;
            btnApply.Click += btnApply_Click;
            //
            // tlpMain
            //
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 256F));
            tlpMain.Controls.Add(khgAddress, 0, 2);
            tlpMain.Controls.Add(khgClientInfo, 1, 2);
            tlpMain.Controls.Add(btnApply, 0, 6);
            tlpMain.Controls.Add(btnCancel, 1, 6);
            tlpMain.Controls.Add(pTop, 0, 0);
            tlpMain.Controls.Add(mdKeyboard, 0, 5);
            tlpMain.Controls.Add(tableLayoutPanel1, 0, 4);
            tlpMain.Controls.Add(khgNote, 0, 3);
            tlpMain.Controls.Add(tlpSearch, 0, 1);
            tlpMain.Dock = WForms.DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.Padding = new WForms.Padding(1);
            tlpMain.RowCount = 7;
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 56F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 38F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 70F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Percent, 50F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 66F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Percent, 50F));
            tlpMain.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 56F));
            tlpMain.Size = new Size(800, 600);
            tlpMain.TabIndex = 56;
            //
            // khgAddress
            //
            khgAddress.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] { bshgPickup, bshgClearAddress });
            khgAddress.Dock = WForms.DockStyle.Fill;
            khgAddress.HeaderVisibleSecondary = false;
            khgAddress.Location = new Point(1, 96);
            khgAddress.Margin = new WForms.Padding(0, 1, 0, 0);
            khgAddress.Name = "khgAddress";
            khgAddress.PaletteMode = Krypton.Toolkit.PaletteMode.Global;
            khgAddress.Panel.Controls.Add(tbAddress);
            khgAddress.Size = new Size(542, 69);
            khgAddress.StateCommon.HeaderPrimary.Back.Color1 = Color.FromArgb(64, 64, 64);
            khgAddress.StateCommon.HeaderPrimary.Back.Color2 = Color.FromArgb(64, 64, 64);
            khgAddress.StateCommon.HeaderPrimary.ButtonPadding = new WForms.Padding(-1, 1, -1, 1);
            khgAddress.StateCommon.HeaderPrimary.Content.ShortText.Color1 = Color.White;
            khgAddress.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgAddress.TabIndex = 58;
            khgAddress.ValuesPrimary.Heading = "Адрес доставки";
            khgAddress.ValuesPrimary.Image = null;
            //
            // bshgPickup
            //
            bshgPickup.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
            bshgPickup.Image = (Image)resources.GetObject("bshgPickup.Image");
            bshgPickup.Text = "Самовывоз";
            bshgPickup.UniqueName = "75cd426c53424168a4092c471307377d";
            bshgPickup.Click += bshgPickup_Click;
            //
            // bshgClearAddress
            //
            bshgClearAddress.Image = (Image)resources.GetObject("bshgClearAddress.Image");
            bshgClearAddress.Text = "Сброс";
            bshgClearAddress.UniqueName = "9e72f5b5fa504deab84f09083e4ab49f";
            bshgClearAddress.Click += bshgClearAddress_Click;
            //
            // tbAddress
            //
            tbAddress.AutoCompleteMode = WForms.AutoCompleteMode.SuggestAppend;
            tbAddress.AutoCompleteSource = WForms.AutoCompleteSource.CustomSource;
            tbAddress.BorderStyle = WForms.BorderStyle.None;
            tbAddress.Dock = WForms.DockStyle.Fill;
            tbAddress.Font = new Font("Verdana", 17.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbAddress.Location = new Point(0, 0);
            tbAddress.Margin = new WForms.Padding(0);
            tbAddress.Name = "tbAddress";
            tbAddress.Size = new Size(540, 28);
            tbAddress.TabIndex = 3;
            tbAddress.TextChanged += tbAddress_TextChanged;
            //
            // khgClientInfo
            //
            khgClientInfo.Dock = WForms.DockStyle.Fill;
            khgClientInfo.HeaderVisibleSecondary = false;
            khgClientInfo.Location = new Point(543, 96);
            khgClientInfo.Margin = new WForms.Padding(0, 1, 0, 0);
            khgClientInfo.Name = "khgClientInfo";
            khgClientInfo.PaletteMode = Krypton.Toolkit.PaletteMode.Global;
            khgClientInfo.Panel.Controls.Add(tbClientName);
            khgClientInfo.Panel.Controls.Add(lblClientName);
            khgClientInfo.Panel.Controls.Add(label2);
            khgClientInfo.Panel.Controls.Add(tbClientPhone);
            tlpMain.SetRowSpan(khgClientInfo, 2);
            khgClientInfo.Size = new Size(256, 225);
            khgClientInfo.StateCommon.HeaderPrimary.Back.Color1 = Color.FromArgb(64, 64, 64);
            khgClientInfo.StateCommon.HeaderPrimary.Back.Color2 = Color.FromArgb(64, 64, 64);
            khgClientInfo.StateCommon.HeaderPrimary.Content.ShortText.Color1 = Color.White;
            khgClientInfo.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgClientInfo.StateCommon.HeaderPrimary.HeaderPadding = new WForms.Padding(-1, -1, -1, 0);
            khgClientInfo.StateCommon.HeaderSecondary.Back.Color1 = Color.Tomato;
            khgClientInfo.StateCommon.HeaderSecondary.Back.Color2 = Color.Tomato;
            khgClientInfo.StateCommon.HeaderSecondary.Content.ShortText.Color1 = Color.White;
            khgClientInfo.StateCommon.HeaderSecondary.Content.ShortText.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgClientInfo.StateCommon.HeaderSecondary.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            khgClientInfo.TabIndex = 60;
            khgClientInfo.ValuesPrimary.Heading = "Данные клиента";
            khgClientInfo.ValuesPrimary.Image = (Image)resources.GetObject("khgClientInfo.ValuesPrimary.Image");
            khgClientInfo.ValuesSecondary.Heading = "Внимание клиент в чёрном списке";
            //
            // tbClientName
            //
            tbClientName.BorderStyle = WForms.BorderStyle.FixedSingle;
            tbClientName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbClientName.Location = new Point(4, 23);
            tbClientName.Name = "tbClientName";
            tbClientName.ReadOnly = true;
            tbClientName.Size = new Size(247, 22);
            tbClientName.TabIndex = 1;
            //
            // lblClientName
            //
            lblClientName.AutoSize = true;
            lblClientName.BackColor = Color.Transparent;
            lblClientName.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblClientName.Location = new Point(3, 3);
            lblClientName.Margin = new WForms.Padding(3, 3, 3, 0);
            lblClientName.Name = "lblClientName";
            lblClientName.Size = new Size(34, 17);
            lblClientName.TabIndex = 4;
            lblClientName.Text = "Имя";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label2.Location = new Point(3, 48);
            label2.Name = "label2";
            label2.Size = new Size(63, 17);
            label2.TabIndex = 7;
            label2.Text = "Телефон";
            //
            // tbClientPhone
            //
            tbClientPhone.BorderStyle = WForms.BorderStyle.FixedSingle;
            tbClientPhone.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbClientPhone.Location = new Point(4, 68);
            tbClientPhone.Name = "tbClientPhone";
            tbClientPhone.Size = new Size(247, 22);
            tbClientPhone.TabIndex = 2;
            //
            // pTop
            //
            tlpMain.SetColumnSpan(pTop, 2);
            pTop.Controls.Add(lblCaption);
            pTop.Controls.Add(btnKeyboard);
            pTop.Dock = WForms.DockStyle.Fill;
            pTop.Location = new Point(2, 1);
            pTop.Margin = new WForms.Padding(1, 0, 1, 0);
            pTop.Name = "pTop";
            pTop.Size = new Size(796, 56);
            pTop.TabIndex = 20;
            //
            // lblCaption
            //
            lblCaption.BackColor = Color.FromArgb(26, 26, 26);
            lblCaption.Dock = WForms.DockStyle.Fill;
            lblCaption.Font = new Font("Century Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblCaption.ForeColor = Color.White;
            lblCaption.Location = new Point(0, 0);
            lblCaption.Margin = new WForms.Padding(0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(740, 56);
            lblCaption.TabIndex = 16;
            lblCaption.Text = "Новый заказ";
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            //
            // btnKeyboard
            //
            btnKeyboard.BackColor = Color.FromArgb(64, 64, 64);
            btnKeyboard.Cursor = WForms.Cursors.Hand;
            btnKeyboard.Dock = WForms.DockStyle.Right;
            btnKeyboard.FlatAppearance.BorderColor = Color.DimGray;
            btnKeyboard.FlatStyle = WForms.FlatStyle.Flat;
            btnKeyboard.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnKeyboard.ForeColor = Color.Black;
            btnKeyboard.Image = (Image)resources.GetObject("btnKeyboard.Image");
            btnKeyboard.Location = new Point(740, 0);
            btnKeyboard.Margin = new WForms.Padding(0);
            btnKeyboard.Name = "btnKeyboard";
            btnKeyboard.Size = new Size(56, 56);
            btnKeyboard.TabIndex = 17;
            btnKeyboard.UseVisualStyleBackColor = false;
            btnKeyboard.Click += btnKeyboard_Click;
            //
            // mdKeyboard
            //
            tlpMain.SetColumnSpan(mdKeyboard, 2);
            mdKeyboard.Dock = WForms.DockStyle.Fill;
            mdKeyboard.Location = new Point(1, 387);
            mdKeyboard.Margin = new WForms.Padding(0);
            mdKeyboard.Name = "mdKeyboard";
            mdKeyboard.Size = new Size(798, 156);
            mdKeyboard.TabIndex = 57;
            mdKeyboard.TypeKeyboard = TeltaRexKeyboard.ETypeKeyboard.Full;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.BackColor = Color.FromArgb(64, 64, 64);
            tableLayoutPanel1.ColumnCount = 8;
            tlpMain.SetColumnSpan(tableLayoutPanel1, 2);
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 64F));
            tableLayoutPanel1.Controls.Add(chbFromTo, 0, 0);
            tableLayoutPanel1.Controls.Add(btnAdd7Days, 7, 0);
            tableLayoutPanel1.Controls.Add(dtpToDateDelivery, 3, 1);
            tableLayoutPanel1.Controls.Add(btnAdd1Day, 4, 0);
            tableLayoutPanel1.Controls.Add(btnAdd1Hour, 6, 0);
            tableLayoutPanel1.Controls.Add(btnRemove1Day, 1, 0);
            tableLayoutPanel1.Controls.Add(btnAdd30Minutes, 5, 0);
            tableLayoutPanel1.Controls.Add(dtpFromDateDelivery, 2, 1);
            tableLayoutPanel1.Controls.Add(btnFromDateDelivery, 2, 0);
            tableLayoutPanel1.Controls.Add(btnToDateDelivery, 3, 0);
            tableLayoutPanel1.Dock = WForms.DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(1, 321);
            tableLayoutPanel1.Margin = new WForms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Absolute, 32F));
            tableLayoutPanel1.RowStyles.Add(new WForms.RowStyle());
            tableLayoutPanel1.Size = new Size(798, 66);
            tableLayoutPanel1.TabIndex = 16;
            //
            // chbFromTo
            //
            chbFromTo.Appearance = WForms.Appearance.Button;
            chbFromTo.Cursor = WForms.Cursors.Hand;
            chbFromTo.Dock = WForms.DockStyle.Fill;
            chbFromTo.FlatAppearance.BorderColor = Color.DimGray;
            chbFromTo.FlatAppearance.CheckedBackColor = Color.DarkOrange;
            chbFromTo.FlatStyle = WForms.FlatStyle.Flat;
            chbFromTo.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            chbFromTo.ForeColor = Color.White;
            chbFromTo.Location = new Point(0, 0);
            chbFromTo.Margin = new WForms.Padding(0);
            chbFromTo.Name = "chbFromTo";
            tableLayoutPanel1.SetRowSpan(chbFromTo, 2);
            chbFromTo.Size = new Size(64, 70);
            chbFromTo.TabIndex = 4;
            chbFromTo.Text = "от/до";
            chbFromTo.TextAlign = ContentAlignment.MiddleCenter;
            chbFromTo.UseVisualStyleBackColor = true;
            chbFromTo.Click += chbFromTo_Click;
            //
            // btnAdd7Days
            //
            btnAdd7Days.BackColor = Color.FromArgb(64, 64, 64);
            btnAdd7Days.Cursor = WForms.Cursors.Hand;
            btnAdd7Days.Dock = WForms.DockStyle.Fill;
            btnAdd7Days.FlatAppearance.BorderColor = Color.DimGray;
            btnAdd7Days.FlatStyle = WForms.FlatStyle.Flat;
            btnAdd7Days.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnAdd7Days.ForeColor = Color.DarkOrange;
            btnAdd7Days.Location = new Point(734, 0);
            btnAdd7Days.Margin = new WForms.Padding(0);
            btnAdd7Days.Name = "btnAdd7Days";
            tableLayoutPanel1.SetRowSpan(btnAdd7Days, 2);
            btnAdd7Days.Size = new Size(64, 70);
            btnAdd7Days.TabIndex = 13;
            btnAdd7Days.Text = "+7 дней";
            btnAdd7Days.UseVisualStyleBackColor = false;
            btnAdd7Days.Click += btnAdd7Days_Click;
            //
            // dtpToDateDelivery
            //
            dtpToDateDelivery.CalendarTitleBackColor = SystemColors.ControlText;
            dtpToDateDelivery.CalendarTitleForeColor = SystemColors.ButtonHighlight;
            dtpToDateDelivery.CustomFormat = "dd.MM.yyyy HH:mm";
            dtpToDateDelivery.Dock = WForms.DockStyle.Fill;
            dtpToDateDelivery.Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpToDateDelivery.Format = WForms.DateTimePickerFormat.Custom;
            dtpToDateDelivery.Location = new Point(336, 32);
            dtpToDateDelivery.Margin = new WForms.Padding(1, 0, 1, 0);
            dtpToDateDelivery.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpToDateDelivery.Name = "dtpToDateDelivery";
            dtpToDateDelivery.ShowUpDown = true;
            dtpToDateDelivery.Size = new Size(205, 33);
            dtpToDateDelivery.TabIndex = 8;
            dtpToDateDelivery.Value = new DateTime(2023, 1, 9, 12, 0, 0, 0);
            dtpToDateDelivery.ValueChanged += dtpToDateDelivery_ValueChanged;
            //
            // btnAdd1Day
            //
            btnAdd1Day.BackColor = Color.FromArgb(64, 64, 64);
            btnAdd1Day.Cursor = WForms.Cursors.Hand;
            btnAdd1Day.Dock = WForms.DockStyle.Fill;
            btnAdd1Day.FlatAppearance.BorderColor = Color.DimGray;
            btnAdd1Day.FlatStyle = WForms.FlatStyle.Flat;
            btnAdd1Day.Image = Properties.Resources.btnRight48;
            btnAdd1Day.Location = new Point(542, 0);
            btnAdd1Day.Margin = new WForms.Padding(0);
            btnAdd1Day.Name = "btnAdd1Day";
            tableLayoutPanel1.SetRowSpan(btnAdd1Day, 2);
            btnAdd1Day.Size = new Size(64, 70);
            btnAdd1Day.TabIndex = 17;
            btnAdd1Day.UseVisualStyleBackColor = false;
            btnAdd1Day.Click += btnAdd1Day_Click;
            //
            // btnAdd1Hour
            //
            btnAdd1Hour.BackColor = Color.FromArgb(64, 64, 64);
            btnAdd1Hour.Cursor = WForms.Cursors.Hand;
            btnAdd1Hour.Dock = WForms.DockStyle.Fill;
            btnAdd1Hour.FlatAppearance.BorderColor = Color.DimGray;
            btnAdd1Hour.FlatStyle = WForms.FlatStyle.Flat;
            btnAdd1Hour.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnAdd1Hour.ForeColor = Color.DarkOrange;
            btnAdd1Hour.Location = new Point(670, 0);
            btnAdd1Hour.Margin = new WForms.Padding(0);
            btnAdd1Hour.Name = "btnAdd1Hour";
            tableLayoutPanel1.SetRowSpan(btnAdd1Hour, 2);
            btnAdd1Hour.Size = new Size(64, 70);
            btnAdd1Hour.TabIndex = 11;
            btnAdd1Hour.Text = "+1 час";
            btnAdd1Hour.UseVisualStyleBackColor = false;
            btnAdd1Hour.Click += btnAdd1Hour_Click;
            //
            // btnRemove1Day
            //
            btnRemove1Day.BackColor = Color.FromArgb(64, 64, 64);
            btnRemove1Day.Cursor = WForms.Cursors.Hand;
            btnRemove1Day.Dock = WForms.DockStyle.Fill;
            btnRemove1Day.FlatAppearance.BorderColor = Color.DimGray;
            btnRemove1Day.FlatStyle = WForms.FlatStyle.Flat;
            btnRemove1Day.Image = Properties.Resources.btnLeft48;
            btnRemove1Day.Location = new Point(64, 0);
            btnRemove1Day.Margin = new WForms.Padding(0);
            btnRemove1Day.Name = "btnRemove1Day";
            tableLayoutPanel1.SetRowSpan(btnRemove1Day, 2);
            btnRemove1Day.Size = new Size(64, 70);
            btnRemove1Day.TabIndex = 16;
            btnRemove1Day.UseVisualStyleBackColor = false;
            btnRemove1Day.Click += btnRemove1Day_Click;
            //
            // btnAdd30Minutes
            //
            btnAdd30Minutes.BackColor = Color.FromArgb(64, 64, 64);
            btnAdd30Minutes.Cursor = WForms.Cursors.Hand;
            btnAdd30Minutes.Dock = WForms.DockStyle.Fill;
            btnAdd30Minutes.FlatAppearance.BorderColor = Color.DimGray;
            btnAdd30Minutes.FlatStyle = WForms.FlatStyle.Flat;
            btnAdd30Minutes.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnAdd30Minutes.ForeColor = Color.DarkOrange;
            btnAdd30Minutes.Location = new Point(606, 0);
            btnAdd30Minutes.Margin = new WForms.Padding(0);
            btnAdd30Minutes.Name = "btnAdd30Minutes";
            tableLayoutPanel1.SetRowSpan(btnAdd30Minutes, 2);
            btnAdd30Minutes.Size = new Size(64, 70);
            btnAdd30Minutes.TabIndex = 10;
            btnAdd30Minutes.Text = "+30 мин.";
            btnAdd30Minutes.UseVisualStyleBackColor = false;
            btnAdd30Minutes.Click += btnAdd30Minutes_Click;
            //
            // dtpFromDateDelivery
            //
            dtpFromDateDelivery.CalendarTitleBackColor = SystemColors.ControlText;
            dtpFromDateDelivery.CalendarTitleForeColor = SystemColors.ButtonHighlight;
            dtpFromDateDelivery.CustomFormat = "dd.MM.yyyy HH:mm";
            dtpFromDateDelivery.Dock = WForms.DockStyle.Fill;
            dtpFromDateDelivery.Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpFromDateDelivery.Format = WForms.DateTimePickerFormat.Custom;
            dtpFromDateDelivery.Location = new Point(129, 32);
            dtpFromDateDelivery.Margin = new WForms.Padding(1, 0, 1, 0);
            dtpFromDateDelivery.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtpFromDateDelivery.Name = "dtpFromDateDelivery";
            dtpFromDateDelivery.ShowUpDown = true;
            dtpFromDateDelivery.Size = new Size(205, 33);
            dtpFromDateDelivery.TabIndex = 4;
            dtpFromDateDelivery.Value = new DateTime(2000, 1, 9, 12, 0, 0, 0);
            dtpFromDateDelivery.ValueChanged += dtpFromDateDelivery_ValueChanged;
            //
            // btnFromDateDelivery
            //
            btnFromDateDelivery.BackColor = Color.DarkOrange;
            btnFromDateDelivery.Dock = WForms.DockStyle.Fill;
            btnFromDateDelivery.FlatAppearance.BorderColor = Color.DimGray;
            btnFromDateDelivery.FlatStyle = WForms.FlatStyle.Flat;
            btnFromDateDelivery.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnFromDateDelivery.ForeColor = Color.White;
            btnFromDateDelivery.Location = new Point(128, 0);
            btnFromDateDelivery.Margin = new WForms.Padding(0);
            btnFromDateDelivery.Name = "btnFromDateDelivery";
            btnFromDateDelivery.Size = new Size(207, 32);
            btnFromDateDelivery.TabIndex = 18;
            btnFromDateDelivery.Text = "Доставка от:";
            btnFromDateDelivery.UseVisualStyleBackColor = false;
            btnFromDateDelivery.Click += btnDateDelivery_Click;
            //
            // btnToDateDelivery
            //
            btnToDateDelivery.Dock = WForms.DockStyle.Fill;
            btnToDateDelivery.FlatAppearance.BorderColor = Color.DimGray;
            btnToDateDelivery.FlatStyle = WForms.FlatStyle.Flat;
            btnToDateDelivery.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnToDateDelivery.ForeColor = Color.White;
            btnToDateDelivery.Location = new Point(335, 0);
            btnToDateDelivery.Margin = new WForms.Padding(0);
            btnToDateDelivery.Name = "btnToDateDelivery";
            btnToDateDelivery.Size = new Size(207, 32);
            btnToDateDelivery.TabIndex = 19;
            btnToDateDelivery.Text = "Доставка до:";
            btnToDateDelivery.UseVisualStyleBackColor = true;
            btnToDateDelivery.Click += btnDateDelivery_Click;
            //
            // khgNote
            //
            khgNote.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecHeaderGroup[] { bshgSelectNote, bshgClearNote });
            khgNote.Dock = WForms.DockStyle.Fill;
            khgNote.HeaderVisibleSecondary = false;
            khgNote.Location = new Point(1, 165);
            khgNote.Margin = new WForms.Padding(0);
            khgNote.Name = "khgNote";
            khgNote.PaletteMode = Krypton.Toolkit.PaletteMode.Global;
            khgNote.Panel.Controls.Add(tbNote);
            khgNote.Size = new Size(542, 156);
            khgNote.StateCommon.HeaderPrimary.Back.Color1 = Color.FromArgb(64, 64, 64);
            khgNote.StateCommon.HeaderPrimary.Back.Color2 = Color.FromArgb(64, 64, 64);
            khgNote.StateCommon.HeaderPrimary.ButtonPadding = new WForms.Padding(-1, 1, -1, 1);
            khgNote.StateCommon.HeaderPrimary.Content.ShortText.Color1 = Color.White;
            khgNote.StateCommon.HeaderPrimary.Content.ShortText.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            khgNote.TabIndex = 59;
            khgNote.ValuesPrimary.Heading = "Примечание к заказу";
            khgNote.ValuesPrimary.Image = null;
            //
            // bshgClearNote
            //
            bshgClearNote.Image = (Image)resources.GetObject("bshgClearNote.Image");
            bshgClearNote.Text = "Сброс";
            bshgClearNote.UniqueName = "9e72f5b5fa504deab84f09083e4ab49f";
            bshgClearNote.Click += bshgClearNote_Click;
            //
            // tbNote
            //
            tbNote.BorderStyle = WForms.BorderStyle.None;
            tbNote.Dock = WForms.DockStyle.Fill;
            tbNote.Location = new Point(0, 0);
            tbNote.Multiline = true;
            tbNote.Name = "tbNote";
            tbNote.Size = new Size(540, 119);
            tbNote.TabIndex = 5;
            //
            // tlpSearch
            //
            tlpSearch.BackColor = Color.White;
            tlpSearch.ColumnCount = 3;
            tlpMain.SetColumnSpan(tlpSearch, 2);
            tlpSearch.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Percent, 100F));
            tlpSearch.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 112F));
            tlpSearch.ColumnStyles.Add(new WForms.ColumnStyle(WForms.SizeType.Absolute, 256F));
            tlpSearch.Controls.Add(btnSearch, 1, 0);
            tlpSearch.Controls.Add(ktbSearch, 0, 0);
            tlpSearch.Controls.Add(btnNewClient, 2, 0);
            tlpSearch.Dock = WForms.DockStyle.Fill;
            tlpSearch.Location = new Point(1, 57);
            tlpSearch.Margin = new WForms.Padding(0);
            tlpSearch.Name = "tlpSearch";
            tlpSearch.RowCount = 1;
            tlpSearch.RowStyles.Add(new WForms.RowStyle(WForms.SizeType.Percent, 100F));
            tlpSearch.Size = new Size(798, 38);
            tlpSearch.TabIndex = 61;
            //
            // btnSearch
            //
            btnSearch.AccessibleDescription = "Поиск";
            btnSearch.BackColor = Color.DimGray;
            btnSearch.Cursor = WForms.Cursors.Hand;
            btnSearch.Dock = WForms.DockStyle.Fill;
            btnSearch.FlatAppearance.BorderColor = Color.White;
            btnSearch.FlatStyle = WForms.FlatStyle.Flat;
            btnSearch.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnSearch.ForeColor = Color.White;
            btnSearch.Image = (Image)resources.GetObject("btnSearch.Image");
            btnSearch.ImageAlign = ContentAlignment.MiddleLeft;
            btnSearch.Location = new Point(430, 0);
            btnSearch.Margin = new WForms.Padding(0);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(112, 38);
            btnSearch.TabIndex = 57;
            btnSearch.TabStop = false;
            btnSearch.Text = "Поиск";
            btnSearch.TextAlign = ContentAlignment.MiddleRight;
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += btnSearch_Click;
            //
            // ktbSearch
            //
            ktbSearch.AutoCompleteMode = WForms.AutoCompleteMode.SuggestAppend;
            ktbSearch.AutoCompleteSource = WForms.AutoCompleteSource.CustomSource;
            ktbSearch.CueHint.Color1 = Color.Silver;
            ktbSearch.CueHint.CueHintText = "Поиск и выбор клиента";
            ktbSearch.CueHint.Font = new Font("Verdana", 18F, FontStyle.Italic, GraphicsUnit.Point, 204);
            ktbSearch.CueHint.Padding = new WForms.Padding(0);
            ktbSearch.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            ktbSearch.Dock = WForms.DockStyle.Fill;
            ktbSearch.Location = new Point(1, 0);
            ktbSearch.Margin = new WForms.Padding(1, 0, 0, 0);
            ktbSearch.MaxLength = 255;
            ktbSearch.Name = "ktbSearch";
            ktbSearch.Size = new Size(429, 38);
            ktbSearch.StateCommon.Content.Font = new Font("Verdana", 18F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ktbSearch.StateCommon.Content.Padding = new WForms.Padding(-1, -1, -1, 7);
            ktbSearch.TabIndex = 0;
            ktbSearch.KeyDown += ktbSearch_KeyDown;
            //
            // btnNewClient
            //
            btnNewClient.BackColor = Color.DarkOrange;
            btnNewClient.Dock = WForms.DockStyle.Fill;
            btnNewClient.FlatAppearance.BorderColor = Color.White;
            btnNewClient.FlatStyle = WForms.FlatStyle.Flat;
            btnNewClient.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnNewClient.ForeColor = Color.White;
            btnNewClient.Location = new Point(542, 0);
            btnNewClient.Margin = new WForms.Padding(0);
            btnNewClient.Name = "btnNewClient";
            btnNewClient.Size = new Size(256, 38);
            btnNewClient.TabIndex = 62;
            btnNewClient.Text = "Новый клиент";
            btnNewClient.UseVisualStyleBackColor = false;
            btnNewClient.Click += btnNewClient_Click;
            //
            // bshgSelectNote
            //
            bshgSelectNote.Image = (Image)resources.GetObject("bshgSelectNote.Image");
            bshgSelectNote.Text = "Выбрать";
            bshgSelectNote.UniqueName = "4d16703acd5e4768ab0ee77788e4783c";
            bshgSelectNote.Click += bshgSelectNote_Click;
            //
            // FNewOrder
            //
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = WForms.AutoScaleMode.Font;
            ClientSize = new Size(800, 600);
            Controls.Add(tlpMain);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            FormBorderStyle = WForms.FormBorderStyle.None;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FNewOrder";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = WForms.FormStartPosition.CenterParent;
            Text = "Новый заказ";
            TopMost = true;
            Load += FNewOrder_Load;
            tlpMain.ResumeLayout(false);
            ((ISupportInitialize)khgAddress.Panel).EndInit();
            khgAddress.Panel.ResumeLayout(false);
            khgAddress.Panel.PerformLayout();
            ((ISupportInitialize)khgAddress).EndInit();
            khgAddress.ResumeLayout(false);
            ((ISupportInitialize)khgClientInfo.Panel).EndInit();
            khgClientInfo.Panel.ResumeLayout(false);
            khgClientInfo.Panel.PerformLayout();
            ((ISupportInitialize)khgClientInfo).EndInit();
            khgClientInfo.ResumeLayout(false);
            pTop.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)khgNote.Panel).EndInit();
            khgNote.Panel.ResumeLayout(false);
            khgNote.Panel.PerformLayout();
            ((ISupportInitialize)khgNote).EndInit();
            khgNote.ResumeLayout(false);
            tlpSearch.ResumeLayout(false);
            tlpSearch.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
