/*
 * Builds an ABC sales report and shows it in a grid and two pie charts. The goods-group and object
 * pickers store comma-joined IDs in fields. The apply button sends those IDs, the two optional
 * dates and the stock-display mode to the report query, binds the result to the grid and draws the
 * quantity and revenue charts. Row painting colors the category cells, and the export button
 * writes the last loaded list to an .xlsx file. The charts and the export both read salesData, so
 * they always show what the last apply returned.
 */
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxvaTo.ABCAnaliz
{
    public partial class fABC : Form
    {
        public fABC()
        {
            InitializeComponent();
            // Starting at index 0 gives the query a valid stock mode from the first click, with
            // the stock column hidden.
            cbRealQuantity.SelectedIndex = 0;
        }

        /// <summary>
        /// Result of the last apply; it stays null until the button is first pressed.
        /// </summary>
        TeltaRexBindingList<ABCAnaliz> salesData;
        /// <summary>
        /// Group IDs returned by the group dialog; empty until a choice is made and again after the
        /// X button clears it.
        /// </summary>
        string goodsGroups = string.Empty;
        string objects = string.Empty;

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The Checked flags come from the pickers' checkboxes and tell the query whether each
            // date bound is in use. SelectedIndex (0, 1 or 2) is passed as the stock-display mode.
            salesData = SreviceReportQueryManager.GetDataABC(dtpDateStart.Checked, dtpDateStart.Value, dtpDateEnd.Checked, dtpDateEnd.Value, objects, goodsGroups, cbRealQuantity.SelectedIndex);

            // With auto-generation off, only the designer's columns appear, filled through their
            // DataPropertyName.
            dgvReport.AutoGenerateColumns = false;
            // The grid is bound before the checks below, so a null or empty result clears the grid
            // while the charts keep their previous content.
            dgvReport.DataSource = salesData;
            

            // Both chart methods read the overall total from the first row, so they need at least
            // one row.
            if (salesData == null) return;
            if (!salesData.Any()) return;

            GetChartPriceOut();
            GetChartQuantity();

            // Index 0 hides the current-stock column; indexes 1 and 2 show it.
            switch (cbRealQuantity.SelectedIndex)
            {
                case 0:
                    dgvReport.Columns["colRealQuantity"].Visible = false;
                    break;
                case 1:
                case 2:
                    dgvReport.Columns["colRealQuantity"].Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Sums each category's fractional share and scales it to a percentage. For example, A rows
        /// with 0.5 and 0.3 give 80, labelled "A (80.00%)". Ordering by descending category string
        /// adds the points as C, B, A.
        /// </summary>
        private void GetChartQuantity()
        {
            var groupedData = salesData
            .GroupBy(sale => sale.AbcQuantity)
            .Select(group => new
            {
                Category = group.Key,
                Count = group.Count(),
                TotalPercent = group.Sum(sale => sale.PercentFromSalesQuantity) * 100,
                
                total = group.Sum(x => x.SalesQuantity)
            })
            .OrderByDescending(item => item.Category);

            // Clearing and re-adding the series stops repeated applies from stacking points, and
            // it also drops the designer's Series1.
            chartQuantity.Series.Clear();
            chartQuantity.Series.Add("ABC Analysis");
            // This chart is a doughnut, while the revenue chart is a plain pie.
            chartQuantity.Series["ABC Analysis"].ChartType = SeriesChartType.Doughnut;

            foreach (var item in groupedData)
            {
                chartQuantity.Series["ABC Analysis"].Points.AddXY(item.Category, item.TotalPercent);

                string label = string.Format("{0} ({1:N2}%)", item.Category, item.TotalPercent);

                // Last() is the point AddXY just appended, so the label and legend attach to the
                // current category.
                var point = chartQuantity.Series["ABC Analysis"].Points.Last();
                point.Label = label;
                // The legend shows the summed sales quantity with three decimals, while the slice
                // label shows the percentage.
                point.LegendText = string.Format("{0} ({1:N3})", item.Category, item.total);

                // Any category other than A, B or C keeps the chart's palette color.
                switch (item.Category)
                {
                    case "A":
                        point.Color = Color.Red;
                        break;
                    case "B":
                        point.Color = Color.Green;
                        break;
                    case "C":
                        point.Color = Color.Blue;
                        break;
                }
            }
            chartQuantity.Titles.Clear();
            chartQuantity.Titles.Add("По проданным количествам");
            // The second title takes the overall quantity total from the first row.
            chartQuantity.Titles.Add(string.Format("Всего продано: {0:N3}", salesData.FirstOrDefault().AllSalesQuantity));

            var titles = chartQuantity.Titles;
            titles[0].Font = new Font("Arial", 14, FontStyle.Bold);
            titles[0].ForeColor = Color.DarkBlue;
            // These custom properties place labels outside the slices with thin black connector
            // lines.
            chartQuantity.Series["ABC Analysis"]["PieLabelStyle"] = "Outside";
            chartQuantity.Series["ABC Analysis"]["PieLineColor"] = "Black";
            chartQuantity.Series["ABC Analysis"]["PieLabelRadialLineSize"] = "1";
            chartQuantity.Series["ABC Analysis"]["PieDrawingStyle"] = "Default";
            chartQuantity.ChartAreas[0].Area3DStyle.Enable3D = true;
            chartQuantity.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        }
        /// <summary>
        /// Same procedure as the quantity chart, applied to revenue: it groups by AbcSalesPriceOut,
        /// sums revenue shares and formats totals with two decimals.
        /// </summary>
        private void GetChartPriceOut()
        {
            var groupedData = salesData
            .GroupBy(sale => sale.AbcSalesPriceOut)
            .Select(group => new
            {
                Category = group.Key,
                Count = group.Count(),
                TotalPercent = group.Sum(sale => sale.PercentFromSalesPriceOut) * 100,
                total = group.Sum(x => x.SalesPriceOut)
            })
            .OrderByDescending(item => item.Category);

            chartTotal.Series.Clear();
            chartTotal.Series.Add("ABC Analysis");
            chartTotal.Series["ABC Analysis"].ChartType = SeriesChartType.Pie;

            foreach (var item in groupedData)
            {
                chartTotal.Series["ABC Analysis"].Points.AddXY(item.Category, item.TotalPercent);

                string label = string.Format("{0} ({1:N2}%)", item.Category, item.TotalPercent);

                var point = chartTotal.Series["ABC Analysis"].Points.Last();
                point.Label = label;
                point.LegendText = string.Format("{0} ({1:N2})", item.Category, item.total);
                switch (item.Category)
                {
                    case "A":
                        point.Color = Color.Red;
                        break;
                    case "B":
                        point.Color = Color.Green;
                        break;
                    case "C":
                        point.Color = Color.Blue;
                        break;
                }
            }
            chartTotal.Titles.Clear();
            chartTotal.Titles.Add("По сумме выручки");
            // The overall revenue total is read from the first row.
            chartTotal.Titles.Add(string.Format("Всего продано: {0:N2}", salesData.FirstOrDefault().AllSalesPriceOut));

            var titles = chartTotal.Titles;
            titles[0].Font = new Font("Arial", 14, FontStyle.Bold);
            titles[0].ForeColor = Color.DarkBlue;
            chartTotal.Series["ABC Analysis"]["PieLabelStyle"] = "Outside";
            chartTotal.Series["ABC Analysis"]["PieLineColor"] = "Black";
            chartTotal.Series["ABC Analysis"]["PieLabelRadialLineSize"] = "1";
            chartTotal.Series["ABC Analysis"]["PieDrawingStyle"] = "Default";
            chartTotal.ChartAreas[0].Area3DStyle.Enable3D = true;
            chartTotal.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        }

        /// <summary>
        /// Runs each time a row is painted. It indexes the bound list by the grid row index, so it
        /// relies on the grid rows staying in list order. Each category cell gets a red, green or
        /// blue background behind the white text set in the designer.
        /// </summary>
        private void dgvReport_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var data = (ABCAnaliz)((IBindingList)dgvReport.DataSource)[e.RowIndex];
            if (data.AbcQuantity == "A")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcQuantity"].Style.BackColor = Color.Red;
            }
            else if (data.AbcQuantity == "B")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcQuantity"].Style.BackColor = Color.Green;
            }
            else if (data.AbcQuantity == "C")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcQuantity"].Style.BackColor = Color.Blue;
            }

            if (data.AbcSalesPriceOut == "A")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcSalesPriceOut"].Style.BackColor = Color.Red;
            }
            else if (data.AbcSalesPriceOut == "B")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcSalesPriceOut"].Style.BackColor = Color.Green;
            }
            else if (data.AbcSalesPriceOut == "C")
            {
                dgvReport.Rows[e.RowIndex].Cells["AbcSalesPriceOut"].Style.BackColor = Color.Blue;
            }
        }

        private void bsaGoodsGroups_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current ID string as its starting selection. The field and
            // the text box change only when the user confirms with OK.
            using (var form = new FDictionaryGroups(ECodeDataType.GoodsGroups, goodsGroups, false))
            {
                if (form.ShowDialog() != DialogResult.OK) return;
                goodsGroups = form.GroupsID;
                ktbGoodsGroups.Text = form.GroupsName;
            }
        }

        private void bsaRemoveGoodsGroups_Click(object sender, EventArgs e)
        {
            goodsGroups = string.Empty;
            ktbGoodsGroups.Text = "";
        }
        private void bsaObject_Click(object sender, EventArgs e)
        {
            LormeVan.BusinesLogic.Object_v3.GetObjects();
            using (var form = new FDictionary("", "", false))
            {
                form.TypeData = 4;
                form.TypeChange = 5;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;

                // Each selected ID is joined with commas, so IDs 3 and 7 become "3,7". The text
                // box shows the matching display names.
                objects = string.Join(",", form.selectedItems.Select(o => o.ID));
                ktbObject.Text = string.Join(",", form.selectedItems.Select(o => o.DisplayName));
            }
        }

        private void bsaRemoveObjects_Click(object sender, EventArgs e)
        {
            // Clears both the stored IDs and the visible text so the next apply sends an empty
            // object string.
            objects = string.Empty;
            ktbObject.Text = "";
        }
        private void tsbImportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (salesData == null) return;
                if (!salesData.Any()) return;

                using (var workbook = new XLWorkbook())
                {
                    var worksheet = workbook.Worksheets.Add("Sheet1");
                    // Each property of the row type gets column i+1. A header is written only when
                    // a grid column has exactly that property's name, but values are written for
                    // every property either way.
                    var properties = typeof(ABCAnaliz).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        var propertyName = properties[i].Name;
                        if (dgvReport.Columns[propertyName] != null)
                        {
                            worksheet.Cell(1, i + 1).Value = dgvReport.Columns[propertyName].HeaderText;
                        }
                    }
                    // Row 1 holds the headers, so data starts at row 2, one row per list item.
                    int rowIndex = 2;
                    foreach (var sale in salesData)
                    {
                        for (int i = 0; i < properties.Length; i++)
                        {
                            worksheet.Cell(rowIndex, i + 1).Value = properties[i].GetValue(sale);
                        }
                        rowIndex++;
                    }
                    // The workbook is built before the dialog opens. Cancelling returns without
                    // saving, and the using block still disposes the workbook.
                    var saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "(*.xlsx)|*.xlsx";
                    if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                    var fileUrl = saveFileDialog.FileName;
                    workbook.SaveAs(fileUrl);

                    AppLogs.MessageLog("Файл отчёта успешно сохранён.\n" + fileUrl, ELogStatus.Information, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from reflection, ClosedXML or the file save, is logged and shown to
                // the user instead of propagating.
                AppLogs.MessageLog(ex, "Возникла проблема при сохранении отчета. Обратитесь к специалисту.", ELogStatus.Error, true, true);
            }
        }
    }
}
