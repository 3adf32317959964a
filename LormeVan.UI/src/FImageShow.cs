using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Просмотр картинки (товара) в отдельном окне; Escape или щелчок закрывают окно.
    /// </summary>
    public class FImageShow : Form
    {
        public FImageShow(Image image)
        {
            Text = "Просмотр изображения";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            KeyPreview = true;
            ClientSize = new Size(640, 480);
            PictureBox pbImage = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = image };
            pbImage.Click += (s, e) => Close();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            Controls.Add(pbImage);
        }
    }
}
