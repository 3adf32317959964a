using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LormeVan.Components
{
    /// <summary>
    /// Плитка быстрого отчёта с диаграммой: заголовок с кнопкой обновления и панель (TableLayoutPanel)
    /// с диаграммой chart1 (одна область, одна легенда, один ряд) и надписью "Нет данных".
    /// </summary>
    public class InfoPanelDiagram : UserControl
    {
        private readonly Label lblTopInfo = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font("Century Gothic", 11F, FontStyle.Bold) };
        private readonly Button btnRefresh = new Button { Dock = DockStyle.Right, Width = 28, Text = "⟳", FlatStyle = FlatStyle.Flat };
        private readonly TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
        private readonly Label lblNoData = new Label { Dock = DockStyle.Fill, Text = "Нет данных", TextAlign = ContentAlignment.MiddleCenter, Visible = false };
        private readonly Label lblLoading = new Label { Dock = DockStyle.Fill, Text = "Загрузка...", TextAlign = ContentAlignment.MiddleCenter, Visible = false };

        public Chart chart1 = new Chart { Dock = DockStyle.Fill };

        public event EventHandler btnRefreshClick;
        public event EventHandler lblTopInfoDoubleClick;

        public string LabelTopInfo { get => lblTopInfo.Text; set => lblTopInfo.Text = value; }

        public string ButtonRefreshName { get => btnRefresh.Name; set => btnRefresh.Name = value; }

        /// <summary>
        /// Диаграмма, которую построил вызывающий (показывается chart1 панели).
        /// </summary>
        public Chart ChartInfo { get; set; }

        public bool IsVisibleNoData { get => lblNoData.Visible; set { lblNoData.Visible = value; chart1.Visible = !value; } }

        public bool IsLoading { get => lblLoading.Visible; set { lblLoading.Visible = value; if (value) lblLoading.BringToFront(); } }

        public InfoPanelDiagram()
        {
            Size = new Size(360, 260);
            Margin = new Padding(6);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            // The callers fill the first area and series of chart1 (ChartAreas[0], Series[0]).
            chart1.ChartAreas.Add(new ChartArea());
            chart1.Legends.Add(new Legend());
            chart1.Series.Add(new Series());
            tlpMain.Controls.Add(chart1, 0, 0);
            tlpMain.Controls.Add(lblNoData, 0, 1);
            Controls.Add(tlpMain);
            Controls.Add(lblLoading);
            lblTopInfo.Controls.Add(btnRefresh);
            Controls.Add(lblTopInfo);
            btnRefresh.Click += (s, e) => btnRefreshClick?.Invoke(this, e);
            lblTopInfo.DoubleClick += (s, e) => lblTopInfoDoubleClick?.Invoke(this, e);
        }
    }
}
