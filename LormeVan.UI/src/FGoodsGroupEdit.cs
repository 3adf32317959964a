/*
 * Lets the user edit one goods group: its per-workstation options, kept as comma-separated group
 * ID lists in CurrentSettings_v2, its image, and the colour and font of its preview button. The
 * constructor stores the ID and calls LoadConfigurations, which reads the image and button design
 * through DictionaryGroups and sets the checkboxes from the ID lists. The image can be replaced
 * from a file, a DirectShow webcam frame or the clipboard, and each path leaves its bytes in
 * ImageData. btnSave_Click rebuilds each list through CheckGroup, persists it, and writes back the
 * image and any changed design; closing the form stops a running camera through Disconnect.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using LormeVan.BusinesLogic;
using LormeVan.UI.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FGoodsGroupEdit : Form
    {
        /// <summary>
        /// Camera list filled in the Load handler; the combo box items are added in the same order,
        /// so a combo index maps directly to an entry here.
        /// </summary>
        private FilterInfoCollection videoDevices;
        /// <summary>
        /// Device for the selected camera; it stays null when no camera exists, and then the photo
        /// button only re-enables the file button.
        /// </summary>
        private VideoCaptureDevice videoDevice;
        /// <summary>
        /// Buffer for JPEG re-encoding; a fresh stream is created before each use so older bytes
        /// are not mixed into ImageData.
        /// </summary>
        private MemoryStream stream;
        /// <summary>
        /// Font string and ARGB text colour filled by reference from GetGroupButtonDesign; blank or
        /// null values fall back to Verdana 8.25 and black.
        /// </summary>
        private string GroupFont;
        private int? GroupFontColor;
        /// <summary>
        /// First character of the current culture's decimal separator, used to rewrite the stored
        /// font size so it matches this machine's number format.
        /// </summary>
        private readonly string separator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0].ToString();
        private int GroupID = 0;
        /// <summary>
        /// Set only when a colour is picked from the dialog, so save writes the background colour
        /// only after a real change.
        /// </summary>
        private bool IsChangeColorButton { get; set; }
        /// <summary>
        /// Image bytes written to the group on save whenever non-null; loaded, photographed and
        /// pasted images are re-encoded as JPEG, while file images keep their raw bytes.
        /// </summary>
        public byte[] ImageData;
        public string FileName;

        /// <summary>
        /// GroupID must be set before LoadConfigurations runs, and the controls must exist first,
        /// hence this order. With isMenu the options box is hidden, which also makes btnSave_Click
        /// skip saving the option lists.
        /// </summary>
        public FGoodsGroupEdit(int GroupID, string DisplayName, bool isMenu = false)
        {
            this.GroupID = GroupID;
            this.InitializeComponent();
            this.Text = "Группа товаров: " + DisplayName;
            this.tbDisplayName.Text = DisplayName;
            this.btnGroupColorButton.Text = DisplayName;
            this.LoadConfigurations();
            if(isMenu)
            {
                gbOptions.Visible = false;
                lblInfo.Visible = false;
            }
        }

        /// <summary>
        /// Each option list holds group IDs, and a lone "0" means the list is empty. For Visible,
        /// Search and PriceNotZero a listed ID turns the option off; for ChangePrice and
        /// NotQuantity it turns it on. Unlisted groups keep the designer defaults. Example:
        /// GoodsGroupsVisible "3,7" with GroupID 7 unticks Visible.
        /// </summary>
        private void LoadConfigurations()
        {
            this.stream = new MemoryStream();

            this.pbAdvGood.Image = BusinesLogic.DictionaryGroups.ReadImage(this.GroupID);
            if (this.pbAdvGood.Image != null)
            {
                this.pbAdvGood.Image.Save(this.stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                this.ImageData = this.stream.ToArray();
            }

            foreach (string s in CurrentSettings_v2.GoodsGroupsVisible.Split(','))
            {
                // Lone "0": no group is hidden, so visibility is on and searching is forced on and
                // locked, matching what the CheckedChanged handler does.
                if(CurrentSettings_v2.GoodsGroupsVisible.Split(',').Length == 1 && s == "0")
                {
                    this.chbGoodsGroupsVisible.Checked = true;
                    this.chbGoodsGroupsSearch.Checked = true;
                    this.chbGoodsGroupsSearch.Enabled = false;
                    break;
                }
                if (s == this.GroupID.ToString())
                {
                    // Unticking fires chbGoodsGroupsVisible_CheckedChanged, which re-enables the
                    // search box; the Search loop below runs later and decides its tick.
                    this.chbGoodsGroupsVisible.Checked = false;
                    break;
                }
            }

            foreach (string s in CurrentSettings_v2.GoodsGroupsSearch.Split(','))
            {
                if (CurrentSettings_v2.GoodsGroupsSearch.Split(',').Length == 1 && s == "0")
                {
                    this.chbGoodsGroupsSearch.Checked = true;
                    break;
                }
                if (s == this.GroupID.ToString())
                {
                    this.chbGoodsGroupsSearch.Checked = false;
                    break;
                }
            }

            foreach (string s in CurrentSettings_v2.GoodsGroupsPriceNotZero.Split(','))
            {
                if (CurrentSettings_v2.GoodsGroupsPriceNotZero.Split(',').Length == 1 && s == "0")
                {
                    this.chbGoodsGroupsPriceNotZero.Checked = true;
                    break;
                }
                if (s == this.GroupID.ToString())
                {
                    this.chbGoodsGroupsPriceNotZero.Checked = false;
                    break;
                }
            }

            // Inverse list: here the lone "0" leaves the option unticked and a listed ID ticks it.
            foreach (string s in CurrentSettings_v2.GoodsGroupsChangePrice.Split(','))
            {
                if (CurrentSettings_v2.GoodsGroupsChangePrice.Split(',').Length == 1 && s == "0")
                {
                    this.chbGoodsGroupsChangePrice.Checked = false;
                    break;
                }
                if (s == this.GroupID.ToString())
                {
                    this.chbGoodsGroupsChangePrice.Checked = true;
                    break;
                }
            }

            foreach (string s in CurrentSettings_v2.GoodsGroupsNotQuantity.Split(','))
            {
                if (CurrentSettings_v2.GoodsGroupsNotQuantity.Split(',').Length == 1 && s == "0")
                {
                    this.chbGoodsGroupsNotQuantity.Checked = false;
                    break;
                }
                if (s == this.GroupID.ToString())
                {
                    this.chbGoodsGroupsNotQuantity.Checked = true;
                    break;
                }
            }

            var converter = new System.Drawing.FontConverter();
            int? buttonColor = null;
            // Fills the background colour, font string and text colour by reference; a null colour
            // means none was saved, and Silver is used.
            BusinesLogic.DictionaryGroups.GetGroupButtonDesign(this.GroupID, ref buttonColor, ref this.GroupFont, ref this.GroupFontColor);
            this.btnGroupColorButton.BackColor = buttonColor == null ?
                Color.Silver :
                Color.FromArgb((int)buttonColor);
            if(string.IsNullOrWhiteSpace(this.GroupFont))
            {
                this.btnGroupColorButton.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            }
            else
            {
                //при лоаде формы подправить значение для винды на русском!
                var settingsArray = this.GroupFont.Split(';');
                // The size is the second ';'-separated part of the font string; both '.' and ','
                // become the local separator, e.g. " 8.25pt" becomes " 8,25pt" when the separator
                // is a comma. The other parts are copied unchanged and rejoined with ';'.
                var concurrentValue = settingsArray.Length > 1 ? settingsArray[1].Replace(",", separator).Replace(".", separator) : string.Empty;
                int index = 0;
                string elementString = string.Empty;
                foreach (string element in settingsArray)
                {
                    if (index == 1)
                    {
                        elementString += string.IsNullOrWhiteSpace(elementString) ? concurrentValue : ";" + concurrentValue;
                        index++;
                    }
                    else
                    {
                        elementString += string.IsNullOrWhiteSpace(elementString) ? element : ";" + element;
                        index++;
                    }
                }
                // The rebuilt string is parsed back into a Font by the converter.
                this.btnGroupColorButton.Font = (Font)converter.ConvertFromString(elementString);
            }
            this.btnGroupColorButton.ForeColor = this.GroupFontColor == null ?
                Color.Black :
                Color.FromArgb((int)this.GroupFontColor);
            // Tag serves as a font-changed flag: false here, true after the font dialog, and read
            // by btnSave_Click.
            this.btnGroupColorButton.Tag = false;
        }

        private void FOrganizationsEdit_Load(object sender, EventArgs e)
        {
            // Enumerates DirectShow video input devices. With none, a placeholder item keeps the
            // combo non-empty so selecting index 0 cannot throw; that selection raises
            // cbVideoDevice_SelectedIndexChanged, which creates videoDevice for the first camera.
            this.videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            if (this.videoDevices.Count != 0)
            {
                foreach (FilterInfo device in this.videoDevices)
                {
                    //Adding device name to combobox
                    this.cbVideoDevice.Items.Add(device.Name);
                }
            }
            else
            {
                this.cbVideoDevice.Items.Add("Доступные камеры не обнаружены!");
            }

            //Make first as default
            this.cbVideoDevice.SelectedIndex = 0;
            ApplicationLog.AddRecord(string.Format("Открыты настройки для {0}", this.Text), BusinesLogic.ELogStatus.Success);
        }

        /// <summary>
        /// Rebuilds a list without this group, appending the other IDs to CurrentGroup (this
        /// group's ID or empty) and returning "0" if nothing is left. Example with GroupID 7:
        /// Groups "3,7" and CurrentGroup "7" give "7,3"; CurrentGroup "" gives "3"; Groups "7" with
        /// CurrentGroup "" gives "0".
        /// </summary>
        private string CheckGroup(string CurrentGroup, string Groups)
        {
            foreach (string s in Groups.Split(','))
            {
                if (Groups.Split(',').Length == 1 && s == "0")
                {
                    break;
                }
                if (s != this.GroupID.ToString())
                {
                    CurrentGroup = string.IsNullOrWhiteSpace(CurrentGroup) ? s : string.Format("{0},{1}", CurrentGroup, s);
                }
            }
            CurrentGroup = string.IsNullOrWhiteSpace(CurrentGroup) ? "0" : CurrentGroup;
            return CurrentGroup;
        }

        /// <summary>
        /// Logs each user click on an option checkbox with its caption; setting Checked in code
        /// raises no Click, so loading adds no records.
        /// </summary>
        private void chbOptions_Click(object sender, EventArgs e)
        {
            CheckBox chb = (CheckBox)sender;
            ApplicationLog.AddRecord(string.Format("Изменена настройка [{0}] для {1}", chb.Text, this.Text), BusinesLogic.ELogStatus.Success);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The options box is hidden in menu mode, and then the lists are left untouched.
            if(this.gbOptions.Visible)
            {
                // Each value is the group's ID when its list should contain the group and empty
                // otherwise, using the same polarity as LoadConfigurations.
                string NewGoodsGroupVisible = this.chbGoodsGroupsVisible.Checked ? string.Empty : this.GroupID.ToString();
                string NewGoodsGroupSearch = this.chbGoodsGroupsSearch.Checked ? string.Empty : this.GroupID.ToString();
                string NewGoodsGroupChangePrice = this.chbGoodsGroupsChangePrice.Checked ? this.GroupID.ToString() : string.Empty;
                string NewGoodsGroupNotQuantity = this.chbGoodsGroupsNotQuantity.Checked ? this.GroupID.ToString() : string.Empty;
                string NewGoodsGroupPriceNotZero = this.chbGoodsGroupsPriceNotZero.Checked ? string.Empty : this.GroupID.ToString();

                // Each list is updated in the shared CurrentSettings_v2 and then persisted under
                // its key.
                CurrentSettings_v2.GoodsGroupsVisible = this.CheckGroup(NewGoodsGroupVisible, CurrentSettings_v2.GoodsGroupsVisible);
                BusinesLogic.AppSettings.AddUpdateAppSettings("GoodsGroupsVisible", CurrentSettings_v2.GoodsGroupsVisible);

                CurrentSettings_v2.GoodsGroupsSearch = this.CheckGroup(NewGoodsGroupSearch, CurrentSettings_v2.GoodsGroupsSearch);
                BusinesLogic.AppSettings.AddUpdateAppSettings("GoodsGroupsSearch", CurrentSettings_v2.GoodsGroupsSearch);

                CurrentSettings_v2.GoodsGroupsChangePrice = this.CheckGroup(NewGoodsGroupChangePrice, CurrentSettings_v2.GoodsGroupsChangePrice);
                BusinesLogic.AppSettings.AddUpdateAppSettings("GoodsGroupsChangePrice", CurrentSettings_v2.GoodsGroupsChangePrice);

                CurrentSettings_v2.GoodsGroupsNotQuantity = this.CheckGroup(NewGoodsGroupNotQuantity, CurrentSettings_v2.GoodsGroupsNotQuantity);
                BusinesLogic.AppSettings.AddUpdateAppSettings("GoodsGroupsNotQuantity", CurrentSettings_v2.GoodsGroupsNotQuantity);

                CurrentSettings_v2.GoodsGroupsPriceNotZero = this.CheckGroup(NewGoodsGroupPriceNotZero, CurrentSettings_v2.GoodsGroupsPriceNotZero);
                BusinesLogic.AppSettings.AddUpdateAppSettings("GoodsGroupsPriceNotZero", CurrentSettings_v2.GoodsGroupsPriceNotZero);
            }

            // Runs whenever an image is held, including one only loaded at start, so an unchanged
            // image is written back too.
            if(this.ImageData != null) DictionaryGroups.UpdateGroupImage("GoodsGroups", this.GroupID, this.ImageData);

            if (this.IsChangeColorButton) BusinesLogic.DictionaryGroups.UpdateGroupButtonDesign(this.GroupID, this.btnGroupColorButton.BackColor.ToArgb());

            // The font is saved as a FontConverter string, the same form LoadConfigurations
            // parses.
            if (Convert.ToBoolean(this.btnGroupColorButton.Tag)) BusinesLogic.DictionaryGroups.UpdateGroupButtonDesign(this.GroupID, 0,
                this.btnGroupColorButton.ForeColor.ToArgb(), new System.Drawing.FontConverter().ConvertToString(this.btnGroupColorButton.Font));

            ApplicationLog.AddRecord(string.Format("Выполнено сохранение настроек для {0}", this.Text), BusinesLogic.ELogStatus.Success);
            // Setting DialogResult on a modal form closes it; FormClosing then stops the camera.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ApplicationLog.AddRecord(string.Format("Закрыты без изменения настройки для {0}", this.Text), BusinesLogic.ELogStatus.Success);
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form even when a child control has focus; unlike
        /// btnCancel, this path writes no log record.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnOpenImage_Click(object sender, EventArgs e)
        {
            this.GetGoodImage();
        }

        private void FGoodsEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Disconnect();
        }

        /// <summary>
        /// Does nothing unless a source is attached. The player is told to stop and waited on
        /// before the source is detached.
        /// </summary>
        private void Disconnect()
        {
            if (this.vspGroup.VideoSource == null)
                return;

            // signal source to stop and then wait until it stops
            this.vspGroup.SignalToStop();
            this.vspGroup.WaitForStop();

            // stop video device
            this.vspGroup.VideoSource = null;
            this.vspGroup.Visible = false;
        }

        /// <summary>
        /// IsPhoto selects the camera path, which works as a toggle: the first call shows and
        /// starts the live preview and disables the file button; the next call grabs the current
        /// frame as JPEG into ImageData, hides the preview and disconnects. The file path reads the
        /// chosen file's bytes.
        /// </summary>
        private void GetGoodImage(bool IsPhoto = false)
        {
            try
            {
                if (IsPhoto)
                {
                    this.btnOpenImage.Enabled = this.videoDevice == null;
                    if (this.videoDevice != null && this.vspGroup.VideoSource == null)
                    {
                        this.lblCamera.Visible = true;
                        this.cbVideoDevice.Visible = true;
                        this.vspGroup.Visible = true;

                        this.vspGroup.VideoSource = this.videoDevice;
                        this.vspGroup.Start();
                    }
                    else if (this.videoDevice != null && this.vspGroup.VideoSource != null)
                    {
                        this.pbAdvGood.Image = this.vspGroup.GetCurrentVideoFrame();
                        this.stream = new MemoryStream();
                        this.pbAdvGood.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                        this.ImageData = stream.ToArray();

                        this.vspGroup.Visible = false;
                        this.lblCamera.Visible = false;
                        this.cbVideoDevice.Visible = false;
                        this.Disconnect();
                        this.btnOpenImage.Enabled = true;
                    }
                }
                else
                {
                    if (this.ofdImage.ShowDialog() == DialogResult.OK)
                    {
                        this.FileName = this.ofdImage.FileName;
                        FileInfo file = new FileInfo(this.FileName);

                        if (file.Exists)
                        {
                            // 256000 bytes is 250 KB (256000 / 1024), the limit given in the
                            // message.
                            if (file.Length > 256000)
                            {
                                AppLogs.MessageLog("Размер загружаемого файла не может превышать 250 Кб.", BusinesLogic.ELogStatus.Error);
                                return;
                            }

                            // ImageData gets the file's bytes as stored, not re-encoded, and the
                            // picture is then loaded from the same path for display.
                            using (FileStream creator = new FileStream(this.FileName, FileMode.OpenOrCreate, FileAccess.Read))
                            {
                                this.ImageData = new byte[creator.Length];
                                creator.Read(this.ImageData, 0, this.ImageData.Length);
                            }
                            this.pbAdvGood.Image = (Bitmap)Bitmap.FromFile(this.ofdImage.FileName);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Success);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Success);
            }
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            this.GetGoodImage(true);
        }

        private void cbVideoDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no cameras the only item is the placeholder, so no device is created and
            // videoDevice stays null.
            if (this.videoDevices.Count != 0)
                this.videoDevice = new VideoCaptureDevice(this.videoDevices[this.cbVideoDevice.SelectedIndex].MonikerString);
        }

        private void chbGoodsGroupsVisible_CheckedChanged(object sender, EventArgs e)
        {
            // A visible group is always searchable: Search is forced on and locked, and hiding the
            // group makes it editable again.
            if((sender as CheckBox).Checked)
            {
                this.chbGoodsGroupsSearch.Checked = true;
                this.chbGoodsGroupsSearch.Enabled = false;
            }
            else
            {
                this.chbGoodsGroupsSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles the preview button's background between the current picture and none, and
        /// restores its caption from the display name.
        /// </summary>
        private void btnGroupColorButton_Click(object sender, EventArgs e)
        {
            this.btnGroupColorButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnGroupColorButton.BackgroundImage = this.btnGroupColorButton.BackgroundImage == null ? this.pbAdvGood.Image : null;
            this.btnGroupColorButton.Text = this.tbDisplayName.Text;
        }

        private void tsmiRemoveImage_Click(object sender, EventArgs e)
        {
            this.RemoveImage();
        }

        /// <summary>
        /// Does nothing without an image. After confirmation the stored image is removed, and a log
        /// record is added only if the removal reports success; the local image and ImageData are
        /// cleared either way, so save then writes no image.
        /// </summary>
        private void RemoveImage()
        {
            try
            {
                if (this.pbAdvGood.Image == null) return;
                if (MessageBox.Show("Вы действительно хотите удалить данное изображение?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (BusinesLogic.DictionaryGroups.RemoveGroupImage(this.GroupID))
                        ApplicationLog.AddRecord("Пользователь удалил изображение для группы товара с ID = " + this.GroupID.ToString(), BusinesLogic.ELogStatus.Success);
                    this.pbAdvGood.Image = null;
                    this.ImageData = null;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", BusinesLogic.ELogStatus.Success);
            }
        }

        private void tsmiChangeColorButton_Click(object sender, EventArgs e)
        {
            if (this.cdGroupButton.ShowDialog() == DialogResult.OK)
            {
                this.IsChangeColorButton = true;
                this.btnGroupColorButton.BackColor = this.cdGroupButton.Color;
            }
        }

        /// <summary>
        /// Marks the font as changed so save persists both the font and the text colour.
        /// </summary>
        private void tsmiChangeFontButton_Click(object sender, EventArgs e)
        {
            if (this.fdGroupButton.ShowDialog() == DialogResult.OK)
            {
                this.btnGroupColorButton.ForeColor = this.fdGroupButton.Color;
                this.btnGroupColorButton.Font = this.fdGroupButton.Font;
                this.btnGroupColorButton.Tag = true;
            }
        }

        /// <summary>
        /// One menu serves both the preview button and the picture box; SourceControl selects the
        /// colour and font items for the button and the paste and remove items for the picture.
        /// </summary>
        private void cmsAdvanced_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((this.cmsAdvanced.SourceControl) is Button && (this.cmsAdvanced.SourceControl as Button) == this.btnGroupColorButton)
            {
                this.tsmiChangeColorButton.Visible = true;
                this.tsmiChangeFontButton.Visible = true;
                this.tsmiPasteImageBuffer.Visible = false;
                this.tsmiRemoveImage.Visible = false;
            }
            else
            {
                this.tsmiChangeColorButton.Visible = false;
                this.tsmiChangeFontButton.Visible = false;
                this.tsmiPasteImageBuffer.Visible = true;
                this.tsmiRemoveImage.Visible = true;
            }
        }

        /// <summary>
        /// Acts only when the clipboard holds an image; the image is re-encoded as JPEG into
        /// ImageData and shown, and the clipboard is then cleared.
        /// </summary>
        private void tsmiPasteImageBuffer_Click(object sender, EventArgs e)
        {
            try
            {
                if (Clipboard.ContainsImage())
                {               
                    Image img = Clipboard.GetImage();
                    using (MemoryStream creator = new MemoryStream())
                    {
                        img.Save(creator, System.Drawing.Imaging.ImageFormat.Jpeg);
                        this.ImageData = creator.ToArray();
                    }
                    this.pbAdvGood.Image = img;
                    Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [tsmiPasteImageBuffer]", BusinesLogic.ELogStatus.Error, false, false);
            }
        }
    }
}
