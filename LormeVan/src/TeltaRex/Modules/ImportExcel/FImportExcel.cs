/*
 * A three-page wizard imports an Excel workbook into the database. On the first page the user
 * picks a data kind with a radio button, whose name becomes rbSelect, and a .xlsx file; operation
 * kinds also take a partner, an operation type and an object. Next then builds the parameter table
 * in CreateTables.dtCollection, takes its column letters from the workbook's "Options" sheet or
 * from saved settings, and shows it in dgvGoods. From the settings page Next checks those
 * parameters and the import mode, and ReadExcel copies the mapped cells into the static
 * DTViewData, marks rows that match existing goods, and shows them on the data page. Next on that
 * page calls the importer for the kind through ImportData. A service mode, offered only to
 * administrators, edits and saves the parameter table instead of reading a file, and toolbar
 * buttons write a blank template or an export of all goods in the same Options/Main layout.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.ImportExcel;

using LormeVan.Properties;
using LormeVan.Resources;
using LormeVan.UI;
using ZalvaLio.Models;

#endregion

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    public partial class FImportExcel : Form
    {
        // Для создания и распаковки json файла из настроек
        private SerializationData serdata = new SerializationData();

        /// <summary>
        /// Replace-mode flag. It is set from the mode list on the settings page, or forced to true
        /// on the first-page path that uses saved settings. Together with isSkip it decides whether
        /// ReadExcel adds an ID column and looks for existing goods.
        /// </summary>
        private bool isChange;
        /// <summary>
        /// Skip-mode flag. If both this and isChange are false, the import is plain adding and no
        /// lookup of existing goods is done.
        /// </summary>
        private bool isSkip;
        /// <summary>
        /// Match on code. For the short operations and alcohol goods kinds it is forced to true;
        /// otherwise it comes from the code check box. ReadExcel clears it when the file has no
        /// "Код" column.
        /// </summary>
        private bool isCode;
        /// <summary>
        /// Match on barcode. The short operations and alcohol goods kinds never use it. ReadExcel
        /// clears it when there is no "Штрихкод" column.
        /// </summary>
        private bool isBarocde;
        /// <summary>
        /// Match on name. The comparison trims both sides. ReadExcel clears it when there is no
        /// "Имя" column.
        /// </summary>
        private bool isName;
        /// <summary>
        /// When true, Next edits the parameter table and stores it instead of reading a file. It is
        /// toggled only by btnshgSetSettings_Click, which also copies it into
        /// CreateTables.isSettingsMode.
        /// </summary>
        private bool isServiceMode;

        /// <summary>
        /// Страница данных
        /// </summary>
        public static DataTable DTViewData = new DataTable();

        /// <summary>
        /// Price groups are read in the constructor and written into the partners template by
        /// CreateExcelTemplate, using their ID and Name columns.
        /// </summary>
        public static DataTable DTPriceGroups = new DataTable();

        /// <summary>
        /// Partner for operation imports. It keeps this default until the partner picker returns a
        /// selection.
        /// </summary>
        private int PartnerID = 1;
        /// <summary>
        /// Operation type for operation imports. It starts as the OrderClient member and is
        /// replaced by btnOperType_Click.
        /// </summary>
        private int OperType = (int)ECodeOperationType.OrderClient;
        /// <summary>
        /// Object for operation and turnover imports. It keeps this default until the object picker
        /// returns a selection.
        /// </summary>
        private int ObjectID = 1;

        /// <summary>
        /// The form is assembled in a fixed order. The parameter table and the price groups are
        /// prepared first. Then the designer code creates the controls and hooks their events. The
        /// role check and the default kind come last, because they need those controls.
        /// </summary>
        public FImportExcel()
        {
            // A new table object for this window. The CreateTables builders fill it, and
            // GetDataCollection clears it before every rebuild.
            CreateTables.dtCollection = new DataTable();
            // Read once per window and reused by every template written from it.
            DTPriceGroups = DbManagerImportExcel.GetPriceGroups();
            // Creates the controls and attaches rb_CheckedChanged to all nine radio buttons, so
            // the line that checks rbGoods below already runs that handler.
            InitializeComponent();

            // Не администратору запрещаем редактирование настроек
            tsbSetSetting.Visible = CurrentSettings_v2.ActiveUser.Role == ERoleName.Администратор;

            // Выбор строки товаров по умолчанию
            rbGoods.Checked = true;
        }


        private void FImportExcel_Load(object sender, EventArgs e)
        {
            // Every load starts the wizard on the first page.
            tcMain.SelectedTab = tpStartSettings;
            // Выбор строки товаров по умолчанию
            rbGoods.Checked = true;
            // Runs on every load, before any file is read. ReadExcel later matches file rows
            // against TeltaRexData.Goods.
            TeltaRexData.LoadGoods(2);
        }

        /// <summary>
        /// Rebuilds CreateTables.dtCollection for the selected kind, so no parameter from an
        /// earlier kind survives. The mode label, the mode list, the match fields and the info line
        /// are hidden, and the grid spans all four layout rows to fill the page. Only goods and
        /// operations show those controls again and shrink the grid back to the first row.
        /// </summary>
        private void GetDataCollection()
        {
            // Columns as well as rows are cleared, because each kind builds a different set of
            // columns and the builders add them again.
            CreateTables.dtCollection.Columns.Clear();
            CreateTables.dtCollection.Clear();
            this.gbMethod.Visible = false;
            this.lblTextInfo.Visible = false;
            this.lblTxtRejim.Visible = false;
            this.cbRejim.Visible = false;
            // The settings page has four rows: grid, mode, match fields and info. A span of 4 lets
            // the grid take the space of the hidden controls.
            tableLayoutPanel1.SetRowSpan(dgvGoods, 4);
            switch (rbSelect)
            {
                // Operations fall through to the goods case, so both use the goods parameter set
                // and the mode controls.
                case (nameof(rbOperations)):
                case (nameof(rbGoods)):
                    {
                        this.lblTextInfo.Visible = true;
                        this.lblTxtRejim.Visible = true;
                        this.cbRejim.Visible = true;
                        // Back to one row, so the mode list, the match fields and the info line
                        // appear below the grid.
                        tableLayoutPanel1.SetRowSpan(dgvGoods, 1);

                        // A kind with no case here leaves the table empty, with no columns.
                        CreateTables.CreateGoods();
                        break;
                    }
                case (nameof(rbAttributes)):
                    {
                        CreateTables.CreateAttributes();
                        break;
                    }

                case (nameof(rbPartners)):
                    {
                        CreateTables.CreatePartners();
                        break;
                    }

                case (nameof(rbExcise)):
                    {
                        CreateTables.CreateExcise();
                        break;
                    }

                case (nameof(rbPartnerBonuses)):
                    {
                        CreateTables.CreatePartnerBonuses();
                        break;
                    }
                
                case (nameof(rbPartnerOborot)):
                    {
                        CreateTables.CreatePartnerOborot();
                        break;
                    }

                case (nameof(rbOperationsShorts)):
                    {
                        CreateTables.CreateShortsOperations();
                        break;
                    }
                case (nameof(rbAlcoGoods)):
                    {
                        CreateTables.CreateAlcoGoods();
                        break;
                    }

            }

        }

        /// <summary>
        /// Отображние параметров DataGridView
        /// </summary>
        private void DgvDesigne()
        {
            // After binding, later code reads cells by the names colName, colText and colValue. So
            // each grid column is named and styled by its DataPropertyName, and a column bound to
            // any other field keeps its settings.
            foreach (DataGridViewColumn column in this.dgvGoods.Columns)
            {
                switch (column.DataPropertyName)
                {
                    // The internal key (Sheet, StartRow, EndRow or a field key) stays hidden. The
                    // validation in BtnStart_Click and ReadExcel both read it.
                    case ("Name"):
                        {
                            column.Name = "colName";

                            column.Visible = false;
                            break;
                        }
                    // The read-only caption the user sees. ReadExcel also uses it as the column
                    // name in DTViewData, and the matching code looks up "Код", "Штрихкод" and
                    // "Имя" under it.
                    case ("Text"):
                        {
                            column.Name = "colText";
                            column.Visible = true;
                            column.HeaderText = "Параметры";
                            column.ReadOnly = true;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    // The only editable column. It holds the sheet name, a start or end row
                    // number, or the Excel column letter of a field.
                    case ("Value"):
                        {
                            column.Name = "colValue";
                            column.HeaderText = "Значение";
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            column.Visible = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs the importer that matches rbSelect while a wait window is shown, then returns that
        /// importer's success flag. The mode flags and the partner, operation type and object were
        /// set on the earlier pages. A selection with no case returns false without importing
        /// anything.
        /// </summary>
        private bool ImportData()
        {
            WaitPlease.ShowWithDataAsync("Подготовка данных");

            bool isImport = false;

            switch (rbSelect)
            {
                // Товары
                case (nameof(rbGoods)):
                    {
                        // Goods pass fixed values for the last three arguments; the operations
                        // case below passes false and the two check boxes instead.
                        isImport = ImportGoods.InsertGoods(isChange, isSkip, PartnerID, OperType, ObjectID,
                                                           true, false, true);
                        break;
                    }

                // Операции
                case (nameof(rbOperations)):
                    {
                        // Same importer as goods. The draft and price-change check boxes are
                        // visible only for the two operation kinds, and their values are read at
                        // this point.
                        isImport = ImportGoods.InsertGoods(isChange, isSkip, PartnerID, OperType, ObjectID,
                                                           false, chbDraft.Checked, chbIsChangePriceGood.Checked);
                        break;
                    }

                // Операции сокращенно
                case (nameof(rbOperationsShorts)):
                    {
                        // The short form takes no mode flags. BtnStart_Click has already forced
                        // the replace mode for it before the data was read.
                        isImport = ImportGoods.InsertShortOperation(PartnerID, OperType, ObjectID, chbDraft.Checked, chbIsChangePriceGood.Checked);
                        break;
                    }

                // Характеристики
                case (nameof(rbAttributes)):
                    {
                        // Attributes, partners, excise and bonuses take no form state; their
                        // importers get no arguments.
                        isImport = ImportAttributes.InsertAttributes();
                        break;
                    }

                // Партнеры
                case (nameof(rbPartners)):
                    {
                        isImport = ImportPartners.InsertPartners();
                        break;
                    }

                // Акцизки
                case (nameof(rbExcise)):
                    {
                        isImport = ImportExcises.InsertExcises();
                        break;
                    }

                // Бонусы партнеров
                case (nameof(rbPartnerBonuses)):
                    {
                        isImport = ImportPartnersBonuses.InsertPartners();
                        break;
                    }
                // Оборот с партнером
                case (nameof(rbPartnerOborot)):
                    {
                        // Turnover takes only the object chosen on the first page.
                        isImport = ImportPartnersOborot.InsertPartners(ObjectID);
                        break;
                    }

                // Алкогольные товары
                case (nameof(rbAlcoGoods)):
                    {
                        isImport = ImportGoods.InsertAlcoGoods();
                        break;
                    }

            }
            WaitPlease.Close();

            // False also results from an unknown selection, which makes the caller report a failed
            // import.
            return isImport;
        }

        /// <summary>
        /// Set by rb_CheckedChanged from the checked button's Name and compared with nameof() in
        /// every switch. rbSelectText keeps the button's caption for messages and for the template
        /// file name.
        /// </summary>
        public string rbSelect { get; set; } = string.Empty;
        public string rbSelectText { get; set; } = string.Empty;

        #region Выбор файла и создание

        /// <summary>
        /// Filled by the file dialog, or from the text box when Next is pressed. It is cleared
        /// whenever the first page is shown again.
        /// </summary>
        string PathImportFile { get; set; }

        /// <summary>
        /// Next button. Its action depends on the page shown, so each click moves the wizard one
        /// step. From the first page it prepares the parameters. From the settings page it checks
        /// them and reads the file. From the data page it runs the import.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            // Pages are told apart by their Name, so these strings must match the TabPage names.
            string nameActiveTab = this.tcMain.SelectedTab.Name;

            switch (nameActiveTab)
            {
                // =============================================================
                // =============================================================
                // Страница выбора параметров
                case "tpStartSettings":
                    {
                        #region Выбор параметров
                        // Service mode needs no file. The parameters come from saved settings, or
                        // otherwise from OpenExcelOptionsForSettings, and the settings page opens
                        // for editing.
                        if (isServiceMode)
                        {
                            // Если работа в режиме настроек
                            // Собираю параметры в коллекцию 
                            GetDataCollection();
                            // When DeserializingSettings returns false, default column letters are
                            // filled in. If that step also fails, the click ends here.
                            if (!DeserializingSettings())
                                if (!OpenExcelOptionsForSettings())
                                    return;

                            dgvGoods.DataSource = CreateTables.dtCollection;
                            tcMain.SelectedTab = tpViewSettingsGoods;
                            DgvDesigne();
                            return;
                        }

                        // The text box takes priority over an earlier dialog choice, so a path
                        // typed by hand is accepted too. A blank box clears the path.
                        if (!string.IsNullOrWhiteSpace(tbSelectFile.Text))
                        {
                            // Путь к выбранному файлу
                            PathImportFile = tbSelectFile.Text;
                        }
                        else
                            PathImportFile = string.Empty;

                        if (string.IsNullOrWhiteSpace(PathImportFile))
                        {
                            AppLogs.MessageLog("Выберите файл для импорта");
                            return;
                        }

                        // Checked before any parsing, so a missing or unreachable file gets its
                        // own warning instead of an exception from the workbook reader.
                        if (!new FileInfo(PathImportFile).Exists)
                        {
                            AppLogs.MessageLog("Файл по указанному пути не найден или не доступен.", ELogStatus.Warning, true);
                            return;
                        }

                        // Собираю параметры в коллекцию для теста
                        GetDataCollection();

                        // Reads the column letters stored in the file's Options sheet into the
                        // parameter table. A file that cannot be opened ends the step after its
                        // message.
                        if (!OpenExcelOptions()) return;

                        // Если есть сохраненные настройки, то работаем с ними
                        if (!DeserializingSettings())
                        {
                            // When DeserializingSettings returns false, the user reviews the
                            // parameters on the settings page, and the next click runs the default
                            // branch below.
                            dgvGoods.DataSource = CreateTables.dtCollection;
                            tcMain.SelectedTab = tpViewSettingsGoods;
                            DgvDesigne();
                        }
                        else
                        {
                            // When DeserializingSettings returns true, the settings page is
                            // skipped. Replace mode and all three match fields are set here, and
                            // the file is read at once.
                            dgvGoods.DataSource = CreateTables.dtCollection;
                            // Параметры для переменных

                            DgvDesigne();
                            isChange = true;
                            isSkip = false;
                            isCode = true;
                            isBarocde = true;
                            isName = true;
                            // The check boxes are set as well, so Back to the settings page shows
                            // the same match fields that were used.
                            chbGoodCode.Checked = true;
                            chbGoodBarcode.Checked = true;
                            chbGoodName.Checked = true;
                            // Index 1 when the mode list has at least two entries; with one entry
                            // its only mode, and with none no mode.
                            cbRejim.SelectedIndex = Math.Min(1, cbRejim.Items.Count - 1);

                            // Reads the file with the flags just set, not with the mode list. A
                            // selection made in code does not raise SelectionChangeCommitted, and
                            // nothing here reads SelectedValue.
                            ReadExcel(PathImportFile, isChange, isSkip, isCode, isBarocde, isName);

                            // ReadExcel leaves the grid unbound when it reads no row. That covers
                            // an empty range and a sheet name that is not in the workbook.
                            if (dgvViewData.Rows.Count == 0)
                            {
                                MessageBox.Show("Проверьте введенные данные, возможно страницы с введенным именем не существует" +
                                "\n\nЕсли выбран режим [Пропуск], возможно добавлять из файла нечего!",
                                                "Внимание!",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);

                                return;
                            }
                            // Changing the tab runs tcMain_SelectedIndexChanged, which enables the
                            // Back button.
                            tcMain.SelectedTab = tpViewData;

                            #region Сокрытие колонок

                            foreach (DataGridViewColumn column in this.dgvViewData.Columns)
                            {
                                // Если колонка неВидимая (скрытая) сделать пустую ячейку в каждой строке
                                foreach (DataGridViewRow dr in dgvViewData.Rows)
                                {
                                    // The ID column is used only to colour rows. It exists here
                                    // because replace mode was just set.
                                    if (column.Name == "ID")
                                    // Если строка есть в базе
                                    {
                                        // A nonzero ID is the existing good that ReadExcel
                                        // matched; that row is drawn green, and 0 means the row
                                        // will be added as new.
                                        if (Convert.ToInt32(dr.Cells["ID"].Value) != 0)
                                            dr.DefaultCellStyle.ForeColor = Color.Green;
                                    }
                                    else
                                        if (!column.Visible)
                                        dgvViewData[column.Index, dr.Index].Value = string.Empty;
                                }
                            }
                            #endregion

                        }
                        #endregion
                    }

                    break;
                // =============================================================
                // =============================================================
                // Страница просмотра колонок данных
                case "tpViewData":
                    {
                        #region Сохранение

                        // Only a successful import returns to the first page. After a failure the
                        // data page stays open, so the user can retry or go back.
                        if (!ImportData())
                        {
                            AppLogs.MessageLog(null, $"Импорт данных [{rbSelectText}] завершился с ошибкой. Подробности в лог-файле.", ELogStatus.Information, true, true);
                            break;
                        }
                        else
                        {
                            AppLogs.MessageLog(null, $"Импорт данных [{rbSelectText}] выполнен успешно", ELogStatus.Information, true, true);
                            // Showing the first page clears the file path through
                            // tcMain_SelectedIndexChanged, so the next import needs a file chosen
                            // again.
                            tcMain.SelectedTab = tpStartSettings;
                            break;
                        }

                        #endregion
                    }

                // =============================================================
                // =============================================================
                // Страница просмотра/настройки параметров данных
                default:
                    {
                        // Settings page. Each parameter row is checked by its internal key before
                        // the mode and match fields are read, and the first failing row shows a
                        // message and ends the click. The catch below turns any exception from
                        // here on, file reading included, into a message.
                        try
                        {
                            #region Проверка
                            for (int i = 0, count = dgvGoods.Rows.Count; i < count; i++)
                            {

                                // The key in colName selects the rule for the value in colValue.
                                string checkField = dgvGoods.Rows[i].Cells["colName"].Value.ToString();
                                #region Проверка номера строки

                                switch (checkField)
                                {
                                    // Страница с данными
                                    case "Sheet":
                                        {
                                            // In service mode the sheet name may stay empty;
                                            // ReadExcel then takes every sheet except Options.
                                            if (isServiceMode) break;
                                            else if (string.IsNullOrWhiteSpace(dgvGoods.Rows[i].Cells["colValue"].Value.ToString()))
                                            {
                                                AppLogs.MessageLog("Поле [Страница с данными] не может быть пустым. Укажите имя страницы из Excel");
                                                return;
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }

                                    case "StartRow":
                                    case "EndRow":
                                        {
                                            // Outside service mode both row numbers are required.
                                            // In either mode the value must then parse as an int,
                                            // so in service mode an empty value is stopped by the
                                            // digit check.
                                            if (!isServiceMode && string.IsNullOrWhiteSpace(dgvGoods.Rows[i].Cells["colValue"].Value.ToString()))
                                            {
                                                AppLogs.MessageLog($"Поле [{dgvGoods.Rows[i].Cells["colText"].Value}] не может быть пустым.");
                                                return;
                                            }
                                            // int.TryParse also accepts a leading sign and
                                            // surrounding spaces, so values such as " 12" or "-3"
                                            // pass this check.
                                            int rowNumber = 0;

                                            // Проверка цифр
                                            if (!int.TryParse(dgvGoods.Rows[i].Cells["colValue"].Value.ToString(), out rowNumber))
                                            {
                                                AppLogs.MessageLog($"Вводить можно только цифры! Поле: {dgvGoods.Rows[i].Cells["colText"].Value}");
                                                return;
                                            }
                                            else continue;
                                            
                                        }
                                    // Не пустая строка далее проверка
                                    case "DisplayName":
                                        {
                                            // A display-name value must be non-empty and may
                                            // contain only the letters A to Z and a to z. For
                                            // example "AB" passes, while "A1" or a Cyrillic letter
                                            // is rejected.
                                            if (string.IsNullOrWhiteSpace(dgvGoods.Rows[i].Cells["colValue"].Value.ToString()))
                                            {
                                                AppLogs.MessageLog($"Поле [{dgvGoods.Rows[i].Cells["colText"].Value}] не может быть пустым.");
                                                return;
                                            }

                                            string checkValue = dgvGoods.Rows[i].Cells["colValue"].Value.ToString();

                                            for (int j = 0; j < dgvGoods.Rows[i].Cells["colValue"].Value.ToString().Length; j++)
                                            {
                                                char IsSym = Convert.ToChar(checkValue[j]);

                                                if (!(IsSym >= 'a' && IsSym <= 'z'))
                                                {
                                                    if (!(IsSym >= 'A' && IsSym <= 'Z'))
                                                    {
                                                        AppLogs.MessageLog($"Вводить можно только латинские буквы! Поле: {dgvGoods.Rows[i].Cells["colText"].Value}");
                                                        return;
                                                    }
                                                }
                                            }
                                            continue;
                                        }

                                    default:
                                        {
                                            // Every other field holds an Excel column letter and
                                            // may be empty, because the loop then has nothing to
                                            // check. ReadExcel treats an empty letter as an unused
                                            // field and hides its column. Digits are rejected, so
                                            // a full cell address such as "A1" cannot be entered.
                                            string value = dgvGoods.Rows[i].Cells["colValue"].Value.ToString();

                                            for (int j = 0; j < dgvGoods.Rows[i].Cells["colValue"].Value.ToString().Length; j++)
                                            {
                                                char IsSym = Convert.ToChar(value[j]);

                                                if (!(IsSym >= 'a' && IsSym <= 'z'))
                                                {
                                                    if (!(IsSym >= 'A' && IsSym <= 'Z'))
                                                    {
                                                        AppLogs.MessageLog($"Вводить можно только латинские буквы! Поле: {dgvGoods.Rows[i].Cells["colText"].Value}");
                                                        return;
                                                    }
                                                }
                                            }

                                            continue;
                                        }

                                }
                                #endregion
                            }

                            // The mode list is empty when the configured import type is none of
                            // the values PreparingImportTypes handles; that case ends here.
                            if (cbRejim.SelectedIndex == -1)
                            {
                                AppLogs.MessageLog("Не выбран режим импортирования. Продолжение невозможно.");
                                return;
                            }

                            // Each mode sets both flags. A SelectedValue outside the three modes
                            // leaves them as the previous click or the first-page branch set them.
                            if ((int)cbRejim.SelectedValue == (int)EFormMethod.UPDATE)
                            {
                                this.isSkip = false;
                                this.isChange = true;
                            }

                            if ((int)cbRejim.SelectedValue == (int)EFormMethod.SKIP)
                            {
                                this.isSkip = true;
                                this.isChange = false;
                            }

                            if ((int)cbRejim.SelectedValue == (int)EFormMethod.CREATE)
                            {
                                this.isSkip = false;
                                this.isChange = false;
                            }

                            // The short operations and alcohol goods kinds always run in replace
                            // mode, whatever the list shows; their mode controls are hidden
                            // anyway.
                            if (rbOperationsShorts.Checked || rbAlcoGoods.Checked)
                            {
                                this.isSkip = false;
                                this.isChange = true;
                            }

                            // Match fields matter only when existing goods are looked up, so plain
                            // adding skips this check.
                            if (isChange || isSkip)
                            {
                                // проверка полей для сравнения
                                isCode = rbOperationsShorts.Checked || rbAlcoGoods.Checked ? true : chbGoodCode.Checked;

                                isBarocde = rbOperationsShorts.Checked || rbAlcoGoods.Checked ? false : chbGoodBarcode.Checked;

                                isName = rbOperationsShorts.Checked || rbAlcoGoods.Checked ? true : chbGoodName.Checked;

                                // At least one field must remain, because ReadExcel builds its
                                // lookup from these three flags.
                                if (!isCode && !isBarocde && !isName)
                                {
                                    AppLogs.MessageLog("Не выбраны параметры для замены (или пропуска) товара. Укажите по каким полям искать товар ");
                                    return;
                                }
                            }
                            #endregion


                            #region Задание параметров
                            // Outside service mode the file is read with the flags just set. In
                            // service mode the edited parameters are saved and the wizard returns
                            // to the first page.
                            if (!isServiceMode)
                            {
                                // Разрешение для кнопки назад => Возможность вернуть окно
                                btnBack.Enabled = true;

                                // PathImportFile was set on the first page and is cleared only
                                // when that page is shown again. So Back to the settings page and
                                // Next again reads the same file a second time.
                                ReadExcel(PathImportFile, isChange, isSkip, isCode, isBarocde, isName);

                                // An unbound or empty grid means nothing was read, and the wizard
                                // stays on the settings page.
                                if (dgvViewData.Rows.Count == 0)
                                {
                                    MessageBox.Show("Проверьте введенные данные, возможно страницы с введенным именем не существует" +
                                                    "\n\nЕсли выбран режим [Пропуск], возможно добавлять из файла нечего!",
                                                    "Внимание!",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                                    return;
                                }

                                #region Сокрытие колонок

                                // Same colouring and blanking as the first-page branch, so both
                                // paths show the data the same way.
                                foreach (DataGridViewColumn column in this.dgvViewData.Columns)
                                {
                                    // Если колонка неВидимая (скрытая) сделать пустую ячейку в каждой строке
                                    foreach (DataGridViewRow dr in dgvViewData.Rows)
                                    {
                                        if (column.Name == "ID")
                                        // Если строка есть в базе
                                        {
                                            if (Convert.ToInt32(dr.Cells["ID"].Value) != 0)
                                                dr.DefaultCellStyle.ForeColor = Color.Green;
                                        }
                                        else
                                            if (!column.Visible)
                                            dgvViewData[column.Index, dr.Index].Value = string.Empty;
                                    }
                                }
                                #endregion
                                // переход на страницу просмотра данных
                                this.tcMain.SelectedTab = tpViewData;
                            } // Запись изменений параметров генерации
                            else
                            {
                                // SerializingSettings stores the edited parameter table. Going
                                // back to the first page also clears the file path.
                                SerializingSettings();
                                tcMain.SelectedTab = tpStartSettings;
                            }
                            #endregion
                        }
                        catch (Exception LookEx)
                        {
                            // The locked-file case is recognised by words in the exception text,
                            // so it matches only when the system language produces that wording.
                            // Every other error gets the general message.
                            if (LookEx.Message.Contains("Процесс не может получить доступ к файлу"))
                            {
                                AppLogs.MessageLog(LookEx, "Возможно, файл открыт или занят другим приложением.", ELogStatus.Warning, true, true);
                                return;
                            }
                            AppLogs.MessageLog(LookEx, "Возникла ошибка при открытии файла.", ELogStatus.Warning, true, true);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds DTViewData from the workbook using the current parameter grid and binds it to
        /// dgvViewData. The first three grid rows are read by position as sheet name, start row and
        /// end row. Each later row becomes a column whose caption joins key, text and Excel letter.
        /// When isChange or isSkip is set, every row also gets the ID of the first existing good
        /// that matches the chosen fields, or 0.
        /// </summary>
        private void ReadExcel(string FileName, bool isChange = false, bool isSkip = false, bool isCode = false, bool isBarcode = false, bool isName = false)
        {
            // DTViewData is static and reused between runs, so its columns and rows are both
            // cleared before the new layout is built.
            DTViewData.Columns.Clear();
            DTViewData.Rows.Clear();

            dgvViewData.Columns.Clear();
            dgvViewData.DataSource = null;

            {
                // Создание колонок исходя из параметров установок
                foreach (DataGridViewRow row in dgvGoods.Rows)
                {
                    // Rows 0 to 2 are the sheet name, start row and end row. The column name is
                    // the parameter text, so the texts must be unique. The caption is split on '|'
                    // later, so key and text must not contain that character. Example: a row with
                    // text "Код" and letter "B" gives a column "Код" whose caption ends in
                    // "|Код|B".
                    if (row.Index > 2)
                    {
                        var dc = DTViewData.Columns.Add(row.Cells["colText"].Value.ToString());
                        dc.Caption = row.Cells["colName"].Value.ToString() + "|" + row.Cells["colText"].Value.ToString() + "|" + row.Cells["colValue"].Value.ToString();
                    }
                }

                // The ID column is added last and is never read from the sheet; it holds the match
                // result.
                if (isChange | isSkip)
                {
                    DTViewData.Columns.Add("ID");
                }

                // Rows are added through the binding source, so each new row is edited as the
                // current item and committed by EndEdit.
                BindingSource bsResult = new BindingSource()
                {
                    DataSource = DTViewData
                };

                #region Считывание xls
                using (FileStream fs = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read))
                using (XLWorkbook wb = new XLWorkbook(fs))
                {


                    foreach (IXLWorksheet worksheet in wb.Worksheets)
                    {
                        var sheetName = dgvGoods.Rows[0].Cells["colValue"].Value.ToString();
                        // An empty sheet name matches every worksheet but the template's "Options"
                        // sheet, so rows from all data sheets are appended one after another into
                        // the same table.
                        if ((string.IsNullOrWhiteSpace(sheetName) && worksheet.Name != "Options") || worksheet.Name == sheetName)
                        {
                            // The end row comes from the third parameter. An empty, zero or
                            // non-numeric value makes it the last used row of the sheet. Example:
                            // start row 2 and an empty end row, on a sheet used down to row 120,
                            // read rows 2 to 120.
                            int i = 0;

                            int.TryParse(dgvGoods.Rows[2].Cells["colValue"].Value.ToString(), out i);

                            if (i == 0)
                                i = worksheet.LastRowUsed().RowNumber();
                            // Конвертирую данные из ячейки в данные строки dataTable excel
                            for (int x = Convert.ToInt32(dgvGoods.Rows[1].Cells["colValue"].Value); x <= i; x++)
                            {
                                bsResult.AddNew();
                                // Mono's AddNew leaves Current on the row before; the new row is the last one.
                                bsResult.MoveLast();

                                // Each column takes the cell at its letter and the current row
                                // number as text; for example, letter "C" on row 7 reads "C7".
                                foreach (DataColumn column in DTViewData.Columns)
                                {
                                    if (column.ColumnName != "ID")
                                    {
                                        var colName = column.Caption;
                                        var bindingRow = (DataRowView)bsResult.Current;

                                        if (!string.IsNullOrWhiteSpace(colName.Split('|')[2]))
                                        {
                                            bindingRow[colName.Split('|')[1]] = worksheet.Cell(colName.Split('|')[2] + x.ToString()).Value.ToString();
                                        }
                                        else
                                        {
                                            // A field with no letter is filled with an empty
                                            // string, and its table column is marked Hidden.
                                            bindingRow[colName.Split('|')[1]] = "";
                                            ((DataTable)bsResult.DataSource).Columns[colName.Split('|')[1]].ColumnMapping = MappingType.Hidden;
                                        }
                                    }
                                }
                                // Commits the row that AddNew started before the next one begins.
                                bsResult.EndEdit();
                            }
                        }
                    }
                }
                #endregion

                #region Проверяю наличие строк

                // Returning before binding leaves the grid without data, and the callers read that
                // as an empty result.
                if (bsResult.Count == 0) return;

                #endregion

                #region Перебор найденных строк файла и сравнение входиости в систему

                // Здесь определяем наличие строки в базе. Перебираем все строки в файле импорта
                if (isChange | isSkip)
                {
                    {
                        // For each row the match flags are narrowed to the columns that exist. A
                        // field whose column is missing is dropped, and because the flags are
                        // parameters, the drop also holds for every later row.
                        foreach (DataRowView Dr in bsResult)
                        {
                            if (isBarcode)
                                isBarcode = Dr.Row.Table.Columns.Contains("Штрихкод");
                            if (isCode)
                                isCode = Dr.Row.Table.Columns.Contains("Код");
                            if (isName)
                                isName = Dr.Row.Table.Columns.Contains("Имя");

                            // Поиск в коллекции словаря всех товаров по коду/штриихкоду/наименову
                            var goodRow = TeltaRexData.Goods.Where(x => true);
                            // One filter for each combination of the three flags. Code and barcode
                            // are compared exactly and case-sensitively; the name is compared
                            // after trimming both sides. Example: with code and name set, a good
                            // matches when its Code equals the row's "Код" value and its trimmed
                            // DisplayName equals the trimmed "Имя" value.
                            if (isCode && !isBarcode && !isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.Code == Dr["Код"].ToString());
                            }
                            if (!isCode && isBarcode && !isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.Barcode == Dr["Штрихкод"].ToString());
                            }
                            if (!isCode && !isBarcode && isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.DisplayName.Trim() == Dr["Имя"].ToString().Trim());
                            }
                            if (!isCode && isBarcode && isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.DisplayName.Trim() == Dr["Имя"].ToString().Trim() && x.Barcode == Dr["Штрихкод"].ToString());
                            }
                            if (isCode && isBarcode && !isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.Code == Dr["Код"].ToString() && x.Barcode == Dr["Штрихкод"].ToString());
                            }
                            if (isCode && !isBarcode && isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.Code == Dr["Код"].ToString() && x.DisplayName.Trim() == Dr["Имя"].ToString().Trim());
                            }
                            if (isCode && isBarcode && isName)
                            {
                                goodRow = TeltaRexData.Goods.Where(x => x.Barcode == Dr["Штрихкод"].ToString() && x.Code == Dr["Код"].ToString() && x.DisplayName.Trim() == Dr["Имя"].ToString().Trim());
                            }
                            // Each row starts as not found. If a match exists, the first matching
                            // good in the order of TeltaRexData.Goods supplies the ID.
                            Dr["ID"] = 0;

                            if (goodRow != null)
                            {
                                if (goodRow.FirstOrDefault() != null)
                                    Dr["ID"] = goodRow.FirstOrDefault().ID;
                                else
                                {
                                    // When nothing matches, the conditions used are written to the
                                    // log as one string, appended in the order code, barcode,
                                    // name, and no message box is shown.
                                    string filterString = string.Empty;
                                    if (isCode)
                                        filterString+= $"x.Code == '{Dr["Код"]}'";
                                    if (isBarcode)
                                        filterString+= $"x.Barcode == '{Dr["Штрихкод"]}'";
                                    if (isName)
                                        filterString+= $"x.DisplayName == '{Dr["Имя"]}'";
                                    AppLogs.MessageLog(filterString, ELogStatus.Information, false);
                                }
                            }
                        }
                    }
                }
                #endregion

                dgvViewData.DataSource = bsResult;

                // ID stays in the data for colouring and for the skip step below, but is not
                // shown.
                if (isChange | isSkip)
                    dgvViewData.Columns["ID"].Visible = false;


                // При режиме пропуска из файла удаляются строки, где есть ID
                if (isSkip && rbGoods.Checked)
                {
                    // In skip mode for goods, rows with a nonzero ID are removed from the binding
                    // source, so only goods not yet in the database stay on the data page.
                    foreach (DataRowView bindingRow in bsResult)
                    {
                        int id = 0;
                        // An ID that does not parse counts as 0, so that row is kept.
                        int.TryParse(bindingRow["ID"].ToString(), out id);

                        if (id != 0) bsResult.Remove(bindingRow);
                    }
                }
            }
        }

        /// <summary>
        /// Создание шаблона</summary> 
        private void BCreateTemp_Click(object sender, EventArgs e)
        {
            // The parameter table is rebuilt for the current selection first, because the
            // template's columns are taken from it.
            GetDataCollection();
            CreateExcelTemplate();
        }

        /// <summary>
        /// Copies column letters from the workbook's Options sheet into CreateTables.dtCollection.
        /// If the file cannot be read it shows a message and returns false. Sheet rows 1 to N,
        /// where N is the number of parameters, are compared with each parameter's Text, so the
        /// order in the sheet does not matter, but the text must match exactly. Example: Options A5
        /// "Код" with B5 "D" sets the "Код" parameter to "D".
        /// </summary>
        private bool OpenExcelOptions()
        {
            try
            {
                // Внутреннее хранилище для запоминания настроек между запусками окна
                using (XLWorkbook wb = new XLWorkbook(PathImportFile))
                {
                    foreach (var wsOptions in wb.Worksheets)
                    {
                        if (wsOptions.Name == "Options")
                        {
                            // Only the first N rows of column A are scanned; an entry placed below
                            // row N is ignored.
                            for (int i = 1; i <= CreateTables.dtCollection.Rows.Count; i++)
                            {
                                foreach (DataRow row in CreateTables.dtCollection.Select())
                                {
                                    if (wsOptions.Cell("A" + i.ToString()).Value.ToString() == row["Text"].ToString())
                                    {
                                        row["Value"] = wsOptions.Cell("B" + i.ToString()).Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                // Also returns true when the workbook has no Options sheet; the parameters then
                // keep their earlier values.
                return true;
            }
            catch (Exception LookEx)
            {
                // The cases are told apart by exception text: one for an old .xls file, one for a
                // locked file, and one for anything else.
                if (LookEx.Message.Contains("Extension 'xls' is not supported."))
                    AppLogs.MessageLog(LookEx, "Выбран не поддерживаемый тип файла. Выберите файл с расширением XLSX", ELogStatus.Warning, true, false);
                else if (LookEx.Message.Contains("Процесс не может получить доступ к файлу"))
                    AppLogs.MessageLog(LookEx, "Возможно, файл открыт или занят другим приложением.", ELogStatus.Warning, true, false);
                else
                    AppLogs.MessageLog(LookEx, "Возникла ошибка при открытии файла.", ELogStatus.Warning, true, true);

                return false;
            }
        }

        /// <summary>
        /// Fills default values without any file. The first parameter, the sheet name, is emptied,
        /// and the parameter at position i gets the letter of column i - 1. Example: the second
        /// gets "A", the third "B" and the fifth "D". Any exception is reported and returns false,
        /// which ends the first-page step.
        /// </summary>
        private bool OpenExcelOptionsForSettings()
        {
            try
            {
                int i = 1;

                foreach (DataRow row in CreateTables.dtCollection.Select())
                {
                    if (i<=1)
                        row["Value"] = string.Empty;
                    else if(i>1)
                        row["Value"] = GetColumnName(i-1);
                    i++;
                }
                return true;
            }
            catch (Exception LookEx)
            {
                AppLogs.MessageLog(LookEx, "[OpenExcelOptionsForSettings]. Возникла ошибка при создании настроек.", ELogStatus.Warning, true, true);
                return false;
            }
        }

        /// <summary>
        /// Создает шаблон файла Excel
        /// </summary>
        private void CreateExcelTemplate()
        {
            // The template holds two sheets. Main has one header cell per field. Options, which
            // OpenExcelOptions reads back, lists each parameter's text in column A and its value
            // in column B.
            using (XLWorkbook wb = new XLWorkbook())
            {
                // Создание страниц
                var wsOptions = wb.Worksheets.Add("Options");
                var wsMain = wb.Worksheets.Add("Main");
                int rowNum = 1;
                // Собираем описание параметров из общей таблицы
                foreach (DataRow row in CreateTables.dtCollection.Rows)
                {
                    #region Собираем внутреннее хранилище (таблица Excel "Options")

                    // The first parameter is the sheet name, so B1 is set to "Main" and the
                    // template reads its data sheet without editing.
                    if (rowNum == 1)
                    {
                        wsOptions.Cell("A" + rowNum.ToString()).Value = row["Text"];

                        wsOptions.Cell("B" + rowNum.ToString()).Value = wsMain.Name;

                    }
                    else if (rowNum > 1 & rowNum <= 3)
                    {
                        // The second and third parameters, the start and end rows, get a caption
                        // but no value.
                        wsOptions.Cell("A" + rowNum.ToString()).Value = row["Text"];
                    }
                    else if (rowNum > 3)
                    {
                        // Заполнение настроек
                        wsMain.Cell(GetColumnName(rowNum - 3) + "1").Value = row["Text"];
                        // From the fourth parameter on, field k = rowNum - 3 goes to column k of
                        // Main. The fourth parameter heads Main column A and Options B4 holds "A";
                        // the fifth heads column B.
                        wsOptions.Cell("A" + rowNum.ToString()).Value = row["Text"];
                        wsOptions.Cell("B" + rowNum.ToString()).Value = GetColumnName(rowNum - 3);
                    }

                    #endregion
                    rowNum++;
                    
                }

                #region Стили внутренних таблиц: Excel = "Options"
                // rowNum is one past the last parameter here, so with six parameters Options is
                // framed over A1:B6 and Main over A1:C1.
                wsOptions.Range("A1:B" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                wsOptions.Range("A1:B" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                wsMain.Range("A1:" + GetColumnName(rowNum - 4) + "1").Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                wsMain.Range("A1:" + GetColumnName(rowNum - 4) + "1").Style.Border.OutsideBorder = XLBorderStyleValues.Thin;


                // Создаю таблицу значений
                var DtOptions = new DataTable();

                DtOptions.Columns.Clear();
                DtOptions.Rows.Clear();

                DtOptions.Columns.Add("ID");
                DtOptions.Columns.Add("DisplayName");

                #region Создание информативных внутренних таблиц
                // Создание таблицы типов полей
                if (rbSelect == nameof(rbGoods))
                {
                    // Goods get three reference tables in columns E and F of Options, each under a
                    // merged header five rows below the previous table.
                    MergeOptions(wsOptions, 1, "Признак рассчета товара (описание полей)");
                    rowNum = 2;
                    foreach (var item in ItemType.FiscalTypes())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = item.ID;
                        wsOptions.Cell("F" + rowNum.ToString()).Value = item.Name;
                        rowNum += 1;
                    }
                    // The border starts below the header in E1, which MergeOptions has already
                    // framed.
                    wsOptions.Range("E2:F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E2:F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                    // Создание таблицы статусов товара
                    rowNum += 5;
                    // Example: fiscal types filling rows 2 to 7 leave rowNum at 8, so this header
                    // goes to row 13 and the three statuses to rows 14 to 16.
                    MergeOptions(wsOptions, rowNum, "Статус товара (описание полей)");

                    DtOptions.Rows.Add("0", "Скрытый");
                    DtOptions.Rows.Add("1", "Доступен");
                    DtOptions.Rows.Add("2", "В избранном");

                    rowNum += 1;

                    foreach (DataRow row in DtOptions.Select())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = row["ID"];
                        wsOptions.Cell("F" + rowNum.ToString()).Value = row["DisplayName"];
                        rowNum += 1;
                    }

                    // rowNum - 4 reaches back over the three statuses to the header, so in the
                    // example above the border covers E13:F16.
                    wsOptions.Range("E" + (rowNum - 4).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E" + (rowNum - 4).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                    // Создание таблицы тпов товара
                    rowNum += 5;
                    MergeOptions(wsOptions, rowNum, "Тип товара (Описание)");
                    rowNum += 1;

                    foreach (var item in ItemType.GetGoodTypes())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = item.ID;
                        wsOptions.Cell("F" + rowNum.ToString()).Value = item.Name;
                        rowNum += 1;
                    }

                    // This border spans the last five rows, counted back from the end of the
                    // goods-type list.
                    wsOptions.Range("E" + (rowNum - 5).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E" + (rowNum - 5).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                }
                else if (rbSelect == nameof(rbPartners))
                {
                    // Partners get partner types, statuses and price groups as reference tables.
                    // Their headers are merged here directly, without MergeOptions, so they are
                    // not bold.
                    DtOptions.Rows.Add("1", "Универсальный");
                    DtOptions.Rows.Add("2", "Клиент");
                    DtOptions.Rows.Add("3", "Поставщик");
                    DtOptions.Rows.Add("4", "Производитель");

                    rowNum = 1;
                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Merge();
                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Value = "Тип партнера (описание полей)";
                    rowNum += 1;

                    foreach (DataRow row in DtOptions.Select())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = row["ID"];
                        wsOptions.Cell("F" + rowNum.ToString()).Value = row["DisplayName"];
                        rowNum += 1;
                    }

                    // With four types in rows 2 to 5, rowNum is 6 and the border covers E2:F5,
                    // below the header.
                    wsOptions.Range("E" + (rowNum - 4).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E" + (rowNum - 4).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;


                    wsOptions.Columns().AdjustToContents();
                    wsMain.Columns().AdjustToContents();

                    rowNum += 5;

                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Merge();
                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Value = "Статус партнера (описание полей)";

                    // The same lookup table is reused for the statuses after its rows are cleared.
                    DtOptions.Rows.Clear();
                    DtOptions.Rows.Add("1", "Скрытый");
                    DtOptions.Rows.Add("2", "Доступен");

                    rowNum += 1;

                    foreach (DataRow row in DtOptions.Select())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = row["ID"];
                        wsOptions.Cell("F" + rowNum.ToString()).Value = row["DisplayName"];
                        rowNum += 1;
                    }
                    // With the header at row 11 and statuses in rows 12 and 13, rowNum is 14 and
                    // the border covers E11:F13, header included.
                    wsOptions.Range("E" + (rowNum - 3).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E" + (rowNum - 3).ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                    rowNum += 5;
                    // The header row is saved because the number of price groups is not fixed, so
                    // this border cannot be counted back from the end.
                    int priceGroupHeaderRow = rowNum;

                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Merge();
                    wsOptions.Range("E" + rowNum.ToString() + ":F" + rowNum.ToString()).Value = "Ценовая группа партнера (описание полей)";

                    rowNum += 1;

                    // Uses the price groups read in the constructor.
                    foreach (DataRow row in DTPriceGroups.Select())
                    {
                        wsOptions.Cell("E" + rowNum.ToString()).Value = row["ID"];
                        wsOptions.Cell("F" + rowNum.ToString()).Value = row["Name"];
                        rowNum += 1;
                    }

                    wsOptions.Range("E" + priceGroupHeaderRow.ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                    wsOptions.Range("E" + priceGroupHeaderRow.ToString() + ":F" + (rowNum - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                }

                #endregion

                wsOptions.Columns().AdjustToContents();
                wsMain.Columns().AdjustToContents();
                #endregion

                // Путь для сохранения
                string ФинальныйПуть = string.Format(@"{0}\Шаблон_Импорт_{1}_{2}.xlsx", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), rbSelectText, DateTime.Now.ToString("ddMMyy_hhmmss"));
                // Сохранение
                wb.SaveAs(ФинальныйПуть);
                // Сообщение сохранения
                AppLogs.MessageLog("Шаблон успешно создан по пути: " + ФинальныйПуть);
            }
        }

        /// <summary>
        /// Передача описания импортируемых полей в интерфейс
        /// </summary>
        private void MergeOptions(IXLWorksheet wsOptions, int i, string ValueName)
        {
            // Созадние объадененной шапки 
            string CellRange = $"E{i}:F{i}";

            // Example: i = 13 merges E13:F13, writes the header there in bold and draws a thin
            // frame around it.
            wsOptions.Range(CellRange).Merge();
            wsOptions.Range(CellRange).Value = ValueName;
            wsOptions.Range(CellRange).Style.Font.Bold = true;
            wsOptions.Range(CellRange).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
            wsOptions.Range(CellRange).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
        }



        /// <summary>
        /// Перевод номера строки в имя "AA"
        /// </summary> 
        public String GetColumnName(Int32 lCol)
        {
            // Converts a 1-based column number to Excel letters. Each step takes the remainder of
            // n - 1 modulo 26 as a letter counted from 'A' and continues with the quotient.
            // Examples: 1 gives "A", 26 gives "Z", 27 gives "AA" and 28 gives "AB"; 0 or a
            // negative number gives an empty string.
            int lColNew = lCol;

            String sCol = String.Empty;

            while (lColNew > 0)
            {
                int iMod = (lColNew - 1) % 26;
                // Letters are put in front, so the last one computed ends up first. Trace for 28:
                // remainder 1 gives "B", (28 - 1) / 26 = 1, then remainder 0 gives "A", and the
                // result is "AB".
                sCol = Convert.ToChar(65 + iMod) + sCol;
                lColNew = (lColNew - iMod) / 26;
            }
            return sCol;
        }

        private void BSelectFile_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps the previous path and text.
            if (ofdImportFile.ShowDialog() != DialogResult.OK)
                return;

            string FileName = ofdImportFile.FileName;
            FileInfo fileInfo = new FileInfo(FileName);
            // Only the exact extension ".xlsx" is accepted. The comparison is case-sensitive, so
            // ".XLSX" is refused as well as ".xls".
            if (fileInfo.Extension != ".xlsx")
            {
                AppLogs.MessageLog("Выбран не поддерживаемый тип файла. Выберите файл с расширением XLSX", ELogStatus.Warning, true);
                return;
            }
            else
            {
                // The path goes into both PathImportFile and the text box; BtnStart_Click reads
                // the text box again.
                PathImportFile = FileName;
                tbSelectFile.Text = PathImportFile;
            }
        }

        #endregion

        #region Подготовка параметров
        /// <summary>
        /// Конфигурирует режим импорта данных на форме
        /// </summary>
        /// <param name="isSpecial">Признак "Операции". Его включение означает, что переключение режимов доступно только в режиме пропуска</param>
        private void PreparingImportTypes(bool isSpecial = false)
        {
            // Fills the mode list from the configured import type. Any other configured value
            // leaves the list empty, and BtnStart_Click then reports that no mode is selected. The
            // isSpecial flag changes only the caption of the skip mode for the value "3".
            var importModes = new List<ItemSimple>();
            // The configured value limits which import modes are offered; a setting never made
            // ("NotConf", a new database) offers all of them, as "0" does.
            switch (Configuration_v2.Get(nameof(ConfigParams.ImportExcelType), -1))
            {
                case "NotConf":
                case "0":
                    importModes.Add(new ItemSimple((int)EFormMethod.CREATE, Lang.Добавление));
                    importModes.Add(new ItemSimple((int)EFormMethod.UPDATE, Lang.Замена));
                    importModes.Add(new ItemSimple((int)EFormMethod.SKIP, Lang.Пропуск));
                    break;

                case "1":
                    importModes.Add(new ItemSimple((int)EFormMethod.CREATE, Lang.Добавление));
                    break;

                case "2":
                    importModes.Add(new ItemSimple((int)EFormMethod.UPDATE, Lang.Замена));
                    break;
                case "3":
                    if (!isSpecial)
                        importModes.Add(new ItemSimple((int)EFormMethod.SKIP, Lang.Пропуск));
                    else
                        importModes.Add(new ItemSimple((int)EFormMethod.SKIP, "Не заменять существующие товары"));
                    break;
            }

            // Binding a new list replaces the items each time goods or operations are chosen.
            // ValueMember and DisplayMember are set only on the first binding and then stay set.
            // SelectedValue is the mode ID that BtnStart_Click and
            // cbRejim_SelectionChangeCommitted cast to int.
            cbRejim.DataSource = importModes;
            if (string.IsNullOrWhiteSpace(cbRejim.ValueMember))
            {
                cbRejim.ValueMember = nameof(ItemSimple.ID);
                cbRejim.DisplayMember = nameof(ItemSimple.Name);
            }
        }
        #endregion

        /// <summary>
        /// Steps one page back. The first page has no page before it, so the button disables itself
        /// there. Moving to any page enables it again through tcMain_SelectedIndexChanged.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (this.tcMain.SelectedTab.Name)
            {
                case "tpViewSettingsGoods":
                    {
                        tcMain.SelectedTab = tpStartSettings;
                        break;
                    }
                case "tpViewData":
                    {
                        tcMain.SelectedTab = tpViewSettingsGoods;
                        break;
                    }
                default:
                    {
                        btnBack.Enabled = false;
                        break;
                    }
            }
        }

        #region Динамический функционал

        private void cbRejim_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnPartnersGroups_Click(object sender, EventArgs e)
        {
            // The dictionary form opens for partners in select mode.
            using (FDictionary fDictionary = new FDictionary("", "", false))
            {
                fDictionary.TypeData = (int)ECodeDataType.Partners;
                fDictionary.TypeChange = (int)TypesChanges.Select;

                // A cancel, or an empty selection below, keeps the previous PartnerID and text.
                if (fDictionary.ShowDialog(this) != DialogResult.OK)
                    return;

                if (fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
                    return;

                // Only the first selected partner is used.
                PartnerID = fDictionary.selectedItems[0].ID;
                tbPartners.Text = fDictionary.selectedItems[0].DisplayName;

            }
        }

        private void btnOperType_Click(object sender, EventArgs e)
        {
            // The operation-type picker opens in view mode.
            using (FSelectOperType fBonus = new FSelectOperType(EFormMethod.emView))
            {
                if (fBonus.ShowDialog() != DialogResult.OK)
                    return;

                tbOperType.Text = fBonus.OperTypeName;
                // The type is stored as int for ImportData; a cancelled dialog keeps the previous
                // value.
                OperType = (int)fBonus.OperType;
            }
        }

        private void btnObjects_Click(object sender, EventArgs e)
        {
            // Same pattern as the partner picker, for objects. ObjectID is used by the operation
            // imports and by the turnover import.
            using (FDictionary fDictionary = new FDictionary("", "", false))
            {
                fDictionary.TypeData = (int)ECodeDataType.Objects;
                fDictionary.TypeChange = (int)TypesChanges.Select;

                if (fDictionary.ShowDialog(this) != DialogResult.OK)
                    return;

                if (fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
                    return;

                // Only the first selected object is used.
                ObjectID = fDictionary.selectedItems[0].ID;
                tbObjects.Text = fDictionary.selectedItems[0].DisplayName;

            }
        }

        /// <summary>
        /// Writes all goods into a workbook with the same Options and Main layout as the template,
        /// so the file can be edited and imported again. On import, a column's values reach a
        /// parameter only where the column name equals that parameter's text.
        /// </summary>
        private void btnExportGoods_Click(object sender, EventArgs e)
        {
            var dt = DbManagerImportExcel.GetExportGoods();

            // A null table means the query failed, and no file is written.
            if (dt == null)
            {
                AppLogs.MessageLog("Экспорт товаров прошел с ошибкой, файл не был сохранен.", ELogStatus.Warning, true);
                return;
            }
            #region Сборка книги Excel
            using (XLWorkbook wb = new XLWorkbook())
            {
                // Создание страниц
                var wsOptions = wb.Worksheets.Add("Options");
                var wsMain = wb.Worksheets.Add("Main");

                wsOptions.Cell("A1").Value = "Страница с данными";
                wsOptions.Cell("B1").Value = wsMain.Name;

                wsOptions.Cell("A2").Value = "Начальная строка";
                // Data starts at row 2, below the header row.
                wsOptions.Cell("B2").Value = 2;

                wsOptions.Cell("A3").Value = "Конечная строка";
                // Example: 50 goods occupy rows 2 to 51, so the end row is 51.
                wsOptions.Cell("B3").Value = dt.Rows.Count + 1;

                // cellIndex is the Options row for the current column. Its Main column is
                // cellIndex - 3 and its index in dt is cellIndex - 4, so the first column goes to
                // Options row 4, Main column A and dt column 0.
                int cellIndex = 4;

                foreach (DataColumn column in dt.Columns)
                {
                    wsMain.Cell(GetColumnName(cellIndex - 3) + "1").Value = column.ColumnName;
                    wsMain.Cell(GetColumnName(cellIndex - 3) + "1").DataType = XLDataType.Text;
                    wsOptions.Cell("A" + cellIndex.ToString()).Value = column.ColumnName;
                    wsOptions.Cell("B" + cellIndex.ToString()).Value = GetColumnName(cellIndex - 3);

                    int count = 0;
                    int j = 1;
                    foreach (var item in dt.Rows)
                    {
                        // Each cell is typed as text before its value is set; j counts Excel rows
                        // from 2 and count indexes dt rows from 0.
                        wsMain.Cell(GetColumnName(cellIndex - 3) + (j + 1).ToString()).DataType = XLDataType.Text;


                        wsMain.Cell(GetColumnName(cellIndex - 3) + (j + 1).ToString()).SetValue(dt.Rows[count][cellIndex - 4]);
                        count++;
                        j++;
                    }
                    cellIndex++;
                }

                // After the loop cellIndex is the column count plus 4, so with 10 columns the
                // borders cover Options A1:B13 and Main A1:J1.
                wsOptions.Range("A1:B" + (cellIndex - 1).ToString()).Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                wsOptions.Range("A1:B" + (cellIndex - 1).ToString()).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;

                wsMain.Range("A1:" + GetColumnName(cellIndex - 4) + "1").Style.Border.InsideBorder = XLBorderStyleValues.Thin;
                wsMain.Range("A1:" + GetColumnName(cellIndex - 4) + "1").Style.Border.OutsideBorder = XLBorderStyleValues.Thin;


                // Путь для сохранения
                string ФинальныйПуть = string.Format(@"{0}\Экспорт товаров_{1}.xlsx", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), DateTime.Now.ToString("ddMMyy_hhmmss"));
                // Сохранение
                wb.SaveAs(ФинальныйПуть);
                // Сообщение сохранения
                AppLogs.MessageLog("Товары экспортированы создан по пути: " + ФинальныйПуть);
            }
            #endregion
        }

        /// <summary>
        /// Shows help text for the selected kind in FAssistent. Attributes, partners and excise
        /// have no text, so nothing is shown for them.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            string Message = string.Empty;

            switch (rbSelect)
            {
                case (nameof(rbOperations)):
                    {
                        Message = "Импортирование полностью аналогично импорту товаров. "+
                        "\nВыберите партнера, на которого будет создана операция, тип операции и объект.";

                        break;
                    }
                    
                case (nameof(rbOperationsShorts)):
                    {
                        Message = "Импортирование аналогично импорту операций, с ограниченным выбором полей, в режиме [Не заменять существующие товары] "+
                        "Сравнение товаров проходит по коду и имени, если товар не будет найден - он будет создан. " +
                        "Выберите партнера, на которого будет создана операция, тип операции и объект.";

                        break;
                    }

                case (nameof(rbAlcoGoods)):
                    {
                        Message = "Импортирование аналогично импорту товаров, с указанием только обязательных и алкогольных свойств товаров\n\n" +
                            "Тип алкогольного товара:\n1 - крепкий алкоголь\n111 - пиво\n112 - разливное пиво.";

                        break;
                    }

                    case (nameof(rbGoods)):
                    {
                        Message = "Для ввода группы НДС используйте ее код. " +
                            "\n\nСНО товара(Если не указано товар будет создан с группой СНО Патен) " +
                            "\n1 - ОСН 2 - УСН доход. 3 - УСН доход - расход " +
                            "\n4 - ЕНВД 5 - ЕСН 6 - Патент " +
                            "\n\nДля заполнения дополнительных штрихкодов занесите их через запятую. " +
                            "\n\nДля заполнения тегов товара занесите из через запятую. " +
                            "\n\nДля ввода группы товара с подгруппами используйте разделитель \\ или /. " +
                            
                            "\n\nТипы товаров(Используйте цифровое или текстовое значение. Если не указано -Тип будет задан как Товар(1)):" +
                            "\n1 - Товар. " +
                            "\n2 - Товар с характеристиками. " +
                            "\n3 - Услуга. " +
                            "\n4 - Рецепт. " +
                            "\n5 - Набор." +
                            "\n6 - Абонемент." +
                            "\n7 - Тариф." +
                            "\n8 - Сертификат." +
                                               
                            "\n\nСтатус товара(Используйте цифровое или текстовое значение. Если не указано -статус будет задан как Доступен(1)):" +
                            "\n1 - Доступен" +
                            "\n2 - В избранном" +
                            "\n3 - Скрытый." +
                            "\n\nДля ввода количеств укажите нужное количество. Создастся операция \"Клиентский заказ\"";
                        break;
                    }
                    
                case (nameof(rbPartnerBonuses)):
                    {
                        Message = "Импортирование проходит ТОЛЬКО в режиме \"Замена\"" +
                        "\nПроисходит поиск партнера по [Коду], если партнер не найден то поиск продолжится по [Номеру карты]" +
                        "\nЕсли партнер не будет найден - он будет создан" +
                        "\n\nПосле нахождения (или создания) партнера ему будут зачислены указанные бонусы." +
                        "\n\nОбратите внимание - если количество бонусов равно 0 или не указано - партнер не будет создан.";
                        break;
                    }

                case (nameof(rbPartnerOborot)):
                    {
                        Message = "Импортирование проходит ТОЛЬКО в режиме \"Замена\"" +
                        "\nПроисходит поиск партнера только по [Коду]" +
                        "\nТип партнера обязателен для заполнения. Допускается только числовое значение:"+
                        "\n1 - Клиент" +
                        "\n2 - Поставщик" +
                        "\nЕсли партнер не будет найден - он будет создан" +
                        "\nПосле нахождения (или создания) партнера будет создана фиктивная операция на сумму указанного оборота" +
                        "\n\nДля партнера с типом \"Клиент\" будет создана операция \"Продажа\"." +
                        "\nЕсли сумма указана с минусом - будет создана операция \"Продажа\" на указанную сумму без оплаты (долг клиента)" +
                        "\nЕсли указана положительная сумма - будет создана операция \"Продажа\" на указанную сумму с оплатой (оборот клиента)" +
                        "\n\nДля партнера с типом \"Поставщик\" будет создана операция \"Приход\"" +
                        "\nЕсли сумма указана с минусом - будет создана операция \"Приход\" на указанную сумму без оплаты (долг перед поставщиком)" +
                        "\nЕсли указана положительная сумма - будет создана операция \"Приход\" на указанную сумму с оплатой (оборот с поставщиком)" +
    
                        "\nОбратите внимание - если не указан тип клиента или сумма равна 0 или не указана - партнер не будет создан.\n";
                        break;
                    }

            }

            // Kinds without help text end here, and no window opens.
            if (String.IsNullOrEmpty(Message)) return;

            // Сообщение
            FAssistent fAssistent = new FAssistent(Message, this.Name, true);
            // The help window is modal and owned by this form.
            fAssistent.ShowDialog(this);
        }

        /// <summary>
        /// Shared by all nine radio buttons. They sit in one layout panel and so form one group,
        /// where a change raises the event on the button turning off and on the one turning on;
        /// only the one turning on is handled. Only goods and operations rebuild the mode list, so
        /// other kinds keep the list from the last such choice.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            var rb = (RadioButton)sender;
            if (!rb.Checked) return;

            // rbSelect keeps the control name, which the switches compare with nameof().
            rbSelect = rb.Name;
            rbSelectText = rb.Text;

            // All option controls are hidden first. Each case then shows only the ones its kind
            // uses, and kinds without a case show none.
            this.lblOperType.Visible = false;
            this.lblPartner.Visible = false;
            this.tbOperType.Visible = false;
            this.tbPartners.Visible = false;
            this.lblObjects.Visible = false;
            this.tbObjects.Visible = false;
            this.chbDraft.Visible = false;
            this.chbIsChangePriceGood.Visible = false;

            switch (rb.Name)
            {
                case (nameof(rbGoods)):
                    {
                        PreparingImportTypes();
                        break;
                    }
                case (nameof(rbOperations)):
                    {
                        this.lblObjects.Visible = true;
                        this.tbObjects.Visible = true;
                        this.lblOperType.Visible = true;

                        this.lblPartner.Visible = true;
                        this.tbOperType.Visible = true;
                        this.tbPartners.Visible = true;
                        this.chbDraft.Visible = true;
                        this.chbIsChangePriceGood.Visible = true;
                        // Operations pass isSpecial, which renames the skip mode when the
                        // configured type is "3".
                        PreparingImportTypes(true);
                        break;
                    }
                // The short form shows the same operation controls but keeps the mode list as it
                // was; its mode is forced in BtnStart_Click.
                case (nameof(rbOperationsShorts)):
                    {
                        this.lblObjects.Visible = true;
                        this.tbObjects.Visible = true;
                        this.lblOperType.Visible = true;

                        this.lblPartner.Visible = true;
                        this.tbOperType.Visible = true;
                        this.tbPartners.Visible = true;
                        this.chbDraft.Visible = true;
                        this.chbIsChangePriceGood.Visible = true;
                        break;
                    }

                // Turnover needs only the object.
                case (nameof(rbPartnerOborot)):
                    {
                        this.lblObjects.Visible = true;
                        this.tbObjects.Visible = true;
                        break;
                    }
            }


        }

        #endregion

        /// <summary>
        /// Any page change enables Back. Arriving at the first page also clears the chosen file, so
        /// each import starts with a new choice.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnBack.Enabled = true;

            string activeTab = tcMain.SelectedTab.Name;

            switch (activeTab)
            {
                case ("tpStartSettings"):
                    {
                        PathImportFile = string.Empty;
                        tbSelectFile.Text = PathImportFile;

                        break;
                    }
            }
        }

        private void btnshgSetSettings_Click(object sender, EventArgs e)
        {
            // Visibility is computed from the old value before the flag flips, so the banner is
            // shown while service mode is on.
            lblServiceMode.Visible = !isServiceMode;
            isServiceMode = !isServiceMode;
            // The table builders get the same flag through CreateTables.
            CreateTables.isSettingsMode = isServiceMode;
        }

        /// <summary>
        /// Shows or hides the match fields and rewrites the info line for the selected mode. Adding
        /// needs no match fields; replacing and skipping do. For skip the text depends on the kind,
        /// and any kind other than goods or operations keeps the previous text.
        /// </summary>
        private void cbRejim_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Если выбран режим добавления
            if ((int)this.cbRejim.SelectedValue == (int)EFormMethod.CREATE)
            {
                this.gbMethod.Visible = false;
                // The mode's name in the text comes from the selected list item, so it follows the
                // caption chosen in PreparingImportTypes.
                this.lblTextInfo.Text = $"Выбран режим [{((ItemSimple)this.cbRejim.SelectedItem).Name}]. Товары будут добавлены в базу данных без проверки, существует ли товар в базе данных";
            }
            else if ((int)this.cbRejim.SelectedValue == (int)EFormMethod.UPDATE)
            {
                // Если выбран режим замены
                this.gbMethod.Visible = true;
                this.lblTextInfo.Text = $"Выбран режим [{((ItemSimple)this.cbRejim.SelectedItem).Name}]. Товары, найденные по выбранным параметрам, будут заменены в базе данных. Остальные товары будут добавлены.";
            }
            else if ((int)this.cbRejim.SelectedValue == (int)EFormMethod.SKIP)
            {
                // Если выбран режим пропуска
                this.gbMethod.Visible = true;
                switch (rbSelect)
                {
                    case ("rbGoods"):
                        {
                            this.lblTextInfo.Text = $"Выбран режим [{((ItemSimple)this.cbRejim.SelectedItem).Name}]. Товары, найденные по выбранным параметрам, будут пропущены. Остальные товары будут добавлены.";
                            break;
                        }

                    case ("rbOperations"):
                        {
                            // Operations use a fixed caption here, which matches the skip caption
                            // PreparingImportTypes uses for them.
                            this.lblTextInfo.Text = "Выбран режим [Не заменять существующие товары]. Товары, найденные по выбранным параметрам, изменены не будут . Остальные товары будут добавлены.";
                            break;
                        }
                }
            }
        }

        private void tcMain_Selected(object sender, TabControlEventArgs e)
        {
            // SelectionChangeCommitted is raised only by a user's choice, not by binding or code.
            // So it is called here each time the settings page opens, to bring the match fields
            // and info line into line with the current mode.
            if (e.TabPage == tpViewSettingsGoods)
            {
                cbRejim_SelectionChangeCommitted(null, null);
            }
        }
    }
}
