/*
 * Windows Forms dialog that exports operations for chosen outlets over a date range by handing the
 * options to MethodsExport1CRussia.GetFile_New2 along with a target folder. Settings are restored
 * from saved data on Load and saved again on close and at the start of each export; the ID list,
 * operation-type selection and organization mode live in fields beside the read-only text boxes
 * that show them. The export button checks the organization mode and the outlet list, prepares the
 * output and backup folders, moves earlier export files aside, widens the dates to whole days and
 * runs the export on the UI thread. The export's ChangeDocType event reports progress in the
 * status strip.
 */
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanriVex
{
    public class fExport1CRussia : Form
    {
        /// <summary>
        /// Comma-separated outlet IDs, kept apart from ktbObjects, which shows only the names; the
        /// export and the outlet picker read this field, not the text box.
        /// </summary>
        private string objectIds = string.Empty;
        /// <summary>
        /// One instance lives as long as the form, so the Paths value and event subscriptions carry
        /// over from one export to the next.
        /// </summary>
        MethodsExport1CRussia methods = new MethodsExport1CRussia();
        /// <summary>
        /// Matches the kcbSettingsOrganizations item order: 0 means the organization linked to the
        /// product, 1 the organization linked to the outlet.
        /// </summary>
        private int settingsOrganziation = 1; //0 - по товару, 1  - по объекту
        /// <summary>
        /// Selection string from FSelectOperType, passed to the export unchanged; ktbOperType shows
        /// only its display name. It starts empty until a type is picked or restored.
        /// </summary>
        private string operType = string.Empty;
        /// <summary>
        /// Export folder with any trailing backslash removed; it is set and read only inside
        /// btnStartExport_Click.
        /// </summary>
        private string pathExport = string.Empty;

        public fExport1CRussia()
        {
            InitializeComponent();
            // Opens on the export page rather than the settings page.
            knMain.SelectedPage = kpExport;
        }

        /// <summary>
        /// Copies the control values and the three selection fields into a SerializationData and
        /// stores it under the form's Name, the same key Deserializing reads. A failure is logged
        /// and not rethrown, so closing the form or starting an export goes on.
        /// </summary>
        private void Serializing()
        {
            try
            {
                var sd = new SerializationData
                {
                    FormExport1CRussia = new FormExport1CRussia()
                };
                sd.FormExport1CRussia.DateStart = dtpStart.Value;
                sd.FormExport1CRussia.DateEnd = dtpEnd.Value;
                // Value holds the shown names and ValueAdv the ID list, so both come back together
                // on restore.
                sd.FormExport1CRussia.ListObjects = new ListValue { Name = "Objects", Value = ktbObjects.Text, ValueAdv = objectIds };
                sd.FormExport1CRussia.ListOpertype = new ListValue { Name = "Opertype", Value = ktbOperType.Text, ValueAdv = operType };
                sd.FormExport1CRussia.SettingsOrganizations = settingsOrganziation;
                sd.FormExport1CRussia.PathOut = ktbPathOut.Text;
                // The control name is stored rather than a flag; Deserializing finds the button by
                // this name.
                sd.FormExport1CRussia.ExportFormat = rbJSON.Checked ? nameof(rbJSON) : nameof(rbXML);
                sd.FormExport1CRussia.SplitObject = chbSplitObject.Checked;
                sd.FormExport1CRussia.SplitDate = chbSplitDate.Checked;
                sd.FormExport1CRussia.IsFiscalSale = chbFiscalOp.Checked;
                Serializing_v2.Save(Name, sd);
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Ошибка сериализации просмотра формы [FormExport1CRussia].");
            }
        }

        /// <summary>
        /// Restores controls and fields from the data saved under Name; errors are logged and not
        /// rethrown.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // With no saved settings the defaults are JSON, both split options on, the
                // outlet-based organization (index 1) and the fiscal-operations option on.
                if (!Serializing_v2.Load(Name, out SerializationData sd))
                {
                    rbJSON.Checked = true;
                    chbSplitDate.Checked = true;
                    chbSplitObject.Checked = true;
                    kcbSettingsOrganizations.SelectedIndex = 1;
                    chbFiscalOp.Checked = true;
                    return;
                }
                // Start is set before end. If the saved start lies after the picker's current end,
                // dtpStart_ValueChanged pushes end up to it, and the next line then sets the saved
                // end, which the picker handlers kept no earlier than start when it was saved.
                dtpStart.Value = sd.FormExport1CRussia.DateStart;
                dtpEnd.Value = sd.FormExport1CRussia.DateEnd;
                ktbObjects.Text = sd.FormExport1CRussia.ListObjects.Value;
                objectIds = sd.FormExport1CRussia.ListObjects.ValueAdv;
                settingsOrganziation = sd.FormExport1CRussia.SettingsOrganizations;
                // Setting SelectedIndex raises SelectedIndexChanged, which writes the same value
                // back to settingsOrganziation. A saved value outside 0..1 throws here, and the
                // catch below then skips the rest of the restore.
                kcbSettingsOrganizations.SelectedIndex = settingsOrganziation;
                ktbPathOut.Text = sd.FormExport1CRussia.PathOut;
                // ListOpertype may be missing from older saved data, so null is passed through
                // instead of throwing.
                ktbOperType.Text = sd.FormExport1CRussia.ListOpertype?.Value;
                operType = sd.FormExport1CRussia.ListOpertype?.ValueAdv;
                chbFiscalOp.Checked = sd.FormExport1CRussia.IsFiscalSale;
                if (!string.IsNullOrWhiteSpace(sd.FormExport1CRussia.ExportFormat))
                {
                    // The format is stored as the radio button's control name ("rbJSON" or
                    // "rbXML"), so renaming either button makes saved choices fall back to JSON.
                    var rb = Controls.Find(sd.FormExport1CRussia.ExportFormat, true).FirstOrDefault() as RadioButton;
                    if (rb != null)
                    {
                        rb.Checked = true;
                    }
                    else
                    {
                        rbJSON.Checked = true;
                    }
                }
                else
                {
                    rbJSON.Checked = true;
                }
                chbSplitObject.Checked = sd.FormExport1CRussia.SplitObject;
                chbSplitDate.Checked = sd.FormExport1CRussia.SplitDate;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Ошибка десериализации формы [FormExport1CRussia].");
            }
        }

        /// <summary>
        /// Runs one export: save settings, check the mode and outlets, prepare folders, move old
        /// files, then call the export with the whole-day range and the current options. Exceptions
        /// from the folder, file and export calls are not caught in this method.
        /// </summary>
        private void btnStartExport_Click(object sender, EventArgs e)
        {
            // Settings are saved before any check, so the user's choices are kept even when the
            // run stops early.
            Serializing();
            // Index 0 (organization taken from the product) is refused with a message; only index
            // 1 (organization taken from the outlet) goes on to export.
            if (settingsOrganziation==0)
            {
                AppLogs.MessageLog("Функционал выгрузки операций по организации, привязанной к товару, пока в разработке. Приносим свои извинения.");
                return;
            }

            // objectIds is the comma-separated ID list set by the outlet picker or restored from
            // saved settings; without it nothing is exported.
            if (string.IsNullOrWhiteSpace(objectIds))
            {
                AppLogs.MessageLog("Не выбран объект для выгрузки. Продолжение невозможно");
                return;
            }

            // A trailing backslash is trimmed so that the "\\BackUp\\" suffix does not produce a
            // doubled separator.
            pathExport = ktbPathOut.Text.TrimEnd('\\');
            // With an empty path setting, TrimEnd leaves an empty string, and CreateDirectory
            // throws on it, so the run stops here.
            if (!System.IO.Directory.Exists(pathExport))
            {
                System.IO.Directory.CreateDirectory(pathExport);
            }

            // Example: a folder of D:\Out\ is trimmed to D:\Out and gives D:\Out\BackUp\ here.
            var pathBackUp = pathExport + "\\BackUp\\";
            if (!System.IO.Directory.Exists(pathBackUp))
            {
                System.IO.Directory.CreateDirectory(pathBackUp);
            }

            // Earlier export files are moved out of the export folder before a new run, so only
            // this run's files stay in it. Only names containing "ExportTeltaRexToOneS" are moved.
            // File.Move throws if a file of the same name is already in the backup folder.
            foreach (var file in System.IO.Directory.GetFiles(pathExport))
            {
                if (file.Contains("ExportTeltaRexToOneS"))
                {
                    var name = System.IO.Path.GetFileName(file);
                    System.IO.File.Move(file, pathBackUp + name);
                }
            }

            // The range is widened to whole days, 00:00:00 to 23:59:59, so a one-day pick such as
            // the 5th to the 5th covers every operation on that day whatever time the pickers
            // hold.
            var dateStart = new DateTime(dtpStart.Value.Year, dtpStart.Value.Month, dtpStart.Value.Day, 0, 0, 0);
            var dateEnd = new DateTime(dtpEnd.Value.Year, dtpEnd.Value.Month, dtpEnd.Value.Day, 23, 59, 59);

            // The handler is added on every click and never removed, so after N exports each
            // status update runs N times.
            methods.ChangeDocType += OpData_ChangeDocType;
            // The call below takes no folder argument, so Paths has to be set before it.
            methods.Paths = pathExport;
            // Arguments in order: the whole-day range, the ID list, the organization mode (not 0
            // at this point), the fiscal option, true for XML or false for JSON, the
            // operation-type selection, and the date and outlet split options.
            methods.GetFile_New2(dateStart, dateEnd, objectIds, settingsOrganziation, chbFiscalOp.Checked, rbXML.Checked, operType, chbSplitDate.Checked, chbSplitObject.Checked);
            // Reached only when the export returns without throwing.
            AppLogs.MessageLog("Выгрузка завершена успешно");
        }

        /// <summary>
        /// Shows each progress text raised by the export in the status strip.
        /// </summary>
        private void OpData_ChangeDocType(object sender, С1EventArgs e)
        {
            tsslInfo.Text = e.Text;
            // Refresh repaints at once, because the export runs on the UI thread and the status
            // line would otherwise not update until it finishes.
            Refresh();
        }

        /// <summary>
        /// Saves the settings however the form is closed, including through kbClose or
        /// btnStartImport_Click setting DialogResult.
        /// </summary>
        private void fExport1CRussia_FormClosed(object sender, FormClosedEventArgs e)
        {
            Serializing();
        }

        /// <summary>
        /// Restores saved settings, falls back to the default export folder and makes sure its
        /// BackUp subfolder exists.
        /// </summary>
        private void fExport1CRussia_Load(object sender, EventArgs e)
        {
            // Saved settings are restored first, so the default path is used only when none was
            // saved or it was empty.
            Deserializing();
            if (string.IsNullOrWhiteSpace(ktbPathOut.Text))
            {
                ktbPathOut.Text = Paths.GetPath1CRussia ?? "";
            }
            // With an empty path this resolves against the current working directory.
            if (!System.IO.Directory.Exists(ktbPathOut.Text + "\\BackUp"))
            {
                System.IO.Directory.CreateDirectory(ktbPathOut.Text + "\\BackUp");
            }
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            // Keeps start no later than end. Changing one picker here raises the other's handler,
            // but the condition is then false, so the pair settles after one step.
            if (dtpStart.Value > dtpEnd.Value)
            {
                dtpStart.Value = dtpEnd.Value;
            }
        }

        /// <summary>
        /// Mirror of dtpEnd_ValueChanged: moving start past end drags end forward to the same
        /// value.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            if (dtpStart.Value > dtpEnd.Value)
            {
                dtpEnd.Value = dtpStart.Value;
            }
        }

        /// <summary>
        /// Lets the user pick outlets in FDictionary with checkboxes. On a confirmed non-empty
        /// choice, the items' ID and DisplayName values replace objectIds and the shown text.
        /// </summary>
        private void btnObjects_Click(object sender, EventArgs e)
        {
            // The outlet list is reloaded and the outlets already chosen are pre-checked, so the
            // dialog opens with the current selection. int.Parse throws on any entry that is not a
            // number.
            Object_v3.GetObjects();
            if (!string.IsNullOrWhiteSpace(objectIds))
            {
                var ids = objectIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim()).Select(int.Parse)
                    .ToHashSet();

                // Example: objectIds "3, 7" is split, trimmed and parsed to {3, 7}, and the
                // outlets with those IDs are marked checked.
                foreach (var item in TeltaRexData.Objects)
                {
                    if (ids.Contains(item.ID))
                    {
                        item.IsChecked = true;
                    }
                }
            }

            using (var frm = new FDictionary("", "", false))
            {
                frm.isCheckBoxColumn = true;
                frm.TypeData = 4;
                frm.TypeChange = 5;
                // Cancelling, or confirming with nothing checked, keeps the previous selection, so
                // objectIds never becomes empty through this dialog.
                if (frm.ShowDialog(this) == DialogResult.OK && frm.selectedItems != null && frm.selectedItems.Count > 0)
                {
                    // IDs and display names are joined in the same order, so the stored IDs and
                    // the shown text describe the same outlets.
                    objectIds = string.Join(",", frm.selectedItems.Select(o => o.ID));
                    ktbObjects.Text = string.Join(",", frm.selectedItems.Select(o => o.DisplayName));
                }
            }
        }

        private void llYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Setting start first and then end is safe in either direction, because each handler
            // moves the other picker only when start would come after end.
            dtpStart.Value = DateTime.Now.AddDays(-1);
            dtpEnd.Value = DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// Sets both pickers to now; the export drops the time part, so the run covers all of
        /// today.
        /// </summary>
        private void llToDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dtpStart.Value = DateTime.Now;
            dtpEnd.Value = DateTime.Now;
        }

        /// <summary>
        /// Only closes the dialog with Cancel, the same as kbClose.
        /// </summary>
        private void btnStartImport_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Writes the combo's index into settingsOrganziation; it fires both when the user changes
        /// the combo and when Deserializing sets SelectedIndex.
        /// </summary>
        private void cbSettingsOrganizations_SelectedIndexChanged(object sender, EventArgs e)
        {
            settingsOrganziation = kcbSettingsOrganizations.SelectedIndex;
        }

        /// <summary>
        /// Only changes the shown path; the next export and the next save read it from ktbPathOut.
        /// </summary>
        private void btnPathOut_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    ktbPathOut.Text = fbd.SelectedPath;
                }
            }
        }

        private void tbPathOut_DoubleClick(object sender, EventArgs e)
        {
            // Opens the folder in the shell; an empty or missing path makes Process.Start throw.
            Process.Start(ktbPathOut.Text);
        }

        /// <summary>
        /// The dialog starts from the current selection. On OK both the display name and the
        /// selection string are replaced; on cancel both stay as they were.
        /// </summary>
        private void btnOperType_Click(object sender, EventArgs e)
        {
            using (var frm = new FSelectOperType(EFormMethod.emChildView))
            {
                frm.CurrentSelect = operType;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    ktbOperType.Text = frm.OperTypeName;
                    operType = frm.CurrentSelect;
                }
            }
        }

        /// <summary>
        /// Relabels the box on each change of Checked. The label is not set when the form opens, so
        /// it keeps its designer text until Checked first changes.
        /// </summary>
        private void chbFiscalOp_CheckedChanged(object sender, EventArgs e)
        {
            chbFiscalOp.Text = chbFiscalOp.Checked ? "Все операции" : "Игнорировать нефискальные продажи";
        }

        /// <summary>
        /// Relabels the box to match its state on each change.
        /// </summary>
        private void chbSplitObject_CheckedChanged(object sender, EventArgs e)
        {
            chbSplitObject.Text = chbSplitObject.Checked ? "Разбивать по объектам" : "Не разбивать по объектам";
        }

        /// <summary>
        /// Relabels the box to match its state on each change.
        /// </summary>
        private void chbSplitDate_CheckedChanged(object sender, EventArgs e)
        {
            chbSplitDate.Text = chbSplitDate.Checked ? "Разбивать по датам" : "Не разбивать по датам";
        }

        /// <summary>
        /// Sets DialogResult to Cancel, which closes the dialog and so leads to the FormClosed
        /// save.
        /// </summary>
        private void kbClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container as well as the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-page layout (export and settings) and wires the event handlers. The
        /// organization group is hidden and given a zero-height row, so the user cannot change
        /// settingsOrganziation; it comes only from saved data or the default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fExport1CRussia));
            this.llToDay = new System.Windows.Forms.LinkLabel();
            this.llYesterday = new System.Windows.Forms.LinkLabel();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.chbFiscalOp = new System.Windows.Forms.CheckBox();
            this.chbSplitDate = new System.Windows.Forms.CheckBox();
            this.chbSplitObject = new System.Windows.Forms.CheckBox();
            this.rbXML = new System.Windows.Forms.RadioButton();
            this.rbJSON = new System.Windows.Forms.RadioButton();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsslInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbPay = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.knMain = new Krypton.Navigator.KryptonNavigator();
            this.kpExport = new Krypton.Navigator.KryptonPage();
            this.tlpExport = new System.Windows.Forms.TableLayoutPanel();
            this.kgbPeriod = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpPeriod = new System.Windows.Forms.TableLayoutPanel();
            this.flpPeriod = new System.Windows.Forms.FlowLayoutPanel();
            this.kpSettings = new Krypton.Navigator.KryptonPage();
            this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.kgbRuleExport = new Krypton.Toolkit.KryptonGroupBox();
            this.kgbFormatExport = new Krypton.Toolkit.KryptonGroupBox();
            this.kgbOrganizations = new Krypton.Toolkit.KryptonGroupBox();
            this.kcbSettingsOrganizations = new Krypton.Toolkit.KryptonComboBox();
            this.kgbOperTypes = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbOperType = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectOperTypes = new Krypton.Toolkit.ButtonSpecAny();
            this.kgbObjects = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbObjects = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectObjects = new Krypton.Toolkit.ButtonSpecAny();
            this.kgbExportPath = new Krypton.Toolkit.KryptonGroupBox();
            this.ktbPathOut = new Krypton.Toolkit.KryptonTextBox();
            this.bsaPath = new Krypton.Toolkit.ButtonSpecAny();
            this.ssMain.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.flpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.knMain)).BeginInit();
            this.knMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpExport)).BeginInit();
            this.kpExport.SuspendLayout();
            this.tlpExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbPeriod.Panel)).BeginInit();
            this.kgbPeriod.Panel.SuspendLayout();
            this.kgbPeriod.SuspendLayout();
            this.tlpPeriod.SuspendLayout();
            this.flpPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpSettings)).BeginInit();
            this.kpSettings.SuspendLayout();
            this.tlpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRuleExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRuleExport.Panel)).BeginInit();
            this.kgbRuleExport.Panel.SuspendLayout();
            this.kgbRuleExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFormatExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFormatExport.Panel)).BeginInit();
            this.kgbFormatExport.Panel.SuspendLayout();
            this.kgbFormatExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganizations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganizations.Panel)).BeginInit();
            this.kgbOrganizations.Panel.SuspendLayout();
            this.kgbOrganizations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kcbSettingsOrganizations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes.Panel)).BeginInit();
            this.kgbOperTypes.Panel.SuspendLayout();
            this.kgbOperTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObjects.Panel)).BeginInit();
            this.kgbObjects.Panel.SuspendLayout();
            this.kgbObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbExportPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbExportPath.Panel)).BeginInit();
            this.kgbExportPath.Panel.SuspendLayout();
            this.kgbExportPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // llToDay
            // 
            this.llToDay.AutoSize = true;
            this.llToDay.BackColor = System.Drawing.Color.Transparent;
            this.llToDay.Location = new System.Drawing.Point(43, 0);
            this.llToDay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.llToDay.Name = "llToDay";
            this.llToDay.Size = new System.Drawing.Size(49, 13);
            this.llToDay.TabIndex = 5;
            this.llToDay.TabStop = true;
            this.llToDay.Text = "Сегодня";
            this.llToDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llToDay_LinkClicked);
            // 
            // llYesterday
            // 
            this.llYesterday.AutoSize = true;
            this.llYesterday.BackColor = System.Drawing.Color.Transparent;
            this.llYesterday.Location = new System.Drawing.Point(2, 0);
            this.llYesterday.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.llYesterday.Name = "llYesterday";
            this.llYesterday.Size = new System.Drawing.Size(37, 13);
            this.llYesterday.TabIndex = 4;
            this.llYesterday.TabStop = true;
            this.llYesterday.Text = "Вчера";
            this.llYesterday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llYesterday_LinkClicked);
            // 
            // dtpStart
            // 
            this.dtpStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpStart.Location = new System.Drawing.Point(2, 2);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(2);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(149, 20);
            this.dtpStart.TabIndex = 1;
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpEnd.Location = new System.Drawing.Point(155, 2);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(2);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(149, 20);
            this.dtpEnd.TabIndex = 2;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // chbFiscalOp
            // 
            this.chbFiscalOp.AutoSize = true;
            this.chbFiscalOp.BackColor = System.Drawing.Color.Transparent;
            this.chbFiscalOp.Checked = true;
            this.chbFiscalOp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFiscalOp.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbFiscalOp.ForeColor = System.Drawing.Color.Black;
            this.chbFiscalOp.Location = new System.Drawing.Point(3, 34);
            this.chbFiscalOp.Margin = new System.Windows.Forms.Padding(2);
            this.chbFiscalOp.Name = "chbFiscalOp";
            this.chbFiscalOp.Size = new System.Drawing.Size(303, 17);
            this.chbFiscalOp.TabIndex = 2;
            this.chbFiscalOp.Text = "Все продажи";
            this.chbFiscalOp.UseVisualStyleBackColor = false;
            this.chbFiscalOp.CheckedChanged += new System.EventHandler(this.chbFiscalOp_CheckedChanged);
            // 
            // chbSplitDate
            // 
            this.chbSplitDate.AutoSize = true;
            this.chbSplitDate.BackColor = System.Drawing.Color.Transparent;
            this.chbSplitDate.Checked = true;
            this.chbSplitDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSplitDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbSplitDate.ForeColor = System.Drawing.Color.Black;
            this.chbSplitDate.Location = new System.Drawing.Point(3, 17);
            this.chbSplitDate.Margin = new System.Windows.Forms.Padding(2);
            this.chbSplitDate.Name = "chbSplitDate";
            this.chbSplitDate.Size = new System.Drawing.Size(303, 17);
            this.chbSplitDate.TabIndex = 1;
            this.chbSplitDate.Text = "Разбивать по датам";
            this.chbSplitDate.UseVisualStyleBackColor = false;
            this.chbSplitDate.CheckedChanged += new System.EventHandler(this.chbSplitDate_CheckedChanged);
            // 
            // chbSplitObject
            // 
            this.chbSplitObject.AutoSize = true;
            this.chbSplitObject.BackColor = System.Drawing.Color.Transparent;
            this.chbSplitObject.Checked = true;
            this.chbSplitObject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSplitObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbSplitObject.ForeColor = System.Drawing.Color.Black;
            this.chbSplitObject.Location = new System.Drawing.Point(3, 0);
            this.chbSplitObject.Margin = new System.Windows.Forms.Padding(2);
            this.chbSplitObject.Name = "chbSplitObject";
            this.chbSplitObject.Size = new System.Drawing.Size(303, 17);
            this.chbSplitObject.TabIndex = 0;
            this.chbSplitObject.Text = "Разбивать по объектам";
            this.chbSplitObject.UseVisualStyleBackColor = false;
            this.chbSplitObject.CheckedChanged += new System.EventHandler(this.chbSplitObject_CheckedChanged);
            // 
            // rbXML
            // 
            this.rbXML.AutoSize = true;
            this.rbXML.BackColor = System.Drawing.Color.Transparent;
            this.rbXML.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbXML.ForeColor = System.Drawing.Color.Black;
            this.rbXML.Location = new System.Drawing.Point(56, 0);
            this.rbXML.Margin = new System.Windows.Forms.Padding(2);
            this.rbXML.Name = "rbXML";
            this.rbXML.Size = new System.Drawing.Size(47, 26);
            this.rbXML.TabIndex = 1;
            this.rbXML.TabStop = true;
            this.rbXML.Text = "XML";
            this.rbXML.UseVisualStyleBackColor = false;
            // 
            // rbJSON
            // 
            this.rbJSON.AutoSize = true;
            this.rbJSON.BackColor = System.Drawing.Color.Transparent;
            this.rbJSON.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbJSON.ForeColor = System.Drawing.Color.Black;
            this.rbJSON.Location = new System.Drawing.Point(3, 0);
            this.rbJSON.Margin = new System.Windows.Forms.Padding(2);
            this.rbJSON.Name = "rbJSON";
            this.rbJSON.Size = new System.Drawing.Size(53, 26);
            this.rbJSON.TabIndex = 0;
            this.rbJSON.TabStop = true;
            this.rbJSON.Text = "JSON";
            this.rbJSON.UseVisualStyleBackColor = false;
            // 
            // ssMain
            // 
            this.ssMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ssMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslInfo});
            this.ssMain.Location = new System.Drawing.Point(3, 396);
            this.ssMain.Name = "ssMain";
            this.ssMain.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.ssMain.Size = new System.Drawing.Size(326, 22);
            this.ssMain.SizingGrip = false;
            this.ssMain.TabIndex = 2;
            // 
            // tsslInfo
            // 
            this.tsslInfo.Name = "tsslInfo";
            this.tsslInfo.Size = new System.Drawing.Size(0, 17);
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.flpTop, 0, 0);
            this.tlpForm.Controls.Add(this.knMain, 0, 1);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 2;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(326, 396);
            this.tlpForm.TabIndex = 17;
            // 
            // flpTop
            // 
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.SetColumnSpan(this.flpTop, 2);
            this.flpTop.Controls.Add(this.kbPay);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(326, 50);
            this.flpTop.TabIndex = 24;
            // 
            // kbPay
            // 
            this.kbPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbPay.Location = new System.Drawing.Point(3, 3);
            this.kbPay.Name = "kbPay";
            this.kbPay.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbPay.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbPay.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbPay.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbPay.Size = new System.Drawing.Size(159, 44);
            this.kbPay.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbPay.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbPay.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbPay.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbPay.StateCommon.Border.Rounding = 20F;
            this.kbPay.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbPay.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbPay.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbPay.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbPay.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbPay.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbPay.StateTracking.Border.Rounding = 20F;
            this.kbPay.TabIndex = 23;
            this.kbPay.Tag = "1";
            this.kbPay.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbPay.Values.Image")));
            this.kbPay.Values.Text = "Выгрузить";
            this.kbPay.Click += new System.EventHandler(this.btnStartExport_Click);
            // 
            // kbClose
            // 
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(168, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 22;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.kbClose_Click);
            // 
            // knMain
            // 
            this.knMain.AllowPageReorder = false;
            this.knMain.Bar.TabBorderStyle = Krypton.Toolkit.TabBorderStyle.DockEqual;
            this.knMain.Bar.TabStyle = Krypton.Toolkit.TabStyle.OneNote;
            this.knMain.Button.CloseButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.knMain.Button.ContextButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.knMain.Button.NextButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.knMain.Button.PreviousButtonDisplay = Krypton.Navigator.ButtonDisplay.Hide;
            this.knMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knMain.Location = new System.Drawing.Point(3, 53);
            this.knMain.Name = "knMain";
            this.knMain.Pages.AddRange(new Krypton.Navigator.KryptonPage[] {
            this.kpExport,
            this.kpSettings});
            this.knMain.SelectedIndex = 0;
            this.knMain.Size = new System.Drawing.Size(320, 340);
            this.knMain.StateCommon.HeaderGroup.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.knMain.StateCommon.HeaderGroup.Border.Rounding = 4F;
            this.knMain.StateCommon.Panel.Color1 = System.Drawing.Color.Transparent;
            this.knMain.TabIndex = 25;
            // 
            // kpExport
            // 
            this.kpExport.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpExport.Controls.Add(this.tlpExport);
            this.kpExport.Flags = 65534;
            this.kpExport.LastVisibleSet = true;
            this.kpExport.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpExport.Name = "kpExport";
            this.kpExport.Size = new System.Drawing.Size(316, 307);
            this.kpExport.Text = "Выгрузка";
            this.kpExport.ToolTipTitle = "Page ToolTip";
            this.kpExport.UniqueName = "39ccd975f2684720b5aee7dbdac741a6";
            // 
            // tlpExport
            // 
            this.tlpExport.BackColor = System.Drawing.Color.Transparent;
            this.tlpExport.ColumnCount = 1;
            this.tlpExport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpExport.Controls.Add(this.kgbPeriod, 0, 0);
            this.tlpExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpExport.Location = new System.Drawing.Point(0, 0);
            this.tlpExport.Name = "tlpExport";
            this.tlpExport.RowCount = 2;
            this.tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpExport.Size = new System.Drawing.Size(316, 307);
            this.tlpExport.TabIndex = 7;
            // 
            // kgbPeriod
            // 
            this.kgbPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbPeriod.Location = new System.Drawing.Point(3, 3);
            this.kgbPeriod.Name = "kgbPeriod";
            this.kgbPeriod.Panel.Controls.Add(this.tlpPeriod);
            this.kgbPeriod.Size = new System.Drawing.Size(310, 65);
            this.kgbPeriod.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbPeriod.TabIndex = 6;
            this.kgbPeriod.Values.Heading = "Период";
            // 
            // tlpPeriod
            // 
            this.tlpPeriod.ColumnCount = 2;
            this.tlpPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPeriod.Controls.Add(this.dtpEnd, 1, 0);
            this.tlpPeriod.Controls.Add(this.dtpStart, 0, 0);
            this.tlpPeriod.Controls.Add(this.flpPeriod, 0, 1);
            this.tlpPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPeriod.Location = new System.Drawing.Point(0, 0);
            this.tlpPeriod.Name = "tlpPeriod";
            this.tlpPeriod.RowCount = 2;
            this.tlpPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPeriod.Size = new System.Drawing.Size(306, 41);
            this.tlpPeriod.TabIndex = 7;
            // 
            // flpPeriod
            // 
            this.tlpPeriod.SetColumnSpan(this.flpPeriod, 2);
            this.flpPeriod.Controls.Add(this.llYesterday);
            this.flpPeriod.Controls.Add(this.llToDay);
            this.flpPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpPeriod.Location = new System.Drawing.Point(0, 24);
            this.flpPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.flpPeriod.Name = "flpPeriod";
            this.flpPeriod.Size = new System.Drawing.Size(306, 17);
            this.flpPeriod.TabIndex = 0;
            // 
            // kpSettings
            // 
            this.kpSettings.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kpSettings.Controls.Add(this.tlpSettings);
            this.kpSettings.Flags = 65534;
            this.kpSettings.LastVisibleSet = true;
            this.kpSettings.MinimumSize = new System.Drawing.Size(50, 50);
            this.kpSettings.Name = "kpSettings";
            this.kpSettings.Size = new System.Drawing.Size(316, 307);
            this.kpSettings.Text = "Настройки";
            this.kpSettings.ToolTipTitle = "Page ToolTip";
            this.kpSettings.UniqueName = "4b2113411e1041708fe1ad2e53c1faaf";
            // 
            // tlpSettings
            // 
            this.tlpSettings.BackColor = System.Drawing.Color.Transparent;
            this.tlpSettings.ColumnCount = 1;
            this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.Controls.Add(this.kgbRuleExport, 0, 5);
            this.tlpSettings.Controls.Add(this.kgbFormatExport, 0, 4);
            this.tlpSettings.Controls.Add(this.kgbOrganizations, 0, 3);
            this.tlpSettings.Controls.Add(this.kgbOperTypes, 0, 2);
            this.tlpSettings.Controls.Add(this.kgbObjects, 0, 1);
            this.tlpSettings.Controls.Add(this.kgbExportPath, 0, 0);
            this.tlpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSettings.Location = new System.Drawing.Point(0, 0);
            this.tlpSettings.Name = "tlpSettings";
            this.tlpSettings.RowCount = 6;
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSettings.Size = new System.Drawing.Size(316, 307);
            this.tlpSettings.TabIndex = 29;
            // 
            // kgbRuleExport
            // 
            this.kgbRuleExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbRuleExport.Location = new System.Drawing.Point(3, 227);
            this.kgbRuleExport.Name = "kgbRuleExport";
            this.kgbRuleExport.Panel.Controls.Add(this.chbFiscalOp);
            this.kgbRuleExport.Panel.Controls.Add(this.chbSplitDate);
            this.kgbRuleExport.Panel.Controls.Add(this.chbSplitObject);
            this.kgbRuleExport.Panel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.kgbRuleExport.Size = new System.Drawing.Size(310, 77);
            this.kgbRuleExport.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbRuleExport.TabIndex = 30;
            this.kgbRuleExport.Values.Heading = "Правила выгрузки";
            // 
            // kgbFormatExport
            // 
            this.kgbFormatExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbFormatExport.Location = new System.Drawing.Point(3, 171);
            this.kgbFormatExport.Name = "kgbFormatExport";
            this.kgbFormatExport.Panel.Controls.Add(this.rbXML);
            this.kgbFormatExport.Panel.Controls.Add(this.rbJSON);
            this.kgbFormatExport.Panel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.kgbFormatExport.Size = new System.Drawing.Size(310, 50);
            this.kgbFormatExport.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbFormatExport.TabIndex = 30;
            this.kgbFormatExport.Values.Heading = "Формат выгрузки";
            // 
            // kgbOrganizations
            // 
            this.kgbOrganizations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOrganizations.Location = new System.Drawing.Point(3, 171);
            this.kgbOrganizations.Name = "kgbOrganizations";
            this.kgbOrganizations.Panel.Controls.Add(this.kcbSettingsOrganizations);
            this.kgbOrganizations.Size = new System.Drawing.Size(310, 1);
            this.kgbOrganizations.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOrganizations.TabIndex = 30;
            this.kgbOrganizations.Values.Heading = "Привязка организации";
            this.kgbOrganizations.Visible = false;
            // 
            // kcbSettingsOrganizations
            // 
            this.kcbSettingsOrganizations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcbSettingsOrganizations.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.kcbSettingsOrganizations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbSettingsOrganizations.DropDownWidth = 308;
            this.kcbSettingsOrganizations.IntegralHeight = false;
            this.kcbSettingsOrganizations.Items.AddRange(new object[] {
            "Организация, привязанная к товару",
            "Организация, привязанная к объекту"});
            this.kcbSettingsOrganizations.Location = new System.Drawing.Point(0, 0);
            this.kcbSettingsOrganizations.Name = "kcbSettingsOrganizations";
            this.kcbSettingsOrganizations.Size = new System.Drawing.Size(306, 21);
            this.kcbSettingsOrganizations.StateCommon.ComboBox.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.kcbSettingsOrganizations.StateCommon.ComboBox.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kcbSettingsOrganizations.StateCommon.ComboBox.Content.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.kcbSettingsOrganizations.TabIndex = 30;
            this.kcbSettingsOrganizations.SelectedIndexChanged += new System.EventHandler(this.cbSettingsOrganizations_SelectedIndexChanged);
            // 
            // kgbOperTypes
            // 
            this.kgbOperTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbOperTypes.Location = new System.Drawing.Point(3, 115);
            this.kgbOperTypes.Name = "kgbOperTypes";
            this.kgbOperTypes.Panel.Controls.Add(this.ktbOperType);
            this.kgbOperTypes.Size = new System.Drawing.Size(310, 50);
            this.kgbOperTypes.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbOperTypes.TabIndex = 2;
            this.kgbOperTypes.Values.Heading = "Типы операций";
            // 
            // ktbOperType
            // 
            this.ktbOperType.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectOperTypes});
            this.ktbOperType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbOperType.Location = new System.Drawing.Point(0, 0);
            this.ktbOperType.Name = "ktbOperType";
            this.ktbOperType.ReadOnly = true;
            this.ktbOperType.Size = new System.Drawing.Size(306, 24);
            this.ktbOperType.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbOperType.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbOperType.TabIndex = 0;
            // 
            // bsaSelectOperTypes
            // 
            this.bsaSelectOperTypes.Text = "...";
            this.bsaSelectOperTypes.UniqueName = "71f0ebe37b21454ca91e35a51f00ea6f";
            this.bsaSelectOperTypes.Click += new System.EventHandler(this.btnOperType_Click);
            // 
            // kgbObjects
            // 
            this.kgbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbObjects.Location = new System.Drawing.Point(3, 59);
            this.kgbObjects.Name = "kgbObjects";
            this.kgbObjects.Panel.Controls.Add(this.ktbObjects);
            this.kgbObjects.Size = new System.Drawing.Size(310, 50);
            this.kgbObjects.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbObjects.TabIndex = 1;
            this.kgbObjects.Values.Heading = "Объекты";
            // 
            // ktbObjects
            // 
            this.ktbObjects.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaSelectObjects});
            this.ktbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObjects.Location = new System.Drawing.Point(0, 0);
            this.ktbObjects.Name = "ktbObjects";
            this.ktbObjects.ReadOnly = true;
            this.ktbObjects.Size = new System.Drawing.Size(306, 24);
            this.ktbObjects.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbObjects.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbObjects.TabIndex = 0;
            // 
            // bsaSelectObjects
            // 
            this.bsaSelectObjects.Text = "...";
            this.bsaSelectObjects.UniqueName = "71f0ebe37b21454ca91e35a51f00ea6f";
            this.bsaSelectObjects.Click += new System.EventHandler(this.btnObjects_Click);
            // 
            // kgbExportPath
            // 
            this.kgbExportPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbExportPath.Location = new System.Drawing.Point(3, 3);
            this.kgbExportPath.Name = "kgbExportPath";
            this.kgbExportPath.Panel.Controls.Add(this.ktbPathOut);
            this.kgbExportPath.Size = new System.Drawing.Size(310, 50);
            this.kgbExportPath.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbExportPath.TabIndex = 0;
            this.kgbExportPath.Values.Heading = "Папка выгружаемых файлов";
            // 
            // ktbPathOut
            // 
            this.ktbPathOut.ButtonSpecs.AddRange(new Krypton.Toolkit.ButtonSpecAny[] {
            this.bsaPath});
            this.ktbPathOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPathOut.Location = new System.Drawing.Point(0, 0);
            this.ktbPathOut.Name = "ktbPathOut";
            this.ktbPathOut.ReadOnly = true;
            this.ktbPathOut.Size = new System.Drawing.Size(306, 24);
            this.ktbPathOut.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
            this.ktbPathOut.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbPathOut.TabIndex = 0;
            this.ktbPathOut.DoubleClick += new System.EventHandler(this.tbPathOut_DoubleClick);
            // 
            // bsaPath
            // 
            this.bsaPath.Text = "...";
            this.bsaPath.UniqueName = "71f0ebe37b21454ca91e35a51f00ea6f";
            this.bsaPath.Click += new System.EventHandler(this.btnPathOut_Click);
            // 
            // fExport1CRussia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 421);
            this.Controls.Add(this.tlpForm);
            this.Controls.Add(this.ssMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fExport1CRussia";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Экспорт в 1С";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fExport1CRussia_FormClosed);
            this.Load += new System.EventHandler(this.fExport1CRussia_Load);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.tlpForm.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.knMain)).EndInit();
            this.knMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kpExport)).EndInit();
            this.kpExport.ResumeLayout(false);
            this.tlpExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPeriod.Panel)).EndInit();
            this.kgbPeriod.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbPeriod)).EndInit();
            this.kgbPeriod.ResumeLayout(false);
            this.tlpPeriod.ResumeLayout(false);
            this.flpPeriod.ResumeLayout(false);
            this.flpPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kpSettings)).EndInit();
            this.kpSettings.ResumeLayout(false);
            this.tlpSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbRuleExport.Panel)).EndInit();
            this.kgbRuleExport.Panel.ResumeLayout(false);
            this.kgbRuleExport.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbRuleExport)).EndInit();
            this.kgbRuleExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbFormatExport.Panel)).EndInit();
            this.kgbFormatExport.Panel.ResumeLayout(false);
            this.kgbFormatExport.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbFormatExport)).EndInit();
            this.kgbFormatExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganizations.Panel)).EndInit();
            this.kgbOrganizations.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbOrganizations)).EndInit();
            this.kgbOrganizations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kcbSettingsOrganizations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes.Panel)).EndInit();
            this.kgbOperTypes.Panel.ResumeLayout(false);
            this.kgbOperTypes.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbOperTypes)).EndInit();
            this.kgbOperTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbObjects.Panel)).EndInit();
            this.kgbObjects.Panel.ResumeLayout(false);
            this.kgbObjects.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbObjects)).EndInit();
            this.kgbObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbExportPath.Panel)).EndInit();
            this.kgbExportPath.Panel.ResumeLayout(false);
            this.kgbExportPath.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbExportPath)).EndInit();
            this.kgbExportPath.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer-created controls; their Name values are what Controls.Find in Deserializing
        /// matches the saved export format against.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.LinkLabel llToDay;
        private System.Windows.Forms.LinkLabel llYesterday;
        private System.Windows.Forms.ToolStripStatusLabel tsslInfo;
        private System.Windows.Forms.RadioButton rbXML;
        private System.Windows.Forms.RadioButton rbJSON;
        private System.Windows.Forms.CheckBox chbSplitDate;
        private System.Windows.Forms.CheckBox chbSplitObject;
        private System.Windows.Forms.CheckBox chbFiscalOp;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbPay;
        private Krypton.Toolkit.KryptonButton kbClose;
        private Krypton.Navigator.KryptonNavigator knMain;
        private Krypton.Navigator.KryptonPage kpExport;
        private Krypton.Navigator.KryptonPage kpSettings;
        private Krypton.Toolkit.KryptonGroupBox kgbPeriod;
        private System.Windows.Forms.TableLayoutPanel tlpExport;
        private System.Windows.Forms.TableLayoutPanel tlpPeriod;
        private System.Windows.Forms.FlowLayoutPanel flpPeriod;
        private System.Windows.Forms.TableLayoutPanel tlpSettings;
        private Krypton.Toolkit.KryptonGroupBox kgbExportPath;
        private Krypton.Toolkit.KryptonTextBox ktbPathOut;
        private Krypton.Toolkit.ButtonSpecAny bsaPath;
        private Krypton.Toolkit.KryptonGroupBox kgbObjects;
        private Krypton.Toolkit.KryptonTextBox ktbObjects;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectObjects;
        private Krypton.Toolkit.KryptonGroupBox kgbOperTypes;
        private Krypton.Toolkit.KryptonTextBox ktbOperType;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectOperTypes;
        private Krypton.Toolkit.KryptonGroupBox kgbOrganizations;
        private Krypton.Toolkit.KryptonComboBox kcbSettingsOrganizations;
        private Krypton.Toolkit.KryptonGroupBox kgbFormatExport;
        private Krypton.Toolkit.KryptonGroupBox kgbRuleExport;
    }
}
