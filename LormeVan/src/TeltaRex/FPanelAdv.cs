/*
 * Shows a borderless panel of action buttons, grouped into operation, common, other and report
 * columns, and hands the user's choice back through public fields once DialogResult is set. The
 * constructor builds the designer controls first. LoadButtons then reveals optional buttons
 * according to the current settings and configuration, and LoadFrontReports adds one button for
 * each qualifying JSON template found in the FrontReports folder. In normal mode a click stores
 * the action number taken from the button's Tag, and for a report also the template file name and
 * caption, then closes the dialog with OK. In edit mode the same clicks instead flip flags in
 * serData.FormShopStatic and recolor the button, YellowGreen for on and Tomato for off, leaving
 * the dialog open.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace LormeVan.TeltaRex
{
    public partial class FPanelAdv : Form
    {
        /// <summary>
        /// Holds the FormShopStatic flags that edit mode reads for the button colors and toggles on
        /// each click.
        /// </summary>
        private SerializationData serData;
        private MethodsConfiguration mConfig;
        /// <summary>
        /// When true, action clicks configure buttons rather than choose an action, and the help
        /// button refuses to run.
        /// </summary>
        private bool isEditInterface;
        /// <summary>
        /// Result fields read by the caller after the dialog closes: the chosen action and, for a
        /// report, the template file name and its displayed caption.
        /// </summary>
        public EAdvPanelAction eAdvPanelAction;
        public string pathReport;
        public string nameReport;

        public FPanelAdv(MethodsConfiguration mConfig, SerializationData serData, bool isEditInterface = false)
        {
            this.mConfig = mConfig;
            this.serData = serData;
            this.isEditInterface = isEditInterface;

            // Must run before the two loaders, since both of them touch designer controls such as
            // flpReports and the buttons.
            InitializeComponent();

            LoadButtons();
            LoadFrontReports();
        }

        #region Frontreports

        /// <summary>
        /// Добавление кнопок для Фронт отчётов
        /// </summary>
        /// <param name="reportPath">Путь до отчёта</param>
        /// <param name="reportName">Имя отчёта</param>
        private void AddReport(string reportPath, string reportName)
        {
            int reportIterator = 1;
            // Tag keeps the value passed as reportPath, which LoadFrontReports supplies as the
            // bare file name, for example "sales.json" rather than a full path; BtnReport_Click
            // reads it back later.
            var btnReport = new ButtonNotFocus
            {
                BackColor = System.Drawing.Color.LightGray,
                Cursor = Cursors.Hand,
                Margin = new Padding(0),
                Name = string.Format("btnReport{0}", reportIterator),
                Size = new Size(96, 96),
                Text = reportName,
                Tag = reportPath,
            };

            btnReport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            btnReport.FlatStyle = FlatStyle.Flat;
            // Report buttons use their own handler, not btnAction_Click, because their Tag is a
            // file name and would not convert to an action number.
            btnReport.Click += BtnReport_Click;

            flpReports.Controls.Add(btnReport);
        }

        /// <summary>
        /// В обработчик клика по кнопке отчёта помещаем путь до отчёта и его имя
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void BtnReport_Click(object sender, EventArgs e)
        {
            Button buttonReport = (Button)sender;
            // The action is fixed to OpenReports here, so the caller relies on pathReport and
            // nameReport to know which template was picked.
            eAdvPanelAction = EAdvPanelAction.OpenReports;
            pathReport = buttonReport.Tag.ToString();
            nameReport = buttonReport.Text;
            // Setting DialogResult on a modal form closes it and returns control to the code that
            // showed it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Загрузка Фронт отчётов из специального хранилища
        /// </summary>
        private void LoadFrontReports()
        {
            try
            {
                // The folder is looked up beside the application binaries; if it is absent, no
                // report buttons are added and the column stays empty.
                string reportDirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "FrontReports\\";
                DirectoryInfo reportsDirectory = new DirectoryInfo(reportDirectoryPath);
                if (!reportsDirectory.Exists)
                    return;

                string[] storFiles = Directory.GetFiles(reportDirectoryPath);
                // Layout is suspended so that adding many buttons triggers a single reflow at
                // ResumeLayout.
                flpReports.SuspendLayout();
                foreach (var fileName in storFiles)
                {
                    FileInfo file = new FileInfo(fileName);
                    // The comparison is exact and case-sensitive, so a file ending in ".JSON" is
                    // skipped.
                    if (file.Extension != ".json")
                    {
                        continue;
                    }

                    var templateJson = File.ReadAllText(fileName);
                    var template = JsonConvert.DeserializeObject<TemplateReport>(templateJson);
                    // Only templates that deserialize and have Type 1 become buttons; a template
                    // with Type 2, for example, is ignored.
                    if (template is null || template.Type != 1)
                    {
                        continue;
                    }

                    // Passing file.Name means pathReport ends up holding only the name with its
                    // extension, without the FrontReports folder.
                    AddReport(file.Name, template.Name);
                }
                flpReports.ResumeLayout();
            }
            catch(Exception ex)
            {
                // An unreadable or malformed file throws out of the loop, so files after it add no
                // buttons; the error is logged and the form still opens.
                AppLogs.MessageLog(ex, $"Метод [{nameof(FPanelAdv)}.{nameof(LoadFrontReports)}]", ELogStatus.Error, false, true);
            }
        }
        #endregion

        private void LoadButtons()
        {
            // The bonuses button appears only when bonuses are enabled and the BonusesService
            // setting equals 0.
            if (CurrentSettings_v2.UseBonuses && mConfig.GetValue("BonusesService", 0) == 0)
                btnBonusesInOut.Visible = true;

            // FrontMode is cast to EFrontMode; modes other than Restaurant and Shop change nothing
            // here.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Restaurant:
                    // Restaurant mode reveals three buttons that the designer hides.
                    btnClearOperation.Visible = true;
                    btnDeferReceipts.Visible = true;
                    btnEmployee.Visible = true;
                    break;
                case EFrontMode.Shop:
                    // In Shop mode the stop list appears only when GoodsStopList is configured.
                    if (mConfig.GetValue("GoodsStopList", 0))
                        btnGoodsStopList.Visible = true;
                    break;
            }

            // The help button is shown only when a path is configured; btnHelpMe_Click still
            // checks that the file exists.
            if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.HelpMePath))
                btnHelpMe.Visible = true;

            if (mConfig.GetValue("OpenBottle", 0))
                btnOpenBottle.Visible = true;

            if (mConfig.GetValue("AccessDeviceManager", 0))
                btnDeviceManager.Visible = true;

            // In edit mode each configurable button is colored by its current flag, so the user
            // sees what is enabled before toggling; buttons not listed here keep the LightGray set
            // in the designer.
            if (isEditInterface && serData != null)
            {
                // Кнопки для текущей операции
                btnClearOperation.BackColor = serData.FormShopStatic.IsClearOperation ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnDeleteRow.BackColor = serData.FormShopStatic.IsDeleteRow ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;

                // Кнопки для других Задач
                btnChangeUser.BackColor = serData.FormShopStatic.IsChangeUser ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnDocuments.BackColor = serData.FormShopStatic.IsDocuments ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnRefundClient.BackColor = serData.FormShopStatic.IsRefundClient ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;

                // Кнопки обычной операции
                btnGoodReceipt.BackColor = serData.FormShopStatic.IsPrintGoodReceipt ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnDeferReceipts.BackColor = serData.FormShopStatic.IsDeferReceipt ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnEmployee.BackColor = serData.FormShopStatic.IsEmployee ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
                btnNote.BackColor = serData.FormShopStatic.IsNote ? System.Drawing.Color.YellowGreen : System.Drawing.Color.Tomato;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Стили именования", Justification = "<Ожидание>")]
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the parameters used when the window handle
                // is created.
                cp.ExStyle |= 0x2000000;
                return cp;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyPreview is on in the designer, so Escape reaches this override even while a child
            // button has focus, and it cancels just like btnCancel.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnHelpMe_Click(object sender, EventArgs e)
        {
            // Help cannot be configured, so edit mode reports that and stops.
            if (isEditInterface)
            {
                AppLogs.MessageLog("Данную кнопку нельзя настроить.", ELogStatus.Error, true);
                return;
            }

            // The configured file is checked before starting it, so a stale path yields a warning
            // instead of a failed launch.
            var fileInfo = new FileInfo(CurrentSettings_v2.HelpMePath);
            if (!fileInfo.Exists)
            {
                AppLogs.MessageLog("Программа удалённого доступа не доступна по указанному пути. Проверьте путь в настройках программы", ELogStatus.Warning, true);
                return;
            }

            // Starts the configured program and then shows the user instructions; the dialog
            // itself stays open.
            System.Diagnostics.Process.Start(CurrentSettings_v2.HelpMePath);
            AppLogs.MessageLog("Дождитесь пожалуйста запуска приложения удаленного доступа и после предоставьте данные необходимые для подключения, например ID и пароль.", ELogStatus.Error, true);
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // Every button wired to this handler carries a numeric string Tag from the designer;
            // btnNote, for example, has "10", which Convert.ToInt32 turns into 10 and then into
            // the matching EAdvPanelAction value.
            Button btn = (Button)sender;
            eAdvPanelAction = (EAdvPanelAction)Convert.ToInt32(btn.Tag);

            // The action is stored even in edit mode; only the branch below decides whether it is
            // used to close the dialog.
            if (isEditInterface)
            {
                switch (eAdvPanelAction)
                {
                    // Each case flips one FormShopStatic flag and paints the button to match: a
                    // flag that was true becomes false with Tomato, otherwise it becomes true with
                    // YellowGreen. The pairing of case and flag must stay in step with the
                    // coloring in LoadButtons.
                    case EAdvPanelAction.ClearOperation:
                        if (serData.FormShopStatic.IsClearOperation)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsClearOperation = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsClearOperation = true;
                        }
                        break;
                    case EAdvPanelAction.DeletePosition:
                        if (serData.FormShopStatic.IsDeleteRow)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsDeleteRow = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsDeleteRow = true;
                        }
                        break;
                    case EAdvPanelAction.ChangeUser:
                        if (serData.FormShopStatic.IsChangeUser)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsChangeUser = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsChangeUser = true;
                        }
                        break;
                    case EAdvPanelAction.OpenDocuments:
                        if (serData.FormShopStatic.IsDocuments)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsDocuments = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsDocuments = true;
                        }
                        break;
                    case EAdvPanelAction.RefundClient:
                        if (serData.FormShopStatic.IsRefundClient)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsRefundClient = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsRefundClient = true;
                        }
                        break;
                    case EAdvPanelAction.PrintGoodRecipt:
                        if (serData.FormShopStatic.IsPrintGoodReceipt)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsPrintGoodReceipt = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsPrintGoodReceipt = true;
                        }
                        break;
                    case EAdvPanelAction.OpenEmployee:
                        if (serData.FormShopStatic.IsEmployee)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsEmployee = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsEmployee = true;
                        }
                        break;
                    case EAdvPanelAction.OpenDeferReceipts:
                        if (serData.FormShopStatic.IsDeferReceipt)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsDeferReceipt = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsDeferReceipt = true;
                        }
                        break;
                    case EAdvPanelAction.OpenNote:
                        if (serData.FormShopStatic.IsNote)
                        {
                            btn.BackColor = System.Drawing.Color.Tomato;
                            serData.FormShopStatic.IsNote = false;
                        }
                        else
                        {
                            btn.BackColor = System.Drawing.Color.YellowGreen;
                            serData.FormShopStatic.IsNote = true;
                        }
                        break;
                    // Any action without a flag here is rejected with a message, and no flag or
                    // color changes.
                    default:
                        AppLogs.MessageLog("Данную кнопку нельзя настроить.", ELogStatus.Error, true);
                        break;
                }
            }
            else
            {
                // In normal mode, closing with OK tells the caller to act on eAdvPanelAction.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
