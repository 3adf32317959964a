/*
 * Collects a support request (sender name, optional Telegram handle, problem-category toggles,
 * free-text message and a list of files or folders), copies the listed items into a temporary
 * folder, zips it and sends the zip with a text header through Telegram_api.SendDocument. The
 * constructor trims the form for roles other than Оператор by prefilling and locking the sender
 * fields and collapsing the category and file rows. FSendHelp_Load fixes the config and device
 * file paths and seeds the list with three service files. The category toggles add and remove
 * paths in lbSendFile, the Delete key refuses to remove those managed entries, and GetAllSize and
 * DirSize limit what the add buttons accept.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FSendHelp : Form
    {
        /// <summary>
        /// Built once per form instance from the current date, so a form opened before midnight
        /// keeps the previous day's log name.
        /// </summary>
        readonly string logFile = Paths.PathDataApp + @"Logs\" + DateTime.Now.ToString("yyyy-MM-dd") + @".log";
        readonly string licenseFile = Paths.PathDataApp + @"uno.lic";
        /// <summary>
        /// Not readonly because FSendHelp_Load may replace them; the toggle and Delete handlers
        /// compare list entries against their current values.
        /// </summary>
        string configFile = Paths.PathDataApp + @"App.json";
        string deviceFile = Paths.PathDataApp + @"Devices.xml";
        public FSendHelp()
        {
            InitializeComponent();

            mdKeyboard.KeyboardFont = ConvertString.GetFont(CurrentSettings_v2.KeyboardFont);

            // Any role other than Оператор gets the sender name and machine name filled in and
            // locked, with the category toggles and file controls hidden.
            if (CurrentSettings_v2.ActiveUser.Role != ERoleName.Оператор)
            {
                this.tbPatnerName.Enabled = false;
                this.tbTelegramLogin.Enabled = false;
                this.lblNameUser.Text = "Отправитель:";
                this.lblTelegramLogin.Text = "Имя ПК";

                this.tbPatnerName.Text = CurrentSettings_v2.ActiveUser.DisplayName;
                this.tbTelegramLogin.Text = Environment.MachineName;

                this.lblProblem.Visible = false;
                kchbIsDevice.Visible = false;
                kchbIsLabel.Visible = false;
                kchbIsTemplateReceipt.Visible = false;
                btnAddFile.Visible = false;
                btnAddFolder.Visible = false;

                this.lblInfoFile.Visible = false;
                this.lbSendFile.Visible = false;

                this.lblInfo.Text = "Опишите Вашу проблему и отправьте в техподдержку.";
                // Rows 0, 1 and 6–9 hold the problem label, toggles, keyboard, add buttons, file
                // caption and file list in the designer layout; zeroing their heights collapses
                // them, so reordering designer rows would collapse the wrong controls.
                tlpMain.RowStyles[0].Height = 0;
                tlpMain.RowStyles[1].Height = 0;
                tlpMain.RowStyles[6].Height = 0;
                tlpMain.RowStyles[7].Height = 0;
                tlpMain.RowStyles[8].Height = 0;
                tlpMain.RowStyles[9].Height = 0;
            }
        }

        /// <summary>
        /// Validates input, builds the header, stages and zips the files, then sends them;
        /// DialogResult is set to OK only after a successful send, and any exception on the way is
        /// logged with err by the catch.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            string err = "При отправке сообщения в техподдержку что-то пошло не так. Подробности в лог файле.";

            try
            {
                // A blank sender name stops the send and leaves the form open.
                if (String.IsNullOrWhiteSpace(tbPatnerName.Text))
                {
                    AppLogs.MessageLog("Представьтесь, пожалуйста!", ELogStatus.Information);
                    return;
                }

                // An empty description is allowed only after the user answers Yes.
                if (String.IsNullOrWhiteSpace(tbMessage.Text))
                {
                    if (MessageBox.Show("Вы точно не хотите отправить описание возникшей ситуации? Обратите внимание, без описания того, что у вас произошло, нам будет очень тяжело решить Ваш вопрос", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Operators get "@" prepended when missing, e.g. "ivan" becomes "(@ivan)"; for
                // other roles the field holds the machine name and is only wrapped in parentheses.
                string telegram = string.Empty;
                if (!String.IsNullOrWhiteSpace(tbTelegramLogin.Text))
                {
                    if (CurrentSettings_v2.ActiveUser.Role == ERoleName.Оператор)
                    {
                        telegram = tbTelegramLogin.Text.StartsWith("@") ? tbTelegramLogin.Text : "@" + tbTelegramLogin.Text;
                    }
                    else
                        telegram = tbTelegramLogin.Text;
                    telegram = "(" + telegram + ")";
                }

                string message_head = "Отправитель: " + tbPatnerName.Text +" "+ telegram + "\n";
                message_head = message_head + @"ℹ Версия ПО: " + CurrentSettings_v2.SoftwareVersion + "\n";
                if (kchbIsDevice.Checked)
                {
                    message_head += @"✅ ⚖️ или 🖨" + "\n";
                }
                if (kchbIsLabel.Checked)
                {
                    message_head += @"✅ Этикетки" + "\n";
                }
                if (kchbIsTemplateReceipt.Checked)
                {
                    message_head += @"✅ 🧾" + "\n";
                }
                if (!String.IsNullOrWhiteSpace(tbMessage.Text))
                {
                    message_head = message_head + "Сообщение:\n" + tbMessage.Text;
                }
                // The 1024-character limit covers the whole header (sender, version and category
                // lines plus the message), so a message under tbMessage's 900-character cap can
                // still be rejected here.
                if (message_head.Length > 1024)
                {
                    MessageBox.Show("К сожалению, размер сообщения не позволяет его отправить, пожалуйста, опишите свой вопрос более локанично", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A fresh GUID-named staging folder per send; the zip is written beside it as the
                // same path plus ".zip".
                string Download = Path.GetTempPath() + String.Format("SendHelp_{0}", Guid.NewGuid());

                Directory.CreateDirectory(Download);

                // Each list entry is a path; GetAttributes tells folders from files, and a missing
                // path throws into the catch. Files land flat in the staging root by name, and
                // File.Copy without overwrite throws if two listed files share a name.
                foreach (var item in lbSendFile.Items)
                {
                    FileInfo fi = new FileInfo(item.ToString());

                    FileAttributes attr = File.GetAttributes(item.ToString());
                    //detect whether its a directory or file
                    if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        File.Copy(item.ToString(), Download + "\\" + Path.GetFileName(item.ToString()));
                    }
                    else
                    {
                        // Folders are recreated under their own name inside the staging folder by
                        // CopyFolder.
                        DirectoryInfo sourceDirectory = new DirectoryInfo(item.ToString());
                        var DownloadFolder = new DirectoryInfo(Download);
                        CopyFolder(sourceDirectory, DownloadFolder);
                    }
                }


                // With the device toggle on, every file directly in the deferred-receipt folder is
                // added too; its subfolders are not copied.
                if (kchbIsDevice.Checked)
                {
                    DirectoryInfo d = new DirectoryInfo(Paths.GetPathDeferReceipt);

                    FileInfo[] Files = d.GetFiles();
                    foreach (FileInfo fi in Files)
                    {
                        File.Copy(fi.FullName, Download + "\\" + Path.GetFileName(fi.FullName.ToString()));
                    }
                }

                ZipFile.CreateFromDirectory(Download, Download + ".zip");

                // On false nothing further happens and the form stays open; on success accident
                // holds the number shown to the user.
                if (!Telegram_api.SendDocument(message_head, Download + ".zip", out long accident))
                {
                    AppLogs.MessageLog(err, ELogStatus.Information);
                    return;
                }

                AppLogs.MessageLog(String.Format("Ваше сообщение зарегистрировано под номером {0}. Сообщите этот номер при обращении в службу техподдержки", accident), ELogStatus.Information);

                // Off-hours notices are shown only to roles other than Оператор.
                bool IsWeekEnd = false;
                if (CurrentSettings_v2.ActiveUser.Role != ERoleName.Оператор)
                {
                    // DayOfWeek has Sunday as 0 and Saturday as 6, so ">= Saturday" matches only
                    // Saturday and the second test covers Sunday.
                    if (DateTime.Now.DayOfWeek >= DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                    {
                        IsWeekEnd = true;
                        AppLogs.MessageLog("Обратите внимание, сегодня  " + CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek) + ", наша техподдержка работает только в будние дни, Ваше сообщение будет рассмотрено в понедельник", ELogStatus.Information);
                    }
                    // The hour is taken at UTC+2; from 17:00 or before 9:00 counts as off-hours,
                    // and this notice is skipped when the weekend one was already shown.
                    if (DateTime.UtcNow.AddHours(2).Hour >= 17 || DateTime.UtcNow.AddHours(2).Hour < 9)
                    {
                        if (!IsWeekEnd)
                            AppLogs.MessageLog("Обратите внимание, наша техподдержка работает с понедельника по пятницу, с 9 до 17.30 (UTC+2), Ваше обращение будет обработано в рабочее время. ", ELogStatus.Information);
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, err, ELogStatus.Information, true);
            }
        }

        /// <summary>
        /// Recursive: creates a subfolder named after source inside target, copies child folders
        /// into it first, then its files. E.g. C:\A containing B\x.txt becomes target\A\B\x.txt.
        /// </summary>
        private void CopyFolder(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
        {
            //first create the target directory with the same name as source directory
            System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(source.Name);
            //iterate through the sub directories
            foreach (System.IO.DirectoryInfo diSourceSub in source.GetDirectories())
                CopyFolder(diSourceSub, nextTargetSubDir);
            //copy all the files in the directory
            foreach (System.IO.FileInfo file in source.GetFiles())
                file.CopyTo(System.IO.Path.Combine(nextTargetSubDir.FullName, file.Name));
        }

        /// <summary>
        /// Names starting "app_" rename both files, e.g. "app_2" gives app_2.json and
        /// app_2_Devices.xml; other names starting "app" rename only the config; anything else
        /// keeps App.json and Devices.xml. The three service entries added here cannot be deleted
        /// from the list.
        /// </summary>
        private void FSendHelp_Load(object sender, EventArgs e)
        {
            if (CurrentSettings_v2.AppConfigName.StartsWith("app") && !CurrentSettings_v2.AppConfigName.StartsWith("app_"))
            {
                configFile = Paths.PathDataApp + CurrentSettings_v2.AppConfigName + @".json";
            }
            else if (CurrentSettings_v2.AppConfigName.StartsWith("app_"))
            {
                configFile = Paths.PathDataApp + CurrentSettings_v2.AppConfigName + @".json";
                deviceFile = Paths.PathDataApp + CurrentSettings_v2.AppConfigName + @"_Devices.xml";
            }
            this.lbSendFile.Items.Add(logFile);
            this.lbSendFile.Items.Add(configFile);
            this.lbSendFile.Items.Add(licenseFile);
        }

        /// <summary>
        /// The device and receipt-template toggles share deviceFile, so each adds or removes it
        /// only while the other toggle is off, keeping a single entry while either is checked.
        /// Checked is read as the new state.
        /// </summary>
        private void kchbIsDevice_Click(object sender, EventArgs e)
        {
            if (kchbIsDevice.Checked)
            {
                if (!kchbIsTemplateReceipt.Checked)
                    this.lbSendFile.Items.Add(deviceFile);
            }
            else
            {
                if (!kchbIsTemplateReceipt.Checked)
                    this.lbSendFile.Items.Remove(deviceFile);
            }
        }

        /// <summary>
        /// Besides the shared device file, this toggle owns the receipt template path.
        /// </summary>
        private void kchbIsTemplateReceipt_Click(object sender, EventArgs e)
        {
            if (kchbIsTemplateReceipt.Checked)
            {
                if (!kchbIsDevice.Checked)
                    this.lbSendFile.Items.Add(deviceFile);
                this.lbSendFile.Items.Add(Paths.GetPathTemplateReceipt);
            }
            else
            {
                if (!kchbIsDevice.Checked)
                    this.lbSendFile.Items.Remove(deviceFile);
                this.lbSendFile.Items.Remove(Paths.GetPathTemplateReceipt);
            }
        }

        private void kchbIsLabel_Click(object sender, EventArgs e)
        {
            if (kchbIsLabel.Checked)
            {
                this.lbSendFile.Items.Add(Paths.GetPathTemplateLabel);
            }
            else
                this.lbSendFile.Items.Remove(Paths.GetPathTemplateLabel);
        }
        /// <summary>
        /// Sums all listed entries, folders recursively via DirSize, and returns false once the
        /// total reaches 26214400 bytes (25 MiB). The item about to be added is not counted here;
        /// the callers cap it separately at 5 MiB.
        /// </summary>
        private bool GetAllSize()
        {
            Int64 AllSize = 0;
            foreach (var item in lbSendFile.Items)
            {
                FileInfo fi = new FileInfo(item.ToString());

                FileAttributes attr = File.GetAttributes(item.ToString());
                //detect whether its a directory or file
                AllSize += (attr & FileAttributes.Directory) == FileAttributes.Directory ? DirSize(new DirectoryInfo(item.ToString())) : fi.Length;
            }
            if (AllSize >= 26214400)
            {
                AppLogs.MessageLog("Размер ранее выбранных файлов не позволяет добавить еще файл. Пожалуйста, при необходимости добавить еще файлов создайте новое обращение в техподдержку.", ELogStatus.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Recursively totals file lengths of d and all its subfolders; folders themselves add
        /// nothing.
        /// </summary>
        private Int64 DirSize(DirectoryInfo d)
        {
            Int64 size = 0;
            // Add file sizes.
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                size += DirSize(di);
            }
            return (size);
        }

        /// <summary>
        /// Delete removes only entries the user added with the buttons; service files and
        /// toggle-managed paths are refused with a message naming the toggle to clear instead.
        /// </summary>
        private void lbSendFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (lbSendFile.SelectedItem == null)
                    return;
                string file = lbSendFile.SelectedItem.ToString();
                if (file == licenseFile || file == configFile || file == logFile)
                    AppLogs.MessageLog("Вы хотите удалить файл со служебной информацией. Удаление невозможно.", ELogStatus.Information);
                else if (file == deviceFile)
                    AppLogs.MessageLog("Вы хотите удалить файл с информацией об оборудовании. Снимите выделение с соответствующего пункта выше. Ручное удаление невозможно.", ELogStatus.Information);
                else if (file == Paths.GetPathTemplateLabel)
                    AppLogs.MessageLog("Вы хотите удалить папку с шаблонами этикеток. Снимите выделение с соответствующего пункта выше. Ручное удаление невозможно.", ELogStatus.Information);
                else if (file == Paths.GetPathTemplateReceipt)
                    AppLogs.MessageLog("Вы хотите удалить папку с шаблонами чеков. Снимите выделение с соответствующего пункта выше. Ручное удаление невозможно.", ELogStatus.Information);
                else
                    lbSendFile.Items.Remove(file);
            }
        }

        /// <summary>
        /// Keeps the counter in step with tbMessage's 900-character MaxLength; the rewritten
        /// caption has no asterisk.
        /// </summary>
        private void tbMessage_TextChanged(object sender, EventArgs e)
        {
            lblNote.Text = String.Format("Введите описание возникшей ситуации в произвольной форме ({0}/900)", tbMessage.Text.Length);
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            if (!GetAllSize())
                return;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Все файлы|*.*";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // 5242880 bytes is 5 MiB, the cap for a single file.
            if (new FileInfo(openFileDialog.FileName).Length > (5242880)) // 5MB
            {
                AppLogs.MessageLog("К сожалению, размер файла превышает допустимый. Пожалуйста, отправьте его обычным способом", ELogStatus.Information);
                return;
            }
            else
                lbSendFile.Items.Add(openFileDialog.FileName);
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (!GetAllSize())
                return;
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;

            var d = new DirectoryInfo(folderBrowserDialog.SelectedPath);

            // The same 5 MiB cap applied to the folder's recursive size.
            if (DirSize(d) > (5242880)) // 5MB
            {
                AppLogs.MessageLog("К сожалению, размер выбранной папки превышает допустимый. Пожалуйста, отправьте ее обычным способом", ELogStatus.Information);
                return;
            }
            else
                lbSendFile.Items.Add(folderBrowserDialog.SelectedPath);
        }

        /// <summary>
        /// Rows 5 and 6 share the percent space with row 9 (25). Hidden: 75 and 0. Shown: row 6
        /// switches from the designer's Absolute 0 to Percent, splitting 35 and 65, and the form is
        /// maximized. Hiding leaves row 6 as Percent 0.
        /// </summary>
        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            if (mdKeyboard.Visible)
            {
                mdKeyboard.Visible = false;
                tlpMain.RowStyles[5].Height = 75;
                tlpMain.RowStyles[6].Height = 0;
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                mdKeyboard.Visible = true;
                this.WindowState = FormWindowState.Maximized;
                tlpMain.RowStyles[6].SizeType = SizeType.Percent;
                tlpMain.RowStyles[5].Height = 35; //Процент % а не пиксели
                tlpMain.RowStyles[6].Height = 65; //Процент % а не пиксели
            }
        }
    }
}
