/*
 * Hosts a panel of maintenance actions, most of which forward straight to one shared
 * MethodsGodMode instance, while others start helper executables from the application folder.
 * Image compression runs asynchronously and reports the remaining count to its label through
 * Progress. The two renumbering handlers parse the start number first, then show a group picker,
 * and call ReNumeBarcode only when the picker returns OK. The settings export copies local
 * settings files into a timestamped folder, rewrites a localhost server name, zips that folder and
 * puts the archive on the clipboard.
 */
using LormeVan.BusinesLogic;
using LormeVan.Properties;
using LormeVan.UI;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan
{
    public partial class FGodMode : Form
    {
        /// <summary>
        /// Filled only when the SQL console is launched, from this process's own command line.
        /// </summary>
        private string[] args;

        public FGodMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One instance serves every handler, so any state it keeps lasts across button clicks for
        /// the life of the form.
        /// </summary>
        MethodsGodMode godMode = new MethodsGodMode();

        private void btnShowGoodsGroups_Click(object sender, EventArgs e)
        {
            godMode.ShowGoodsGroups();
        }

        private void btnRemoveRevokeDocs_Click(object sender, EventArgs e)
        {
            godMode.RemoveRevokeDocs();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            godMode.DeleteImage();
        }

        private void btnOpenConsole_Click(object sender, EventArgs e)
        {
            args = Environment.GetCommandLineArgs();

            // Element 0 of GetCommandLineArgs is this program's path, so Skip(1) forwards only the
            // real arguments; for example, app.exe -s db passes "-s db" to the console.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\Console.exe",
                args == null ? string.Empty : string.Join(" ", args.Skip(1)));
        }

        private void btnCompressImages_Click(object sender, EventArgs e)
        {
            CompressImage();
        }

        /// <summary>
        /// The original label text is saved before progress overwrites it, so it can be shown again
        /// with a completion marker once the await returns.
        /// </summary>
        private async void CompressImage()
        {
            string CurrentText = lblCompressImages.Text;

            // Progress is created on the UI thread, so its callback runs there and can update the
            // label directly.
            var progress = new Progress<int>(p =>
            {
                lblCompressImages.Text = $"Осталось сжать изображений: {p}";
            });
            await godMode.CompressImagesAsync(progress);
            lblCompressImages.Text = CurrentText + " [Завершено]";
        }

        private void pnlCodeBarcode_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnOpenPnlCodeBarcode_Click(object sender, EventArgs e)
        {
            // The panel starts hidden, so the first click shows it and the next click hides it
            // again.
            pnlCodeBarcode.Visible = !pnlCodeBarcode.Visible;
        }

        private void btnWeightBarcodeCode_Click(object sender, EventArgs e)
        {
            // Empty or non-numeric input returns without doing anything; MaxLength 5 keeps a
            // positive start number at 99999 or below.
            if (!int.TryParse(tbNumeration.Text, out int number))
            {
                return;
            }

            using (var form = new FDictionaryGroups(ECodeDataType.Any))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Passing true selects weight-barcode renumbering for the group IDs chosen in the
                // dialog.
                godMode.ReNumeBarcode(true, number, form.GroupsID);

                AppLogs.MessageLog($"Выполнено. {(sender as Button).Text}", ELogStatus.Information, true);
            }
        }

        private void btnCode_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(tbNumeration.Text, out int number))
            {
                return;
            }

            using (var form = new FDictionaryGroups(ECodeDataType.Any))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Passing false selects code renumbering, and the checkbox decides whether goods
                // with an empty barcode also get one.
                godMode.ReNumeBarcode(false, number, form.GroupsID, chbEan13.Checked);

                AppLogs.MessageLog($"Выполнена {(sender as Button).Text}", ELogStatus.Information, true);
            }
        }

        private void btnKudir_Click(object sender, EventArgs e)
        {
            godMode.InsertKudir();
        }

        private void btnDesignerRep_Click(object sender, EventArgs e)
        {
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\ReportEditor.exe");
        }

        private void btnOpenConverter_Click(object sender, EventArgs e)
        {
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\NortaDor.exe");
        }

        private void btnOpenConverter_Click_1(object sender, EventArgs e)
        {
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\NortaDor.exe");
        }

        private void btnCopySettings_Click(object sender, EventArgs e)
        {
            // All source settings files are read from this folder under common application data.
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MiDays\LormeVan\";

            string fileName = @"App.json";
            string fileSrc = strPath + fileName;

            string fileDevices = @"Devices.xml";
            string fileSrcDevices = strPath + fileDevices;

            string fileHotKeys = @"HotKeysManager.json";
            string fileSrcHotKeys = strPath + fileHotKeys;

            string fileHotKeysXML = @"HotKeysManager.xml";
            string fileSrcHotKeysXML = strPath + fileHotKeysXML;

            string filePrintManager = @"PrintManager_v2.xml";
            string fileSrcPrintManager = strPath + filePrintManager;

            // The folder name has one-second resolution, so two exports in the same second share a
            // folder, and File.Copy without overwrite throws on a second copy.
            string strPathFolder = strPath + @"\MiDaysUNO_CopyConfig\" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + @"\";
            Directory.CreateDirectory(strPathFolder);

            string strPathFile = strPathFolder + fileName;
            string strPathFileDevices = strPathFolder + fileDevices;
            string strPathFileHotKeys = strPathFolder + fileHotKeys;
            string strPathFileHotKeysXML = strPathFolder + fileHotKeysXML;
            string strPathFilePrintManager = strPathFolder + filePrintManager;

            if (File.Exists(fileSrcDevices))
            {
                File.Copy(fileSrcDevices, strPathFileDevices);
            }

            // The JSON hot-keys file is preferred, and the XML file is copied only when the JSON
            // file is absent.
            if (File.Exists(fileSrcHotKeys))
            {
                File.Copy(fileSrcHotKeys, strPathFileHotKeys);
            }
            else if (File.Exists(fileSrcHotKeysXML))
            {
                File.Copy(fileSrcHotKeysXML, strPathFileHotKeysXML);
            }

            if (File.Exists(fileSrcPrintManager))
            {
                File.Copy(fileSrcPrintManager, strPathFilePrintManager);
            }

            // App.json must exist, or ReadAllText throws after the folder and the other copies
            // have already been made.
            dynamic myData = JsonConvert.DeserializeObject(File.ReadAllText(fileSrc));
            foreach (var item in myData)
            {
                // Only the first property whose name contains ServerName is checked before the
                // loop breaks; with machine name PC01, "LocalHost\SQLEXPRESS" becomes
                // "PC01\sqlexpress" because the whole value is lowercased first.
                if (Convert.ToString(item.Name).Contains("ServerName"))
                {
                    if (item.Value.ToString().ToLower().Contains("localhost"))
                    {
                        item.Value = item.Value.ToString().ToLower().Replace("localhost", Environment.MachineName);
                    }
                    break;
                }
            }

            File.WriteAllText(strPathFile,
                JsonConvert.SerializeObject(myData, Formatting.Indented));

            // CreateFromDirectory throws if the target file exists, so any earlier temp archive is
            // deleted first. The archive is built in the temp folder so it is not inside the
            // folder being zipped.
            if (File.Exists(Path.GetTempPath() + "TeltaRexUNO_CopyConfig.zip"))
            {
                File.Delete(Path.GetTempPath() + "TeltaRexUNO_CopyConfig.zip");
            }

            ZipFile.CreateFromDirectory(strPathFolder, Path.GetTempPath() + "TeltaRexUNO_CopyConfig.zip");

            if (File.Exists(Path.GetTempPath() + "TeltaRexUNO_CopyConfig.zip"))
            {
                File.Copy(Path.GetTempPath() + "TeltaRexUNO_CopyConfig.zip", strPathFolder + "TeltaRexUNO_CopyConfig.zip");
            }

            var bytes = File.ReadAllBytes(strPathFolder + "TeltaRexUNO_CopyConfig.zip");

            // A file drop list lets the archive be pasted as a file in Explorer on another
            // machine.
            Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection() { strPathFolder + "TeltaRexUNO_CopyConfig.zip" });

            AppLogs.MessageLog($"Архив для переноса успешно создан. Путь к файлу [{strPathFolder}TeltaRexUNO_CopyConfig.zip]. Файл скопирован в буфер обмена",
                ELogStatus.Information, true);
        }
    }
}
