/*
 * Edits one attribute of a good in a modal dialog and writes the result into the GoodAttribute_v3
 * object passed to the constructor, which the caller reads after DialogResult.OK. The dialog takes
 * a value from scales, a barcode, grouping, unit, expiry date, prices edited in a bound grid, and
 * an image from a DirectShow camera or a file. On load, an edited attribute fills the fields; a
 * new one instead gets the last-used form settings restored from Serializing_v2. Those settings
 * are stored again on closing, before the camera is stopped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using AForge.Video;
using AForge.Video.DirectShow;

using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using LormeVan.UI.Components;
using LormeVan.UI.Properties;

namespace LormeVan.UI
{
    public partial class fGoodAttributeAdd : Form
    {
        /// <summary>
        /// Path of the image file most recently picked in the file dialog.
        /// </summary>
        private string FileName = null;
        public decimal Weight { get; set; } = 0;
        private bool isEdit = false;

        /// <summary>
        /// Video input devices found on load; CbVideoDevice_SelectedIndexChanged indexes into it by
        /// the combo box position.
        /// </summary>
        private FilterInfoCollection videoDevices;
        private VideoCaptureDevice videoDevice;

        /// <summary>
        /// Holds the encoded camera frame; its bytes are copied into goodAttribute.ImageData.
        /// </summary>
        private MemoryStream stream;
        private readonly BindingSource bsDevices = new BindingSource();
        private readonly BindingSource bsPrices = new BindingSource();
        /// <summary>
        /// Row position passed in by the caller; 0 locks the barcode field, and any value seeds
        /// barcode generation.
        /// </summary>
        private int rowIndex = -1;

        /// <summary>
        /// Only carried from the loaded settings back into the saved settings; nothing else in the
        /// form reads it.
        /// </summary>
        private bool IsTopPrices { get; set; }

        /// <summary>
        /// Pixel width added or removed with the numeric pad, plus 3 more, so each toggle changes
        /// the form width by 243.
        /// </summary>
        private readonly int WidthNumPad = 240;
        private Good_v3 good;
        private GoodAttribute_v3 goodAttribute;

        public fGoodAttributeAdd(int rowIndex, Good_v3 good, GoodAttribute_v3 goodAttribute, bool isEdit = false)
        {
            this.rowIndex = rowIndex;
            this.good = good;
            this.goodAttribute = goodAttribute;
            this.isEdit = isEdit;

            InitializeComponent();
            // Runs before the display name is set below, because it writes a placeholder into
            // lblDisplayName that the good's name must overwrite.
            TranslateUI();

            if (rowIndex == 0)
            {
                tbBarcode.ReadOnly = true;
                btnGetBarcode.Enabled = false;
            }

            lblDisplayName.Text = good.DisplayName;

            // ShortName is shown, but Save stores the combo box text, so a typed unit not in the
            // list is kept as typed.
            cbMeasureMain.DataSource = TeltaRexData.Measures.ToList();
            cbMeasureMain.ValueMember = "ID";
            cbMeasureMain.DisplayMember = "ShortName";
        }

        private void TranslateUI()
        {
            btnCancel.Text = Lang.Cancel;
            ttMain.SetToolTip(btnCancel, Lang.Cancel);

            btnSave.Text = Lang.Save;
            ttMain.SetToolTip(btnSave, Lang.Save);

            chbImagePanel.Text = Lang.Изображение;
            lblMeasureMain.Text = Lang.ЕдИзм;
            lblPublicDate.Text = Lang.СрокГодности;
            lblWeight.Text = Lang.Значение;
            lblGrouping.Text = Lang.Группировка;
            ttMain.SetToolTip(btnGetWeight, string.Format(Lang.ЗапросВесаСКнопками, "Ctrl + W"));
            ttMain.SetToolTip(btnGetBarcode, Lang.ГенерацияШтрихкода);
            lblBarcode.Text = Lang.Barcode;
            lblCamera.Text = Lang.WebКамера;
            ttMain.SetToolTip(btnPhoto, string.Format(Lang.СнимокСКамеры, "F5"));
            tsmiCompressImage.Text = Lang.СжиматьИзображение;

            lblDisplayName.Text = Lang.НаименованиеТовара;

            ofdImage.Filter = $"{Lang.Изображения}|*.jpg; *.jpeg; *.png|{Lang.ВсеФайлы}|*.*";
            ofdImage.Title = Lang.ВыберитеИзображение;

            colPrice.HeaderText = Lang.Price;
            colPriceGroupName.HeaderText = Lang.Тип;
            Text = Lang.ДобавитьХарактеристику;
        }

        /// <summary>
        /// Form-level shortcuts: Escape cancels, F5 takes or starts a camera shot, F9 saves, Ctrl+W
        /// reads the scales.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            else if (e.KeyCode == Keys.F5)
                GetGoodImage(true);
            else if (e.KeyCode == Keys.F9)
                Save();
            else if (e.Control && e.KeyCode == Keys.W)
                BtnGetWeight_Click(null, null);
        }

        private void Save()
        {
            try
            {
                string Barcode = tbBarcode.Text;
                // In second-hand mode the barcode is required and must be 8 or 13 characters long,
                // for example 4600000000000 passes and 12345 is refused; otherwise any text, empty
                // included, is accepted.
                if (CurrentSettings_v2.IsSecondHand && string.IsNullOrWhiteSpace(Barcode))
                {
                    AppLogs.MessageLog(Lang.СохранениеНевозможноШтрихкодПустойИлиИмеетНедопустимуюДлину, ELogStatus.Warning, true);
                    return;
                }
                else if (CurrentSettings_v2.IsSecondHand && (Barcode.Length != 13 && Barcode.Length != 8))
                {
                    AppLogs.MessageLog(Lang.СохранениеНевозможноШтрихкодПустойИлиИмеетНедопустимуюДлину, ELogStatus.Warning, true);
                    return;
                }

                // Commits a price cell still being edited, so the bound goodAttribute.Prices holds
                // the typed value before the dialog closes.
                dgvPrices.EndEdit();

                goodAttribute.GoodID = good.ID;
                goodAttribute.Value = tbWeight.Text;
                goodAttribute.Measure = cbMeasureMain.Text;
                goodAttribute.Barcode = Barcode;
                goodAttribute.Grouping = tbGrouping.Text;
                // Keeps only the date part, so a picker value of 15:30 on a day is stored as
                // midnight of that day.
                goodAttribute.ExpirationDate = new DateTime(dtpPublicDate.Value.Year, dtpPublicDate.Value.Month, dtpPublicDate.Value.Day, 0, 0, 0);

                // Setting DialogResult closes the modal dialog; the caller then reads the fields
                // written above.
                DialogResult = DialogResult.OK;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, Lang.НеУдаётсяСохранитьХарактеристикуПожалуйстаОбратитесьКСпециалисту, ELogStatus.Warning, true, true);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void FAttributeAdd_Load(object sender, EventArgs e)
        {
            // Lists DirectShow video input devices; an empty list gets one placeholder item, so
            // SelectedIndex = 0 below always has an item to select.
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count != 0)
            {
                foreach (FilterInfo videoDevice in videoDevices)
                {
                    cbVideoDevice.Items.Add(videoDevice.Name);
                }
            }
            else
            {
                cbVideoDevice.Items.Add(Lang.ДоступныеКамерыНеОбнаружены);
            }
            // Raises SelectedIndexChanged, which creates the capture device for the first camera
            // when any exist.
            cbVideoDevice.SelectedIndex = 0;

            // Editing shows the attribute's own data, while a new attribute starts from the
            // settings saved when the form last closed.
            if (isEdit)
            {
                tbBarcode.Text = goodAttribute.Barcode;
                tbWeight.Text = goodAttribute.Value;
                tbGrouping.Text = goodAttribute.Grouping;
                cbMeasureMain.Text = goodAttribute.Measure;

                dtpPublicDate.Value = goodAttribute.ExpirationDate;

                if (goodAttribute.ImageData != null)
                {
                    // The stream stays open for as long as the image is shown.
                    pbAdvGood.Image = (Bitmap)Image.FromStream(new MemoryStream(goodAttribute.ImageData));
                }
            }
            else
            {
                Deserializing();
            }

            dgvPrices.AutoGenerateColumns = false;
            // The grid edits goodAttribute.Prices directly through the binding source;
            // AutoGenerateColumns is off so only the two designer columns appear.
            bsPrices.DataSource = goodAttribute.Prices;
            dgvPrices.DataSource = bsPrices;
            // Puts the cursor on the price cell of the second row, so the price list needs at
            // least two entries here.
            dgvPrices.CurrentCell = dgvPrices["colPrice", 1];
            

            // Prices are editable only when the ChangePrice setting is true; it defaults to false.
            dgvPrices.ReadOnly = !Configuration_v2.GetBool("ChangePrice", false, -1);
        }

        private void BtnPhoto_Click(object sender, EventArgs e)
        {
            GetGoodImage(true);
        }

        /// <summary>
        /// The camera path takes two presses: the first attaches the selected device to the player
        /// and starts a live preview; the second grabs the current frame, encodes it as JPEG,
        /// stores the bytes and stops the camera. With no device chosen the camera path does
        /// nothing. GoodID and AttributeID appear only in the log text.
        /// </summary>
        private void GetGoodImage(bool IsPhoto = false, int GoodID = 0, int AttributeID = 0)
        {
            try
            {
                if (IsPhoto)
                {
                    // A null VideoSource means no preview is running; Disconnect resets it to
                    // null, so the next press starts a new preview.
                    if (videoDevice != null && vspGood.VideoSource == null)
                    {
                        btnOpenImage.Enabled = false;

                        vspGood.Visible = true;
                        vspGood.VideoSource = videoDevice;
                        vspGood.Start();
                    }
                    else if (videoDevice != null && vspGood.VideoSource != null)
                    {
                        btnOpenImage.Enabled = false;

                        pbAdvGood.Image = vspGood.GetCurrentVideoFrame();
                        // No frame has arrived yet; the preview keeps running and the next press
                        // tries again.
                        if (pbAdvGood.Image == null) return;
                        stream = new MemoryStream();
                        if (tsmiCompressImage.Checked)
                        {
                            ImageCodecInfo myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);
                            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                            EncoderParameters myEncoderParameters = new EncoderParameters(1);
                            // Quality 15 on the 0–100 JPEG scale gives a small, lossy image when
                            // compression is checked in the photo button's context menu.
                            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 15L);
                            myEncoderParameters.Param[0] = myEncoderParameter;
                            pbAdvGood.Image.Save(stream, myImageCodecInfo, myEncoderParameters);
                        }
                        else
                        {
                            pbAdvGood.Image.Save(stream, ImageFormat.Jpeg);
                        }
                        goodAttribute.ImageData = stream.ToArray();

                        vspGood.Visible = false;
                        Disconnect();

                        btnOpenImage.Enabled = true;
                    }
                }
                else
                {
                    if (ofdImage.ShowDialog() != DialogResult.OK) return;
                    FileName = ofdImage.FileName;

                    FileInfo fi = new FileInfo(FileName);
                    if (fi.Exists == false) return;
                    // Files over 256000 bytes are refused; the message reports the limit as 250
                    // KB.
                    if (fi.Length > 256000)
                    {
                        AppLogs.MessageLog(string.Format(Lang.РазмерЗагружаемогоФайлаНеМожетПревышатьКб, 250), ELogStatus.Warning, true);
                        return;
                    }

                    // The file's bytes are stored unchanged, so the saved data keeps the file's
                    // own format rather than being re-encoded.
                    using (FileStream fs = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read))
                    {
                        goodAttribute.ImageData = new byte[fs.Length];
                        fs.Read(goodAttribute.ImageData, 0, goodAttribute.ImageData.Length);
                    }
                    pbAdvGood.Image = (Bitmap)Image.FromFile(ofdImage.FileName);
                }
            }
            catch (Exception e)
            {
                ApplicationLog.AddRecord(string.Format(Lang.ОшибкаПолученияИзображенияСКамерыИлиФайлаДляТовара, GoodID, AttributeID),
                    ELogStatus.Warning, "TeltaRex Commerce");

                AppLogs.MessageLog(e, Lang.ОшибкаПолученияИзображенияСКамерыИлиФайла, ELogStatus.Error);
            }
        }

        /// <summary>
        /// Asks the player to stop, waits for its capture thread to end, and only then detaches the
        /// source; returns at once when nothing is attached.
        /// </summary>
        private void Disconnect()
        {
            if (vspGood.VideoSource == null) return;

            vspGood.SignalToStop();
            vspGood.WaitForStop();
            vspGood.VideoSource = null;

            vspGood.Visible = false;
        }

        /// <summary>
        /// Settings are saved first, while the controls still hold their values, and then any
        /// running camera is stopped.
        /// </summary>
        private void FAttributeAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
            Disconnect();
        }

        /// <summary>
        /// Builds a new capture device for each selection; when no cameras were found the
        /// placeholder item is selected and no device is created.
        /// </summary>
        private void CbVideoDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (videoDevices.Count != 0)
            {
                videoDevice = new VideoCaptureDevice(videoDevices[cbVideoDevice.SelectedIndex].MonikerString);
            }
        }

        /// <summary>
        /// Turns '.' or ',' into the first character of the configured separator and refuses it if
        /// the text already has one, so "1,5" becomes "1.5" with a '.' separator, and a second
        /// separator is dropped. Other keys pass only if they are digits or control keys such as
        /// Backspace.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                e.KeyChar = CurrentSettings_v2.Separator[0];
                e.Handled = (sender as TextBox).Text.Contains(e.KeyChar);
            }
            else
            {
                e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar));
            }
        }

        /// <summary>
        /// Only hides the pad and narrows the form by 243 pixels; a true argument leaves the layout
        /// as designed.
        /// </summary>
        private void ShowHideNumPad(bool IsNumPad = true)
        {
            if (IsNumPad == false)
            {
                mdNumPad.Visible = false;
                Width = Width - WidthNumPad - 3;
            }
        }

        private void BtnGetBarcode_Click(object sender, EventArgs e)
        {
            // Builds an EAN-13 barcode from the row position given to the constructor.
            tbBarcode.Text = GeneratedBarcode.BarcodeAttributeEAN13(rowIndex);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BtnGetWeight_Click(object sender, EventArgs e)
        {
            // This local shadows the Weight property, which stays unchanged here.
            decimal Weight = Devices_v2.GetWeight();

            // A reading of zero is treated as a failed read from the scales and leaves the field
            // as it was.
            if (Weight == 0.0m)
            {
                AppLogs.MessageLog(Lang.НеУдалосьПолучитьДанныеОтВесов, ELogStatus.Warning, true);
                return;
            }

            // Three decimal places, so a reading of 0.5 is shown as 0.500, with the current
            // culture's decimal separator.
            tbWeight.Text = $"{Weight:0.000}";
        }

        private void BtnOpenImage_Click(object sender, EventArgs e)
        {
            GetGoodImage();
        }

        private void Serializing()
        {
            try
            {
                // Stores camera choice, pad visibility, compression, date and unit under the
                // form's Name; Deserializing reads the same key.
                SerializationData serializationData = new SerializationData()
                {
                    FormTelraTixAttribute = new FormTelraTixAttribute()
                    {
                        DeviceVideoIndex = cbVideoDevice.SelectedIndex,
                        IsNumPad = mdNumPad.Visible,
                        IsTopPrices = IsTopPrices,
                        IsCompressImage = tsmiCompressImage.Checked,
                        PublicDate = dtpPublicDate.Value,
                        Measure = cbMeasureMain.Text
                    }
                };

                Serializing_v2.Save(Name, serializationData);
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, $"Method [{nameof(fGoodAttributeAdd)}.{nameof(Serializing)}]", ELogStatus.Error);
            }
        }

        private void Deserializing()
        {
            try
            {
                // No saved settings leaves the designer defaults and the camera chosen on load.
                if (Serializing_v2.Load(Name, out SerializationData serializationData) == false) return;

                cbMeasureMain.Text = serializationData.FormTelraTixAttribute.Measure;
                IsTopPrices = serializationData.FormTelraTixAttribute.IsTopPrices;
                tsmiCompressImage.Checked = serializationData.FormTelraTixAttribute.IsCompressImage;
                dtpPublicDate.Value = serializationData.FormTelraTixAttribute.PublicDate;

                // The saved camera index is used only if it still exists in the current device
                // list; otherwise the first entry is chosen, which again raises
                // SelectedIndexChanged.
                if (serializationData.FormTelraTixAttribute.DeviceVideoIndex >= 0 &&
                    serializationData.FormTelraTixAttribute.DeviceVideoIndex < cbVideoDevice.Items.Count)
                {
                    cbVideoDevice.SelectedIndex = serializationData.FormTelraTixAttribute.DeviceVideoIndex;
                }
                else
                {
                    cbVideoDevice.SelectedIndex = 0;
                }

                ShowHideNumPad(serializationData.FormTelraTixAttribute.IsNumPad);
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, $"Method [{nameof(fGoodAttributeAdd)}.{nameof(Deserializing)}]", ELogStatus.Error);
            }
        }

        /// <summary>
        /// Each toggle shows or hides the pad and widens or narrows the form by 243 pixels to
        /// match.
        /// </summary>
        private void BtnNumPad_Click(object sender, EventArgs e)
        {
            if (mdNumPad.Visible)
            {
                mdNumPad.Visible = false;
                Width = Width - WidthNumPad - 3;
            }
            else
            {
                mdNumPad.Visible = true;
                Width = Width + WidthNumPad + 3;
            }
        }

        /// <summary>
        /// Returns the installed codec whose format Guid matches, or null when none does.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (var item in codecs)
            {
                if (item.FormatID == format.Guid)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// When the pointer leaves the unit box, typed text that matches no known ShortName is
        /// added as a new unit with the same text as Name and ShortName; empty text is ignored.
        /// </summary>
        private void cbMeasureMain_MouseLeave(object sender, EventArgs e)
        {
            string measure = (sender as ComboBox).Text;
            if (string.IsNullOrWhiteSpace(measure)) return;

            var m = TeltaRexData.Measures.FirstOrDefault(x => x.ShortName == measure);
            if (m == null)
            {
                Measure newMeasure = new Measure() { Name = measure, ShortName = measure };
                newMeasure.Add();
            }
        }

        private void dgvPrices_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int ColumnIndex = dgvPrices.CurrentCell.ColumnIndex;

            // Rows of price group 1 get a read-only price cell; the check runs each time an editor
            // opens, on the row at the binding source's current position.
            if ((bsPrices.Current as Price_v3).PriceGroupID == 1)
                dgvPrices[colPrice.Name, bsPrices.Position].ReadOnly = true;
            else
                dgvPrices[colPrice.Name, bsPrices.Position].ReadOnly = false;

            // Key filtering is attached to the editor only for decimal-typed columns.
            if (dgvPrices.Columns[ColumnIndex].ValueType == typeof(decimal))
                e.Control.KeyPress += new KeyPressEventHandler(CheckKey);
        }

        /// <summary>
        /// Same separator and digit rules as TextBox_KeyPress, applied to the grid's text editor;
        /// for a decimal column that is not a text editor, every key except digits and control keys
        /// is refused.
        /// </summary>
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            int ColumnIndex = dgvPrices.CurrentCell.ColumnIndex;

            DataGridViewTextBoxEditingControl tb = sender as DataGridViewTextBoxEditingControl;

            if (dgvPrices.Columns[ColumnIndex].ValueType == typeof(decimal))
            {
                if (tb != null)
                {
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        e.KeyChar = CurrentSettings_v2.Separator[0];
                        e.Handled = tb.Text.Contains(e.KeyChar);
                        return;
                    }
                }
                e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar));
            }
        }

        /// <summary>
        /// The image panel and the price grid share the middle of the layout: checked gives the
        /// image column all the percent width and hides the grid, unchecked does the reverse.
        /// </summary>
        private void chbImagePanel_Click(object sender, EventArgs e)
        {
            if (chbImagePanel.Checked)
            {
                tlpTop.ColumnStyles[1].Width = 100F;
                tlpTop.ColumnStyles[2].Width = 0F;

                dgvPrices.Visible = false;
                pImage.Visible = true;
            }
            else
            {
                tlpTop.ColumnStyles[1].Width = 0F;
                tlpTop.ColumnStyles[2].Width = 100F;

                dgvPrices.Visible = true;
                pImage.Visible = false;
            }
        }
    }
}
