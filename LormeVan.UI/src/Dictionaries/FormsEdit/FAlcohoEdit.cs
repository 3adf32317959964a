/*
 * Edits one GoodAlcohol record in a modal dialog. Load copies the record's fields into the
 * controls. Save checks the alcohol code and the two 12-character partner codes, then writes every
 * field back and returns OK. The caller's object is changed in place, and only on that OK path.
 * The producer and importer codes can be picked from a partner dictionary dialog. The partner a
 * code names can also be opened for editing, and changes to that shared partner are rolled back
 * unless its editor returns OK.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI.Dictionaries.FormsEdit
{
    /// <summary>
    /// Modal editor for one GoodAlcohol record. The record's fields are written only on Save and
    /// only after validation passes, so Cancel leaves it untouched.
    /// </summary>
    public class FAlcohoEdit : Form
    {
        /// <summary>
        /// The record being edited. Save writes straight into this object, which the caller owns.
        /// </summary>
        GoodAlcohol goodAlcohol;

        /// <summary>
        /// The good that owns the record. Its ID keeps that good's own alcohols out of the
        /// duplicate-code check.
        /// </summary>
        Good_v3 good;

        IContainer components = null;
        TableLayoutPanel tlpMain;
        Panel pBottomButtons;
        Label lblAlcoCode;
        TextBox tbAlcoCode;
        Button btnCancel;
        Button btnSave;
        Label lblCapacity;
        Label lblVolume;
        Label lblCodeAP;
        NumericUpDown nudVolume;
        NumericUpDown nudCapacity;
        Label lblProducer;
        Label lblImporter;
        KryptonTextBox ktbImporter;
        KryptonTextBox ktbProducer;
        NumericUpDown nudCodeAP;
        ButtonSpecAny bsaOpenImporter;
        ButtonSpecAny bsaOpenProducer;
        ButtonSpecAny bsaImporterEdit;
        ButtonSpecAny bsaProducerEdit;

        /// <summary>
        /// Load reads goodAlcohol, so it must not be null. Save reads good only when checking a
        /// record whose GoodID is 0.
        /// </summary>
        public FAlcohoEdit(GoodAlcohol goodAlcohol, Good_v3 good)
        {
            Partner_v3.GetAll();
            this.goodAlcohol = goodAlcohol;
            this.good = good;

            InitializeComponent();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and the record stays as it was.
            this.DialogResult = DialogResult.Cancel;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // The duplicate and length checks run only for a record not yet bound to a good. Bound
            // records have a read-only code (see Load), so their code cannot change here.
            if (goodAlcohol.GoodID == 0)
            {
                string alcoCode = tbAlcoCode.Text;

                // Any alcohol on a different good with the exact same code blocks saving.
                var alcoholWithSameCode = TeltaRexData.Alcohols.FirstOrDefault(a => a.GoodID != good.ID && a.AlcoCode.Equals(alcoCode));
                if (alcoholWithSameCode != null)
                {
                    AppLogs.MessageLog(string.Format(LormeVan.Resources.Lang.АлкокодУжеПривязанКДругомуТовару, alcoCode), ELogStatus.Error, true);
                    return;
                }

                // The duplicate check runs first, so a short code that another good already uses
                // reports the duplicate. tbAlcoCode caps input at 19 characters, so in practice
                // this rejects codes that are too short, for example 18 characters.
                if (alcoCode.Length != 19)
                {
                    AppLogs.MessageLog(string.Format(LormeVan.Resources.Lang.ДлинаАлкоКодаДолжнаБытьСимволов, 19), ELogStatus.Error, true);
                    return;
                }
            }

            // The 12-character rule applies only when the text parses to a positive number. Empty
            // or non-numeric text passes and is stored as typed.
            long.TryParse(ktbProducer.Text, out long producerFsrarID);
            if (ktbProducer.Text.Length != 12 && producerFsrarID > 0)
            {
                AppLogs.MessageLog(string.Format(LormeVan.Resources.Lang.ДлинаФСРАРИДПроизводителяДолжнаБытьСимволов, 12), ELogStatus.Error, true);
                return;
            }

            // This follows the producer rule. "12345" parses to 12345 and has 5 characters, so it
            // is rejected. "abc" parses to 0 and is saved as typed.
            long.TryParse(ktbImporter.Text, out long importerUniCode);
            if (ktbImporter.Text.Length != 12 && importerUniCode > 0)
            {
                AppLogs.MessageLog(string.Format(LormeVan.Resources.Lang.ДлинаФСРАРИДИмпортёраДолжнаБытьСимволов, 12), ELogStatus.Error, true);
                return;
            }

            goodAlcohol.AlcoCode = tbAlcoCode.Text;
            // nudCodeAP has no decimal places and a maximum of 999999, so the conversion always
            // fits an int.
            goodAlcohol.CodeAP = Convert.ToInt32(nudCodeAP.Value);
            goodAlcohol.Capacity = nudCapacity.Value;
            goodAlcohol.Volume = nudVolume.Value;
            goodAlcohol.Producer = ktbProducer.Text;
            goodAlcohol.Importer = ktbImporter.Text;
            // Each failed check returns before this line and leaves DialogResult unset, so the
            // dialog stays open for correction.
            this.DialogResult = DialogResult.OK;
        }

        private void FAlcohoEdit_Load(object sender, EventArgs e)
        {
            tbAlcoCode.Text = goodAlcohol.AlcoCode;
            // This keeps the alcohol code fixed once the record belongs to a good, matching the
            // save path.
            tbAlcoCode.ReadOnly = goodAlcohol.GoodID != 0;

            // nudCodeAP allows 0 to 999999, so a CodeAP outside that range throws here.
            nudCodeAP.Value = goodAlcohol.CodeAP;
            // The NumericUpDown Value setter throws if the value falls outside Minimum and
            // Maximum. The defaults here are 0 to 100.
            nudCapacity.Value = goodAlcohol.Capacity;
            nudVolume.Value = goodAlcohol.Volume;
            ktbProducer.Text = goodAlcohol.Producer;
            ktbImporter.Text = goodAlcohol.Importer;
        }

        private void bsaOpenProducer_Click(object sender, EventArgs e)
        {
            // The TypeData and TypeChange values match the importer picker, so both fields choose
            // from the same dictionary.
            FDictionary fDictionary = new FDictionary("", "", false);
            fDictionary.TypeData = 3;
            fDictionary.TypeChange = 5;

            if (fDictionary.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Only the first selected item is used. Cancel or an empty selection leaves the field
            // unchanged.
            if (fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
            {
                return;
            }

            // The cast expects the dictionary to return Partner_v3 items. The field receives that
            // partner's UniqueCode.
            ktbProducer.Text = ((Partner_v3)fDictionary.selectedItems[0]).UniqueCode;
        }

        private void bsaOpenImporter_Click(object sender, EventArgs e)
        {
            FDictionary fDictionary = new FDictionary("", "", false);
            fDictionary.TypeData = 3;
            fDictionary.TypeChange = 5;

            if (fDictionary.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            if (fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
            {
                return;
            }

            ktbImporter.Text = ((Partner_v3)fDictionary.selectedItems[0]).UniqueCode;
        }

        private void bsaProducerEdit_Click(object sender, EventArgs e)
        {
            OpenPartnerEdit(ktbProducer.Text);
        }

        /// <summary>
        /// Both edit buttons use this method. The field text is the lookup key into
        /// TeltaRexData.Partners.
        /// </summary>
        private void OpenPartnerEdit(string uniqueCode)
        {
            if (string.IsNullOrWhiteSpace(uniqueCode))
            {
                AppLogs.MessageLog("ФСРАР ИД не указан.", ELogStatus.Warning, true);
                return;
            }

            // This needs an exact, case-sensitive match on UniqueCode.
            var partner = TeltaRexData.Partners.FirstOrDefault(p => p.UniqueCode == uniqueCode);
            if (partner == null)
            {
                AppLogs.MessageLog(Lang.ПроизводительСУказаннымЗначениемНеНайден, ELogStatus.Error, true);
                return;
            }

            // Edits apply to the shared partner in place. BeginEdit lets CancelEdit roll them
            // back, and EndEdit commits them only after OK.
            partner.BeginEdit();
            using (var fPartnersEdit = new FPartnersEdit(partner, TypesChanges.Edit))
            {
                if (fPartnersEdit.ShowDialog(this) != DialogResult.OK)
                {
                    partner.CancelEdit();
                    return;
                }
            }

            // This runs only when the editor returned OK, and the using block has already disposed
            // that dialog.
            partner.EndEdit();
        }

        private void bsaImporterEdit_Click(object sender, EventArgs e)
        {
            OpenPartnerEdit(ktbImporter.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only when Dispose is called with disposing true, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has ten rows. Label rows are 20 pixels and field rows size to their content.
        /// Row 8 takes the leftover height at 100 percent, and row 9 holds the 50-pixel button bar
        /// across all three columns. The MaxLength values of 19 and 12 match the lengths Save
        /// checks.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FAlcohoEdit));
            this.tlpMain = new TableLayoutPanel();
            this.pBottomButtons = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.lblAlcoCode = new Label();
            this.tbAlcoCode = new TextBox();
            this.lblCapacity = new Label();
            this.lblVolume = new Label();
            this.lblCodeAP = new Label();
            this.nudVolume = new NumericUpDown();
            this.nudCapacity = new NumericUpDown();
            this.lblProducer = new Label();
            this.lblImporter = new Label();
            this.ktbImporter = new KryptonTextBox();
            this.bsaImporterEdit = new ButtonSpecAny();
            this.bsaOpenImporter = new ButtonSpecAny();
            this.ktbProducer = new KryptonTextBox();
            this.bsaProducerEdit = new ButtonSpecAny();
            this.bsaOpenProducer = new ButtonSpecAny();
            this.nudCodeAP = new NumericUpDown();
            this.tlpMain.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            ((ISupportInitialize)(this.nudVolume)).BeginInit();
            ((ISupportInitialize)(this.nudCapacity)).BeginInit();
            ((ISupportInitialize)(this.nudCodeAP)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33332F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 9);
            this.tlpMain.Controls.Add(this.lblAlcoCode, 0, 0);
            this.tlpMain.Controls.Add(this.tbAlcoCode, 0, 1);
            this.tlpMain.Controls.Add(this.lblCapacity, 1, 2);
            this.tlpMain.Controls.Add(this.lblVolume, 2, 2);
            this.tlpMain.Controls.Add(this.lblCodeAP, 0, 2);
            this.tlpMain.Controls.Add(this.nudVolume, 2, 3);
            this.tlpMain.Controls.Add(this.nudCapacity, 1, 3);
            this.tlpMain.Controls.Add(this.lblProducer, 0, 4);
            this.tlpMain.Controls.Add(this.lblImporter, 0, 6);
            this.tlpMain.Controls.Add(this.ktbImporter, 0, 7);
            this.tlpMain.Controls.Add(this.ktbProducer, 0, 5);
            this.tlpMain.Controls.Add(this.nudCodeAP, 0, 3);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 10;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpMain.Size = new Size(404, 242);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = Color.White;
            this.tlpMain.SetColumnSpan(this.pBottomButtons, 3);
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = DockStyle.Fill;
            this.pBottomButtons.Location = new Point(0, 192);
            this.pBottomButtons.Margin = new Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new Size(404, 50);
            this.pBottomButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(281, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 44);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 44);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblAlcoCode
            // 
            this.tlpMain.SetColumnSpan(this.lblAlcoCode, 3);
            this.lblAlcoCode.Dock = DockStyle.Fill;
            this.lblAlcoCode.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblAlcoCode.Location = new Point(3, 0);
            this.lblAlcoCode.Name = "lblAlcoCode";
            this.lblAlcoCode.Size = new Size(398, 20);
            this.lblAlcoCode.TabIndex = 1;
            this.lblAlcoCode.Text = "Алко код";
            this.lblAlcoCode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbAlcoCode
            // 
            this.tbAlcoCode.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.tbAlcoCode, 3);
            this.tbAlcoCode.Dock = DockStyle.Fill;
            this.tbAlcoCode.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbAlcoCode.Location = new Point(3, 23);
            this.tbAlcoCode.MaxLength = 19;
            this.tbAlcoCode.Name = "tbAlcoCode";
            this.tbAlcoCode.Size = new Size(398, 21);
            this.tbAlcoCode.TabIndex = 2;
            // 
            // lblCapacity
            // 
            this.lblCapacity.Dock = DockStyle.Fill;
            this.lblCapacity.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblCapacity.Location = new Point(137, 47);
            this.lblCapacity.Name = "lblCapacity";
            this.lblCapacity.Size = new Size(128, 20);
            this.lblCapacity.TabIndex = 3;
            this.lblCapacity.Text = "Литраж";
            this.lblCapacity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblVolume
            // 
            this.lblVolume.Dock = DockStyle.Fill;
            this.lblVolume.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblVolume.Location = new Point(271, 47);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new Size(130, 20);
            this.lblVolume.TabIndex = 4;
            this.lblVolume.Text = "Градусы";
            this.lblVolume.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCodeAP
            // 
            this.lblCodeAP.Dock = DockStyle.Fill;
            this.lblCodeAP.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblCodeAP.Location = new Point(3, 47);
            this.lblCodeAP.Name = "lblCodeAP";
            this.lblCodeAP.Size = new Size(128, 20);
            this.lblCodeAP.TabIndex = 5;
            this.lblCodeAP.Text = "Код АП";
            this.lblCodeAP.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudVolume
            // 
            this.nudVolume.BorderStyle = BorderStyle.FixedSingle;
            this.nudVolume.DecimalPlaces = 4;
            this.nudVolume.Dock = DockStyle.Fill;
            this.nudVolume.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudVolume.Location = new Point(271, 70);
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new Size(130, 21);
            this.nudVolume.TabIndex = 6;
            // 
            // nudCapacity
            // 
            this.nudCapacity.BorderStyle = BorderStyle.FixedSingle;
            this.nudCapacity.DecimalPlaces = 4;
            this.nudCapacity.Dock = DockStyle.Fill;
            this.nudCapacity.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudCapacity.Location = new Point(137, 70);
            this.nudCapacity.Name = "nudCapacity";
            this.nudCapacity.Size = new Size(128, 21);
            this.nudCapacity.TabIndex = 7;
            // 
            // lblProducer
            // 
            this.tlpMain.SetColumnSpan(this.lblProducer, 3);
            this.lblProducer.Dock = DockStyle.Fill;
            this.lblProducer.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblProducer.Location = new Point(3, 94);
            this.lblProducer.Name = "lblProducer";
            this.lblProducer.Size = new Size(398, 20);
            this.lblProducer.TabIndex = 9;
            this.lblProducer.Text = "Производитель";
            this.lblProducer.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblImporter
            // 
            this.tlpMain.SetColumnSpan(this.lblImporter, 3);
            this.lblImporter.Dock = DockStyle.Fill;
            this.lblImporter.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblImporter.Location = new Point(3, 144);
            this.lblImporter.Name = "lblImporter";
            this.lblImporter.Size = new Size(398, 20);
            this.lblImporter.TabIndex = 10;
            this.lblImporter.Text = "Импортёр";
            this.lblImporter.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ktbImporter
            // 
            this.ktbImporter.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            this.bsaImporterEdit,
            this.bsaOpenImporter});
            this.tlpMain.SetColumnSpan(this.ktbImporter, 3);
            this.ktbImporter.CueHint.Color1 = Color.Gray;
            this.ktbImporter.CueHint.CueHintText = "Укажите ФСРАР ИД";
            this.ktbImporter.CueHint.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.ktbImporter.CueHint.TextH = PaletteRelativeAlign.Near;
            this.ktbImporter.Dock = DockStyle.Fill;
            this.ktbImporter.Location = new Point(3, 167);
            this.ktbImporter.MaxLength = 12;
            this.ktbImporter.Name = "ktbImporter";
            this.ktbImporter.Size = new Size(398, 24);
            this.ktbImporter.TabIndex = 12;
            // 
            // bsaImporterEdit
            // 
            this.bsaImporterEdit.Image = ((Image)(resources.GetObject("bsaImporterEdit.Image")));
            this.bsaImporterEdit.Style = PaletteButtonStyle.Inherit;
            this.bsaImporterEdit.ToolTipStyle = LabelStyle.ToolTip;
            this.bsaImporterEdit.Type = PaletteButtonSpecStyle.Generic;
            this.bsaImporterEdit.UniqueName = "86416064b3284fd6b171090331bdf7f1";
            this.bsaImporterEdit.Click += new EventHandler(this.bsaImporterEdit_Click);
            // 
            // bsaOpenImporter
            // 
            this.bsaOpenImporter.Style = PaletteButtonStyle.Inherit;
            this.bsaOpenImporter.Text = "...";
            this.bsaOpenImporter.ToolTipStyle = LabelStyle.ToolTip;
            this.bsaOpenImporter.Type = PaletteButtonSpecStyle.Generic;
            this.bsaOpenImporter.UniqueName = "128df961b128461ca846993b6815070c";
            this.bsaOpenImporter.Click += new EventHandler(this.bsaOpenImporter_Click);
            // 
            // ktbProducer
            // 
            this.ktbProducer.ButtonSpecs.AddRange(new ButtonSpecAny[] {
            this.bsaProducerEdit,
            this.bsaOpenProducer});
            this.tlpMain.SetColumnSpan(this.ktbProducer, 3);
            this.ktbProducer.CueHint.Color1 = Color.Gray;
            this.ktbProducer.CueHint.CueHintText = "Укажите ФСРАР ИД";
            this.ktbProducer.CueHint.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.ktbProducer.CueHint.TextH = PaletteRelativeAlign.Near;
            this.ktbProducer.Dock = DockStyle.Fill;
            this.ktbProducer.Location = new Point(3, 117);
            this.ktbProducer.MaxLength = 12;
            this.ktbProducer.Name = "ktbProducer";
            this.ktbProducer.Size = new Size(398, 24);
            this.ktbProducer.TabIndex = 11;
            // 
            // bsaProducerEdit
            // 
            this.bsaProducerEdit.Image = ((Image)(resources.GetObject("bsaProducerEdit.Image")));
            this.bsaProducerEdit.Style = PaletteButtonStyle.Inherit;
            this.bsaProducerEdit.ToolTipStyle = LabelStyle.ToolTip;
            this.bsaProducerEdit.Type = PaletteButtonSpecStyle.Generic;
            this.bsaProducerEdit.UniqueName = "e33c166d1ead479c924d8919e0327ea6";
            this.bsaProducerEdit.Click += new EventHandler(this.bsaProducerEdit_Click);
            // 
            // bsaOpenProducer
            // 
            this.bsaOpenProducer.Style = PaletteButtonStyle.Inherit;
            this.bsaOpenProducer.Text = "...";
            this.bsaOpenProducer.ToolTipStyle = LabelStyle.ToolTip;
            this.bsaOpenProducer.Type = PaletteButtonSpecStyle.Generic;
            this.bsaOpenProducer.UniqueName = "c6f9574c24df411096697bb6931f8ccf";
            this.bsaOpenProducer.Click += new EventHandler(this.bsaOpenProducer_Click);
            // 
            // nudCodeAP
            // 
            this.nudCodeAP.BorderStyle = BorderStyle.FixedSingle;
            this.nudCodeAP.Dock = DockStyle.Fill;
            this.nudCodeAP.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudCodeAP.Location = new Point(3, 70);
            this.nudCodeAP.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudCodeAP.Name = "nudCodeAP";
            this.nudCodeAP.Size = new Size(128, 21);
            this.nudCodeAP.TabIndex = 13;
            // 
            // FAlcohoEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(404, 242);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FAlcohoEdit";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Алкогольный товар";
            this.Load += new EventHandler(this.FAlcohoEdit_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pBottomButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.nudVolume)).EndInit();
            ((ISupportInitialize)(this.nudCapacity)).EndInit();
            ((ISupportInitialize)(this.nudCodeAP)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
