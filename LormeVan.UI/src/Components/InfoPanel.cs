using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.Components
{
    /// <summary>
    /// Плитка быстрого отчёта стартовой страницы: заголовок, главное значение, три строки под ним
    /// и кнопка обновления. Preparing раскладывает значения первой строки отчёта по порядку колонок.
    /// </summary>
    public class InfoPanel : UserControl
    {
        protected readonly Label lblTopInfo = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font("Century Gothic", 11F, FontStyle.Bold) };
        private readonly Label lblCenterInfo = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Century Gothic", 20F) };
        private readonly Label lblBottomInfo1 = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private readonly Label lblBottomInfo2 = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private readonly Label lblBottomInfo3 = new Label { Dock = DockStyle.Bottom, Height = 20 };
        protected readonly Button btnRefresh = new Button { Dock = DockStyle.Right, Width = 28, Text = "⟳", FlatStyle = FlatStyle.Flat };
        protected readonly Label lblLoading = new Label { Dock = DockStyle.Fill, Text = "Загрузка...", TextAlign = ContentAlignment.MiddleCenter, Visible = false };

        public event EventHandler btnRefreshClick;
        public event EventHandler lblTopInfoDoubleClick;

        public string LabelTopInfo { get => lblTopInfo.Text; set => lblTopInfo.Text = value; }
        public string LabelCenterInfo { get => lblCenterInfo.Text; set => lblCenterInfo.Text = value; }
        public string LabelBottomInfo1 { get => lblBottomInfo1.Text; set => lblBottomInfo1.Text = value; }
        public string LabelBottomInfo2 { get => lblBottomInfo2.Text; set => lblBottomInfo2.Text = value; }
        public string LabelBottomInfo3 { get => lblBottomInfo3.Text; set => lblBottomInfo3.Text = value; }

        /// <summary>
        /// Номер картинки плитки (картинок в программе нет: номер только хранится).
        /// </summary>
        public int IdPictureInfo1 { get; set; }

        public string ButtonRefreshName { get => btnRefresh.Name; set => btnRefresh.Name = value; }

        /// <summary>
        /// Пока идёт загрузка, вместо значений показывается "Загрузка...".
        /// </summary>
        public bool IsLoading
        {
            get => lblLoading.Visible;
            set { lblLoading.Visible = value; lblLoading.BringToFront(); if (!value) lblCenterInfo.BringToFront(); }
        }

        public InfoPanel()
        {
            Size = new Size(260, 160);
            Margin = new Padding(6);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblCenterInfo);
            Controls.Add(lblLoading);
            Controls.Add(lblBottomInfo3);
            Controls.Add(lblBottomInfo2);
            Controls.Add(lblBottomInfo1);
            lblTopInfo.Controls.Add(btnRefresh);
            Controls.Add(lblTopInfo);
            btnRefresh.Click += (s, e) => btnRefreshClick?.Invoke(this, e);
            lblTopInfo.DoubleClick += (s, e) => lblTopInfoDoubleClick?.Invoke(this, e);
        }

        /// <summary>
        /// Значения первой строки отчёта по порядку колонок: главное, три нижние строки, номер картинки.
        /// </summary>
        public void Preparing(string[] data)
        {
            LabelCenterInfo = data.Length > 0 ? data[0] : string.Empty;
            LabelBottomInfo1 = data.Length > 1 ? data[1] : string.Empty;
            LabelBottomInfo2 = data.Length > 2 ? data[2] : string.Empty;
            LabelBottomInfo3 = data.Length > 3 ? data[3] : string.Empty;
            IdPictureInfo1 = data.Length > 4 && int.TryParse(data[4], out int id) ? id : 0;
        }
    }
}
