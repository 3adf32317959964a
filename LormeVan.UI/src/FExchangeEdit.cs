/*
 * Edits one ExchangeOptions object in place and runs its exchange operations. The constructor
 * fills the goods-group tree, device list, object list and partner source, and subscribes to the
 * exchange's ChangeResponse event. Load binds the controls to the exchange's properties and calls
 * LoadOptions, which shows only the option rows that suit the selected device. Save and the export
 * buttons turn the ticked tree nodes into a comma-separated GoodsGroups string. The export, import
 * and first-export buttons pass dsGlobalData to the exchange and wait for it to return, while
 * ChangeResponse callbacks ask the user for confirmation or update the status strip.
 */
using LormeVan.DeviceManager;
using LormeVan.BusinesLogic;
using LormeVan.UI.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FExchangeEdit : Form
    {
        public DataSet dsGlobalData;
        /// <summary>
        /// Created over the Partners table once it has been filled; SearchPartner gives it to each
        /// Partner_v2 lookup.
        /// </summary>
        BindingSource bsPartners;
        /// <summary>
        /// The same object the caller passed in: bindings and handlers write to it directly, so the
        /// caller sees every edit through its own reference.
        /// </summary>
        ExchangeOptions exchange;
        /// <summary>
        /// Choice makes the form view-only for the main settings and opens it on the Action tab
        /// (see the end of LoadOptions).
        /// </summary>
        private readonly TypesChanges typeChanges;

        public FExchangeEdit(ExchangeOptions exchange, DataSet dsGlobalData, TypesChanges typesChanges)
        {
            // Must be set before FillTreeView, which reads exchange.GoodsGroups to decide which
            // nodes start ticked.
            this.exchange = exchange;
            this.dsGlobalData = dsGlobalData;
            typeChanges = typesChanges;

            InitializeComponent();

            // Runs after InitializeComponent because it sets chbAllGroups.Checked and adds nodes
            // to tvGoodsGroups; the checkbox ends up matching the last root row, or keeps its
            // designer default (checked) if there are no root groups.
            FillTreeView(tvGoodsGroups, DictionaryGroups.GetGroups(ECodeDataType.Goods));

            // Загружаем данные об устройствах
            cbTypeExchangeDevices.DisplayMember = "Name";
            cbTypeExchangeDevices.ValueMember = "ID";
            // DataSource is set last, after DisplayMember and ValueMember, so the list is built
            // with the right columns.
            cbTypeExchangeDevices.DataSource = ExchangeCommon.GetServicesDevices;

            BindingSource bsObjects = new BindingSource(dsGlobalData, "Objects");
            cbObjects.DataSource = bsObjects;
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.ValueMember = "ID";

            // Loads partners into dsGlobalData before bsPartners is created over the "Partners"
            // table.
            Partner_v2.GetPartners(dsGlobalData);
            bsPartners = new BindingSource(dsGlobalData, "Partners");


            // Lets the exchange ask questions and report progress through this form while an
            // operation runs.
            this.exchange.ChangeResponse += Exchange_ChangeResponse;
        }

        /// <summary>
        /// Обработчик событий запрашиваемых веб-вервером
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Exchange_ChangeResponse(object sender, DevicesEventArgs e)
        {
            try
            {
                // Any other response code is ignored apart from the DoEvents call below.
                switch (e.ResponseCode)
                {
                    case (int)EResponseServer.Confirm:

                        // With no window handle there is nothing to own the message box, so
                        // e.IsResult is left as the sender set it.
                        if (this.IsHandleCreated == false) break;

                        //Запрос подтверждения
                        DialogResult dialogResult = 
                            MessageBox.Show(this, e.Response, "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // Only "Yes" gives true; closing the box or answering "No" gives false.
                        e.IsResult = dialogResult == DialogResult.Yes;

                        break;

                    case (int)EResponseServer.Information:

                        //Информационное сообщение
                        tsslExchangeStatus.Text = e.Response;
                         
                        break;
                }

                // Processes pending window messages so the new status text and the spinner repaint
                // while a long operation is still running in a button handler.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown back into the code that raised the event.
                AppLogs.MessageLog(ex, "Метод [Exchange_ChangeResponse]", ELogStatus.Error, false, false);
            }
        }

        /// <summary>
        /// Загрузить параметры обмена
        /// </summary>
        private void LoadOptions()
        {
            // Layout is suspended while up to five rows change height, so the table is laid out
            // only once, at the end.
            tlpCommon.SuspendLayout();

            // Показываем кнопку "Первая выгрузка"
            btnFirstExport.Visible = true;
            // Resets everything to its defaults first, because LoadOptions is also called after
            // each device change and must not keep the previous device's hidden rows or buttons.
            btnExport.Visible = true;

            // Показать/спрятать доп. параметры
            ShowHideOptions(true, true, true, true, true);

            // Лого выбранного устройства
            pbLogoDevice.BackgroundImage = Properties.Resources.NoImage;

            // Group selection follows the "all groups" checkbox; the UNICOAPTEKA case below
            // overrides this.
            tvGoodsGroups.Enabled = !chbAllGroups.Checked;
            chbAllGroups.Enabled = true;

            // Настройки объекта по-умолчанию
            if (exchange.ObjectID == 0) cbObjects.SelectedValue = 1;

            //Получение выбранного партнёра
            if (exchange.PartnerID > 0) SearchPartner(string.Empty, exchange.PartnerID);

            // Rows shown per device: LOYVERSEPOS and ATOLEXCEL show only the path; PORT shows only
            // objects; EVOTOR shows the API key and period; UNICOAPTEKA shows the path and
            // objects; Cleverence shows objects and URL. Any other value keeps all five rows and
            // the NoImage logo.
            switch(exchange.ExchangeDevice)
            {
                case EExchangeDevice.LOYVERSEPOS:

                    ShowHideOptions(true, false, false, false, false);
                    pbLogoDevice.BackgroundImage = Properties.Resources.loyverse_logo;
                    btnFirstExport.Visible = false;
                    break;

                case EExchangeDevice.PORT:

                    ShowHideOptions(false, false, false, true, false);
                    pbLogoDevice.BackgroundImage = Properties.Resources.port_logo;
                    btnFirstExport.Visible = false;
                    break;

                case EExchangeDevice.ATOLEXCEL:

                    ShowHideOptions(true, false, false, false, false);
                    pbLogoDevice.BackgroundImage = Properties.Resources.atol_logo;
                    break;

                case EExchangeDevice.EVOTOR:

                    ShowHideOptions(false, true, true, false, false);
                    pbLogoDevice.BackgroundImage = Properties.Resources.evotor_logo;
                    break;

                case EExchangeDevice.UNICOAPTEKA:

                    ShowHideOptions(true, false, false, true, false);
                    pbLogoDevice.BackgroundImage = Properties.Resources.uniko_apteka_logo;
                    btnFirstExport.Visible = false;
                    btnExport.Visible = false;
                    // Group selection is turned off completely for this device, together with the
                    // export buttons.
                    tvGoodsGroups.Enabled = false;
                    chbAllGroups.Enabled = false;
                    break;

                case EExchangeDevice.Cleverence:

                    ShowHideOptions(false, false, false, true, true);
                    pbLogoDevice.BackgroundImage = Properties.Resources.cleverence_logo;
                    btnFirstExport.Visible = false;
                    break;
            }

            // In choice mode, the type/name, API key and URL panels are locked and Save is hidden;
            // the path, period and object rows stay editable.
            if(typeChanges == TypesChanges.Choice)
            {
                pMainInfo.Enabled = false;
                pApiKey.Enabled = false;
                pUrl.Enabled = false; 
                tcMain.SelectedTab = tpAction;
                btnCancel.Text = "Закрыть";
                btnSave.Visible = false;
            }

            tlpCommon.ResumeLayout();
        }

        /// <summary>
        /// Each flag shows or hides one row of tlpCommon. Row 0 (type and name) is always visible.
        /// </summary>
        private void ShowHideOptions
            (bool isPathExchange = true, 
            bool isApiKey = true, 
            bool isPeriod = true, 
            bool isObjects = true,
            bool isUrl = true)
        {
            //Показать/Скрыть каталог обмена
            pPathExchange.Visible = isPathExchange;
            // Row indexes 1–5 match the cells the designer places the panels in (path 1, API key
            // 2, period 3, objects 4, URL 5). Setting a hidden row's height to 0 collapses it, so
            // no 50-pixel gap is left.
            tlpCommon.RowStyles[1].Height = isPathExchange ? 50 : 0;

            //Показать/Скрыть API-ключ
            pApiKey.Visible = isApiKey;
            tlpCommon.RowStyles[2].Height = isApiKey ? 50 : 0;

            //Показать/Скрыть Период
            pPeriod.Visible = isPeriod;
            tlpCommon.RowStyles[3].Height = isPeriod ? 50 : 0;

            //Показать/Скрыть Объекты
            pObjects.Visible = isObjects;
            tlpCommon.RowStyles[4].Height = isObjects ? 50 : 0;

            //Показать/Скрыть адрес WEB-сервера
            pUrl.Visible = isUrl;
            tlpCommon.RowStyles[5].Height = isUrl ? 50 : 0;
        }

        /// <summary>
        /// Returns true only if the user confirms the dictionary dialog, at least one row comes
        /// back, and its ID matches a partner.
        /// </summary>
        private bool OpenDictionaryPartners()
        {
            //Запуск интерфейса выбора партнёра
            FDictionary fDictionary = new FDictionary(string.Empty, dsGlobalData) { TypeData = (int)ECodeDataType.Partners, TypeChange = (int)TypesChanges.Choice };

            if (fDictionary.ShowDialog(this) != DialogResult.OK) return false;

            DataRow[] rows = fDictionary.DictRows;

            if (rows == null || rows.Length == 0) return false;

            // Only the first chosen row is used, even if the dictionary returns several.
            bool search = SearchPartner(string.Empty, Convert.ToInt32(rows[0]["ID"]));

            return search;
        }

        private bool SearchPartner(string TextSearch, int PartnerID = 0)
        {
            // Each search uses a new Partner_v2 over the shared bsPartners; the result is read
            // from its ID and DisplayName.
            Partner_v2 partner = new Partner_v2() { bsDictionary = bsPartners };

            partner.Find(TextSearch, PartnerID);

            // An ID of 0 means nothing matched: the text box is cleared but exchange.PartnerID
            // keeps its previous value.
            if (partner.ID == 0)
            {
                // Не удалось найти партнёра
                tbPartner.Clear();
                return false;
            }
            else
            {
                // Найден искомый партнёр
                tbPartner.Text = partner.DisplayName;
                exchange.PartnerID = partner.ID;

                return true;
            }
        }

        /// <summary>
        /// Закрыть форму
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Закрыть форму по нажатию ESC
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so the form gets Esc even when a child control has focus.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Закрыть форму
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Проверка заполнения названия
            if (string.IsNullOrWhiteSpace(exchange.Name)) exchange.Name = cbTypeExchangeDevices.Text;

            // Получить список групп товаров
            if(chbAllGroups.Checked)
            {
                // An empty string means no group filter, matching the way FillTreeView treats an
                // empty GoodsGroups as "all groups".
                exchange.GoodsGroups = string.Empty;
            }
            else
            {
                CallRecursive(tvGoodsGroups);
            }

            // Other fields are already written to exchange through the bindings; here only the
            // name fallback and the group list are completed.
            DialogResult = DialogResult.OK;
        }

        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            // This binding uses the default validation-time update, which is why the
            // SelectionChangeCommitted handler writes TypeExchangeDevice itself. The other
            // bindings update on every property change.
            cbTypeExchangeDevices.DataBindings.Add("SelectedValue", exchange, nameof(exchange.TypeExchangeDevice));
            tbDisplayName.DataBindings.Add("Text", exchange, nameof(exchange.Name), true, DataSourceUpdateMode.OnPropertyChanged);
            tbPathExchange.DataBindings.Add("Text", exchange, nameof(exchange.PathExchange), true, DataSourceUpdateMode.OnPropertyChanged);
            tbApiKey.DataBindings.Add("Text", exchange, nameof(exchange.ApiKey), true, DataSourceUpdateMode.OnPropertyChanged);
            dtpPeriodStart.DataBindings.Add("Value", exchange, nameof(exchange.PeriodStart), true, DataSourceUpdateMode.OnPropertyChanged);
            dtpPeriodEnd.DataBindings.Add("Value", exchange, nameof(exchange.PeriodEnd), true, DataSourceUpdateMode.OnPropertyChanged);
            cbObjects.DataBindings.Add("SelectedValue", exchange, nameof(exchange.ObjectID), true, DataSourceUpdateMode.OnPropertyChanged);
            tbUrl.DataBindings.Add("Text", exchange, nameof(exchange.Url), true, DataSourceUpdateMode.OnPropertyChanged);

            // Called after the bindings so that the default object chosen in LoadOptions goes
            // through the cbObjects binding.
            LoadOptions();
        }

        /// <summary>
        /// Рекурсивная функция для проверки: отмечены дочерние элементы или нет
        /// </summary>
        /// <param name="treeNode"></param>
        private void PrintRecursive(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Checked)
                {
                    // The first ID is written on its own and later IDs are added after a comma, so
                    // the list never starts with a comma.
                    exchange.GoodsGroups = string.IsNullOrWhiteSpace(exchange.GoodsGroups) ? tn.Tag.ToString() : $"{exchange.GoodsGroups},{tn.Tag}";
                }

                // Visits every descendant whether or not this node is ticked, so a ticked child
                // under an unticked parent is still included.
                PrintRecursive(tn);
            }
        }

        /// <summary>
        /// Перебор корневых элементов TreeView
        /// </summary>
        /// <param name="treeView"></param>
        private void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection nodes = treeView.Nodes;
            // Starts from empty so that groups ticked in an earlier save or export are not kept.
            // Example: root 1 ticked with ticked child 5, and root 2 unticked with ticked child 7,
            // gives "1,5,7" (depth-first order).
            exchange.GoodsGroups = string.Empty;

            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                {
                    exchange.GoodsGroups = string.IsNullOrWhiteSpace(exchange.GoodsGroups) ? n.Tag.ToString() : $"{exchange.GoodsGroups},{n.Tag}";
                }

                PrintRecursive(n);
            }
        }

        /// <summary>
        /// Добавить в TreeView корневые элементы
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="dt"></param>
        private void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();
            // Root groups are the rows with ParentID 0; FillNode adds their subtrees.
            DataRow[] rows = dt.Select("ParentID = 0");

            foreach (DataRow dr in rows)
            {
                // Добавляем корневой элемент
                TreeNode treeNode = new TreeNode(dr["Name"].ToString()) { Tag = dr["ID"] };

                // An empty GoodsGroups ticks every node. Otherwise a node is ticked only if one of
                // the comma-separated parts equals its ID text exactly, with no trimming, so "3,
                // 4" would not match ID 4.
                if (string.IsNullOrWhiteSpace(exchange.GoodsGroups)) { treeNode.Checked = true; chbAllGroups.Checked = true; }
                else
                {
                    foreach (string s in exchange.GoodsGroups.Split(',')) if (s == treeNode.Tag.ToString()) treeNode.Checked = true;
                    chbAllGroups.Checked = false;
                }

                treeView.Nodes.Add(treeNode);

                // Рекурсивно добавляем дочерние элементы
                FillNode(treeNode, dt);
            }
        }

        /// <summary>
        /// Добавить в TreeNode дочерние элементы
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="dt"></param>
        private void FillNode(TreeNode parentNode, DataTable dt)
        {
            // Queries the table again for each node; the recursion goes as deep as the group
            // hierarchy.
            DataRow[] childRows = dt.Select($"ParentID = {parentNode.Tag}");

            foreach (DataRow dr in childRows)
            {
                // Добавляем дочерний элемент
                TreeNode childNode = new TreeNode(dr["Name"].ToString()) { Tag = dr["ID"] };
                if (string.IsNullOrWhiteSpace(exchange.GoodsGroups)) { childNode.Checked = true; }
                else
                {
                    foreach (string s in exchange.GoodsGroups.Split(',')) if (s == childNode.Tag.ToString()) childNode.Checked = true;
                }

                parentNode.Nodes.Add(childNode);

                // Рекурсивно добавляем дочерние элементы
                FillNode(childNode, dt);
            }
        }

        /// <summary>
        /// Событие - изменяет состояние флага все группы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            // When "all groups" is ticked the tree is ignored on save and export, so it is
            // disabled.
            if ((sender as CheckBox).Checked) tvGoodsGroups.Enabled = false; else tvGoodsGroups.Enabled = true;
        }

        /// <summary>
        /// Отметка дочерних элементов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvGoodsGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked raises AfterCheck again for each child, so a tick or untick passes
            // down through every level of the subtree.
            foreach (TreeNode tn in e.Node.Nodes)
            {
                tn.Checked = e.Node.Checked;
            }
        }

        /// <summary>
        /// Снять/отметить все группы в выгрузке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiChecked_Click(object sender, EventArgs e)
        {
            foreach (TreeNode tn in tvGoodsGroups.Nodes)
            {
                // The menu item is identified by its Name; only root nodes are set here, and
                // AfterCheck passes the state down to their descendants.
                tn.Checked = (sender as ToolStripMenuItem).Name == "tsmiCheckedAllGroups";
            }
        }
        /// <summary>
        /// Открытие интерфейса для указания пути сохранения данных для выгрузки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenPathExport_Click(object sender, EventArgs e)
        {
            // The text-box binding passes the chosen folder into exchange.PathExchange.
            if (fbdDirectory.ShowDialog() != DialogResult.OK) return;
            tbPathExchange.Text = fbdDirectory.SelectedPath;
        }

        /// <summary>
        /// Выполнить выгрузку
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Rebuilds GoodsGroups from the current ticks before exporting, so the export uses
            // what is on screen even if it has not been saved.
            pbLoadSpinner.Visible = true;

            // Получить список групп товаров
            if (chbAllGroups.Checked)
            {
                exchange.GoodsGroups = string.Empty;
            }
            else
            {
                CallRecursive(tvGoodsGroups);
            }

            // Runs inside this click handler; the form stays busy until it returns.
            exchange.ExportData(dsGlobalData);
            //Убрать при окончании операции
            exchange.SetResponse(string.Empty);

            pbLoadSpinner.Visible = false;
        }

        /// <summary>
        /// Выполнить загрузку данных серверного обмена
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The layout is disabled during the import so buttons cannot be clicked again while
            // DoEvents runs inside ChangeResponse.
            tlpMain.Enabled = false;
            pbLoadSpinner.Visible = true;

            exchange.ImportData(dsGlobalData);
            //Убрать при окончании операции
            exchange.SetResponse(string.Empty);

            pbLoadSpinner.Visible = false;
            tlpMain.Enabled = true;
        }

        /// <summary>
        /// Событие - изменилось устройство обмена
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbTypeExchangeDevices_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Written directly instead of waiting for the binding to update, so LoadOptions works
            // from the new choice.
            exchange.TypeExchangeDevice = (int)cbTypeExchangeDevices.SelectedValue;
            // Through the OnPropertyChanged binding, this also replaces exchange.Name with the
            // device name.
            tbDisplayName.Text = cbTypeExchangeDevices.Text;
            LoadOptions();
        }

        private void btnFirstExport_Click(object sender, EventArgs e)
        {
            pbLoadSpinner.Visible = true;

            // Like export, this runs inside the click handler and hides the spinner only after it
            // returns.
            exchange.GetBasicData(dsGlobalData);
            //Убрать при окончании операции
            exchange.SetResponse(string.Empty);

            pbLoadSpinner.Visible = false;
        }

        private void dtpPeriod_ValueChanged(object sender, EventArgs e)
        {          
            DateTimePicker focusedDTP = (DateTimePicker)sender;

            // Keeps start no later than end by moving the other picker. Example: end is the 10th
            // and start is set to the 15th, so end becomes the 15th. The ValueChanged event this
            // raises finds the dates equal and changes nothing more.
            if (dtpPeriodStart.Value > dtpPeriodEnd.Value && focusedDTP.Name == nameof(dtpPeriodStart)) dtpPeriodEnd.Value = dtpPeriodStart.Value;
            else if (dtpPeriodStart.Value > dtpPeriodEnd.Value && focusedDTP.Name == nameof(dtpPeriodEnd)) dtpPeriodStart.Value = dtpPeriodEnd.Value;
        }

        private void btnSelectPartner_Click(object sender, EventArgs e)
        {
            //Запускаем словарь с партнёрами
            if (!OpenDictionaryPartners())
            {
                // If no partner was chosen, focus goes to the text box so the user can type a name
                // and press Enter.
                tbPartner.Focus();
            }
        }

        private void tbPartner_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a search; other keys just edit the text.
            if (e.KeyCode != Keys.Return) return;

            // Searches by text with PartnerID left at 0; if nothing is found, the box is cleared.
            SearchPartner((sender as TextBox).Text);
        }
    }
}
