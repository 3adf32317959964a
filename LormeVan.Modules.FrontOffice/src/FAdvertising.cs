using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Реклама на экране покупателя: файлы папки Media (Paths.GetPathMedia), которые экран покупателя (FDisplayClient)
    /// показывает рядом с продажей и в простое. Картинки (jpg, jpeg, png) и видео (avi, wmv) добавляются копией в папку
    /// и удаляются из неё вместе с уменьшенной копией (small_).
    /// </summary>
    public class FAdvertising : Form
    {
        private static readonly string[] Extensions = { ".jpg", ".jpeg", ".png", ".avi", ".wmv" };
        private readonly ListBox lbMedia = new ListBox { Dock = DockStyle.Fill, Name = "lbMedia" };

        public FAdvertising()
        {
            Text = "Реклама";
            StartPosition = FormStartPosition.CenterParent;
            Width = 600;
            Height = 400;
            var tsMain = new ToolStrip();
            tsMain.Items.Add("Добавить", null, (s, e) =>
            {
                using (var ofd = new OpenFileDialog { Multiselect = true, Filter = "Медиа|*.jpg;*.jpeg;*.png;*.avi;*.wmv" })
                {
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                        AddFiles(ofd.FileNames);
                }
            });
            tsMain.Items.Add("Удалить", null, (s, e) => RemoveFile(lbMedia.SelectedItem as string));
            Controls.Add(lbMedia);
            Controls.Add(tsMain);
            Load += (s, e) => RefreshList();
        }

        private void RefreshList()
        {
            lbMedia.DataSource = Directory.GetFiles(Paths.GetPathMedia)
                .Where(f => !Path.GetFileName(f).StartsWith("small_") && Extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Select(Path.GetFileName).OrderBy(f => f).ToList();
        }

        private void AddFiles(string[] files)
        {
            foreach (string file in files)
            {
                if (!Extensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                {
                    AppLogs.MessageLog($"Файл [{Path.GetFileName(file)}] не картинка и не видео (jpg, jpeg, png, avi, wmv).", ELogStatus.Error, true);
                    continue;
                }
                File.Copy(file, Paths.GetPathMedia + Path.GetFileName(file), true);
            }
            RefreshList();
        }

        private void RemoveFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            File.Delete(Paths.GetPathMedia + fileName);
            File.Delete(Paths.GetPathMedia + "small_" + fileName);
            RefreshList();
        }
    }
}
