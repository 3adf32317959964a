/*
 * Shows a start screen of quick-report panels in a scrolling flow panel over a background image,
 * and refreshes them on a timer or on demand. The constructor localizes the text and restores the
 * saved object id, decimal count and background image. Load then adds one panel per QuickReport,
 * either a text InfoPanel or an InfoPanelDiagram, and starts the timer. Every later refresh finds
 * its panel again in flpInformation.Controls by the report's Name. Data is fetched on background
 * tasks and written to controls after each await resumes on the UI thread. Changes made in the
 * options dialog or the image menu are saved through Serializing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Components;
using LormeVan.Resources;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using LormeVan.Modules.TelraTix;
using System.Diagnostics;
using LormeVan.Properties;
using LormeVan.BusinesLogic.API;

namespace LormeVan
{
    public partial class FStartScreen : Form
    {
        #region Переменные

        /// <summary>
        /// Object id that replaces "[paramObject]" in diagram queries and is passed to
        /// QuickReport.GetData; it stays 0 until Deserializing or the options dialog sets it.
        /// </summary>
        int objectId;

        /// <summary>
        /// Decimal count passed to QuickReport.GetData; it starts at 2 and can be replaced by saved
        /// settings or the options dialog.
        /// </summary>
        int numberOfDecimal = 2;

        /// <summary>
        /// Background image path that gets saved; null or blank means ChangeImage falls back to the
        /// default file under Media.
        /// </summary>
        string pathImage;

        #endregion

        public FStartScreen()
        {
            InitializeComponent();

            // Localized text is applied after InitializeComponent so it overwrites the designer's
            // literal strings; Deserializing then runs before Load, so objectId and
            // numberOfDecimal are set before any panel is filled.
            TranslateUI();

            // Десериализация
            Deserializing();
        }

        #region ----- Events -----

        /// <summary>
        /// Локализация интерфейса
        /// </summary>
        private void TranslateUI()
        {
            Text = Lang.Обзор;
            btnTelraTix.Text = Lang.Приёмка;
            llTelegram.Text = Lang.МыВTelegramНовости;

            lblStep1.Text = Lang.НачнитеССозданияТоваровИУслугНазначьтеНаНихПродажныеЦены;
            lblStep2.Text = Lang.СделайтеПриходТоваровУкажитеЦеныИКоличестваПоступившегоТовара;
            lblStep3.Text = Lang.ОформляйтеПокупкиКлиентовПростоИБыстроВМагазине;
            lblStep4.Text = Lang.ИспользуйтеОтчетыПродажиПриходыКоличествоТоваровДляАнализаРаботы;
        }

        #region --- Formex ---

        protected override CreateParams CreateParams
        {
            get
            {
                var parms = base.CreateParams;
                // ORs one extended window style bit onto the base parameters; the result takes
                // effect when the form's window handle is created.
                parms.ExStyle |= 0x02000000;
                return parms;
            }
        }

        /// <summary>
        /// Builds one panel per QuickReport.All entry, in that order. The panel's Name is the
        /// report's Name, so later lookups by flpInformation.Controls[item.Name] find it. Every
        /// label starts with the "updating data" text until the first refresh.
        /// </summary>
        private void AddInfoPanel()
        {
            foreach (QuickReport item in QuickReport.All)
            {
                if (item.Diagram is null)
                {
                    InfoPanel info = new InfoPanel()
                    {
                        Name = item.Name,
                        ButtonRefreshName = $"btnRefresh{item.Name}",
                        LabelTopInfo = item.DisplayName,
                        LabelCenterInfo = Lang.ОбновлениеДанных,
                        LabelBottomInfo1 = Lang.ОбновлениеДанных,
                        LabelBottomInfo2 = Lang.ОбновлениеДанных,
                        LabelBottomInfo3 = Lang.ОбновлениеДанных,
                    };
                    info.btnRefreshClick += new EventHandler(InfoPanel_btnRefreshClick);
                    info.lblTopInfoDoubleClick += InfoPanel_lblTopInfoDoubleClick;
                    flpInformation.Controls.Add(info);
                }
                else
                {
                    InfoPanelDiagram info = new InfoPanelDiagram()
                    {
                        Name = item.Name,
                        ButtonRefreshName = $"btnRefresh{item.Name}",
                        LabelTopInfo = item.DisplayName
                    };
                    info.btnRefreshClick += new EventHandler(InfoPanelDiagram_btnRefreshClick);
                    info.lblTopInfoDoubleClick += InfoPanel_lblTopInfoDoubleClick;

                    // Puts diagram panels into their waiting state: each Label inside the panel's
                    // TableLayoutPanel takes a single row, becomes visible and shows the updating
                    // text.
                    foreach (Control control in info.Controls)
                    {
                        if (control is TableLayoutPanel tlp)
                        {
                            foreach (Control controlChart in control.Controls)
                            {
                                if (controlChart is Label lbl)
                                {
                                    tlp.SetRowSpan(lbl, 1);
                                    controlChart.Visible = true;
                                    controlChart.Text = Lang.ОбновлениеДанных;
                                }
                            }
                        }
                    }
                    flpInformation.Controls.Add(info);
                }
               
            }
        } 

        /// <summary>
        /// Replace removes every occurrence of the prefix, so "btnRefreshSales" yields "Sales"; the
        /// name then picks the report in RefreshData or RefreshDataDiagram.
        /// </summary>
        private void InfoPanel_btnRefreshClick(object sender, EventArgs e) => RefreshData((sender as Button).Name.Replace("btnRefresh", ""));

        private void InfoPanelDiagram_btnRefreshClick(object sender, EventArgs e) => RefreshDataDiagram((sender as Button).Name.Replace("btnRefresh", ""));

        private void FStartScreen_Load(object sender, EventArgs e)
        {
            AddInfoPanel();
            // Starts the refresh timer only after the panels exist; the first tick comes after the
            // designer's 5000 ms interval.
            tStartScreen.Enabled = true;

            // The second-hand setting overrides the front mode, sets a fixed title and is the only
            // path that shows the btnTelraTix button.
            if(CurrentSettings_v2.IsSecondHand)
            {
                lblName.Text = "в Секонд Хенде";
                btnTelraTix.Visible = true;
            }
            else
            {
                // Any FrontMode value other than the three listed falls to the default store
                // title.
                switch ((EFrontMode)CurrentSettings_v2.FrontMode)
                {
                    case EFrontMode.AtGame:
                        lblName.Text = Lang.НаИгре;
                        break;
                    case EFrontMode.Delivery:
                        lblName.Text = Lang.НаДоставке;
                        break;
                    case EFrontMode.Restaurant:
                        lblName.Text = Lang.ВРесторане;
                        break;
                    default:
                        lblName.Text = Lang.ВМагазине;
                        break;
                }
            }

            // Можно сделать кастомное название магазина
            string appName = CurrentSettings_v2.ToSetting("AppNameSplashScreen");
            // Turns both a literal backslash-n sequence and a real newline into spaces, so
            // "My\nShop" becomes "My Shop" on the single-line title.
            appName = appName.Replace("\\n", " ").Replace("\n", " ");

            // A non-blank custom name replaces the mode title chosen above.
            if (!String.IsNullOrWhiteSpace(appName))
            {
                lblName.Text = appName;
            }

            // Изборетная секретная реализация)
            var specialDate = new DateTime(2020, 04, 1);
            // When today's month and day equal those of specialDate, the title is reversed
            // character by character; for example, "ABC" becomes "CBA". The year is ignored.
            if(DateTime.Now.Month == specialDate.Month)
                if(DateTime.Now.Day == specialDate.Day)
                    lblName.Text = new string(lblName.Text.Reverse().ToArray());
        }
        #endregion

        /// <summary>
        /// Refreshes every quick report on the timer. If a form named "FShopStatic" is open, the
        /// text reports still fetch data but their panels are not updated, and the diagram reports
        /// are skipped completely. The interval is then reset from RefreshQuickReports minutes.
        /// </summary>
        private async void tStartScreen_Tick(object sender, EventArgs e)
        {
            try
            {
                bool refreshData = false;
                foreach(Form form in Application.OpenForms)
                    if (form.Name == "FShopStatic")
                    {
                        // Minutes are converted to milliseconds; for example, RefreshQuickReports
                        // = 5 gives 5 * 60 * 1000 = 300000 ms.
                        tStartScreen.Interval = CurrentSettings_v2.RefreshQuickReports * 60 * 1000;
                        refreshData = true;
                        break;
                    }

                // These locals are shared by every report in the loop; each GetData call
                // overwrites them through its out parameters.
                var CenterInfo = String.Empty;
                var BottomInfo = String.Empty;
                var BottomInfo2 = String.Empty;
                var BottomInfo3 = String.Empty;
                int idPictureInfo1 = 0;
                foreach (QuickReport item in QuickReport.All)
                {
                    if (item.Diagram is null)
                    {
                        // GetData runs on a separate long-running task so the UI thread is free
                        // during the query; the await resumes on the UI thread before any control
                        // is touched.
                        await Task.Factory.StartNew(() =>
                        {
                            item.GetData(objectId, numberOfDecimal, out CenterInfo, out BottomInfo, out BottomInfo2, out BottomInfo3, out idPictureInfo1);
                        }, TaskCreationOptions.LongRunning);

                        // The cast of a missing control gives null, which the check below turns
                        // into skipping that report.
                        var panel = (InfoPanel)flpInformation.Controls[item.Name];
                        if (panel != null)
                        {
                            if (refreshData == false)
                            {
                                panel.LabelCenterInfo = CenterInfo;
                                panel.LabelBottomInfo1 = BottomInfo;
                                panel.LabelBottomInfo2 = BottomInfo2;
                                panel.LabelBottomInfo3 = BottomInfo3;
                                panel.IdPictureInfo1 = idPictureInfo1;
                                (flpInformation.Controls[item.Name] as InfoPanel).Refresh();
                            }
                        }
                    }
                    else
                    {
                        // Diagram reports are skipped while the FShopStatic form is open, so no
                        // query runs for them.
                        if (refreshData) continue;
                        DataTable dt = new DataTable();
                        await Task.Factory.StartNew(() => { GetDataDiagram(item.Query, out dt); }, TaskCreationOptions.LongRunning);

                        // A null table means GetDataDiagram caught a SqlException. Returning here,
                        // or on a missing panel below, ends the whole tick: later reports are not
                        // refreshed and the interval reset at the end does not run.
                        if (dt == null) return;

                        InfoPanelDiagram panel = (InfoPanelDiagram)flpInformation.Controls[item.Name];

                        if (panel == null) return;

                        // With rows, the chart is rebuilt. With zero rows, the chart is hidden and
                        // the label shows the "no data" text, each taking a single row.
                        if (dt.Rows.Count != 0) BuildDiagram(item.Diagram, dt, panel);
                        else
                        {
                            foreach (Control control in panel.Controls)
                            {
                                if (control is TableLayoutPanel tlp)
                                {
                                    foreach (Control controlChart in control.Controls)
                                    {
                                        if (controlChart is Chart chart)
                                        {
                                            controlChart.Visible = false;
                                            tlp.SetRowSpan(chart, 1);
                                        }
                                        else if (controlChart is Label lbl)
                                        {
                                            tlp.SetRowSpan(lbl, 1);
                                            controlChart.Visible = true;
                                            controlChart.Text = Lang.НетДанныхДляОтображения;
                                        }
                                    }
                                }
                            }
                        }

                        (flpInformation.Controls[item.Name] as InfoPanelDiagram).Refresh();
                    }
                }

                // Every tick that completes sets the interval from the settings, so only the first
                // tick uses the designer's 5000 ms.
                tStartScreen.Interval = CurrentSettings_v2.RefreshQuickReports * 60 * 1000;
            }
            catch (Exception ex)
            {
                // Any exception from the tick is logged as a warning and does not reach the timer.
                AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах по времени", ELogStatus.Warning, false, false);
            }
        }

        /// <summary>
        /// Refreshes one text report when its button is clicked. It fetches the values, updates the
        /// panel, then builds two markdown messages from the title and values and sends each
        /// through Telegram_api and MAX_api.
        /// </summary>
        private async void RefreshData(string name)
        {
            var CenterInfo = String.Empty;
            var BottomInfo = String.Empty;
            var BottomInfo2 = String.Empty;
            var BottomInfo3 = String.Empty;
            int idPictureInfo1 = 0;

            // Only a report with the given name and no Diagram matches; a diagram report or an
            // unknown name leaves the method at once.
            var item = QuickReport.All.FirstOrDefault(q => q.Name == name && q.Diagram == null);
            if (item is null)
                return;

            await Task.Factory.StartNew(() => { item.GetData(objectId, numberOfDecimal, out CenterInfo, out BottomInfo, out BottomInfo2, out BottomInfo3, out idPictureInfo1); }, TaskCreationOptions.LongRunning);
            var panel = (InfoPanel)flpInformation.Controls[item.Name];
            panel.LabelCenterInfo = CenterInfo;
            panel.LabelBottomInfo1 = BottomInfo;
            panel.LabelBottomInfo2 = BottomInfo2;
            panel.LabelBottomInfo3 = BottomInfo3;
            panel.IdPictureInfo1 = idPictureInfo1;
            (flpInformation.Controls[item.Name] as InfoPanel).Refresh();

            StringBuilder mdTelegram = new StringBuilder();
            StringBuilder mdMax = new StringBuilder();

            // The MAX_api message puts the title in double asterisks and each non-blank value in
            // backticks, indented by two spaces.
            mdMax.AppendLine("✅ **" + (flpInformation.Controls[item.Name] as InfoPanel).LabelTopInfo + "**");



            if (!String.IsNullOrWhiteSpace(CenterInfo)) AppendIndented(mdMax, "`" + CenterInfo + "`");
            if (!String.IsNullOrWhiteSpace(BottomInfo)) AppendIndented(mdMax, "`" + BottomInfo + "`");
            if (!String.IsNullOrWhiteSpace(BottomInfo2)) AppendIndented(mdMax, "`" + BottomInfo2 + "`");
            if (!String.IsNullOrWhiteSpace(BottomInfo3)) AppendIndented(mdMax, "`" + BottomInfo3 + "`");


            // The Telegram_api message puts the title in single asterisks and the values inside
            // one code fence.
            mdTelegram.AppendLine("✅ *" + (flpInformation.Controls[item.Name] as InfoPanel).LabelTopInfo + "*");
            mdTelegram.AppendLine("```");

            AppendIndented(mdTelegram, CenterInfo);
            AppendIndented(mdTelegram, BottomInfo);
            AppendIndented(mdTelegram, BottomInfo2);
            // The closing fence is joined to BottomInfo3, so it is still written when BottomInfo3
            // is empty; in that case the line is just "  ```".
            AppendIndented(mdTelegram, BottomInfo3 + "```");


            mdMax.AppendLine();
            mdTelegram.AppendLine();

            // Each message is sent twice, once with the last argument false and once with it true.
            Telegram_api.SendMessage(mdTelegram.ToString(), "", true, false);
            MAX_api.SendMessage(mdMax.ToString(), "", true, false);

            Telegram_api.SendMessage(mdTelegram.ToString(), "", true, true);
            MAX_api.SendMessage(mdMax.ToString(), "", true, true);
        }

        /// <summary>
        /// Adds text one line at a time with a two-space indent. Blank text adds nothing. Input
        /// lines may end in CRLF or LF, and empty lines become bare newlines; for example, "a\n\nb"
        /// gives "  a", an empty line and "  b".
        /// </summary>
        private void AppendIndented(StringBuilder sb, string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;

            foreach (var line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                // Only truly empty lines skip the indent; a line of spaces is indented like any
                // other.
                if (string.IsNullOrEmpty(line))
                {
                    sb.AppendLine();
                }
                else
                {
                    sb.AppendLine("  " + line);
                }
            }
        }

        /// <summary>
        /// Refreshes one diagram report when its button is clicked. It follows the same query,
        /// chart and no-data steps as the timer, but without the FShopStatic check.
        /// </summary>
        private async void RefreshDataDiagram(string name)
        {
            var item = QuickReport.All.FirstOrDefault(q => q.Name == name && q.Diagram != null);
            if (item is null) return;

            DataTable dt = new DataTable();
            await Task.Factory.StartNew(() => { GetDataDiagram(item.Query, out dt); }, TaskCreationOptions.LongRunning);
            // A null table means the query failed and the error was already logged, so the panel
            // keeps its previous content.
            if (dt == null) return;

            InfoPanelDiagram panel = (InfoPanelDiagram)flpInformation.Controls[item.Name];

            if (dt.Rows.Count != 0) BuildDiagram(item.Diagram, dt, panel);
            else
            {
                foreach (Control control in panel.Controls)
                {
                    if (control is TableLayoutPanel tlp)
                    {
                        foreach (Control controlChart in control.Controls)
                        {
                            if (controlChart is Chart chart)
                            {
                                controlChart.Visible = false;
                                tlp.SetRowSpan(chart, 1);
                            }
                            else if (controlChart is Label lbl)
                            {
                                tlp.SetRowSpan(lbl, 1);
                                controlChart.Visible = true;
                                controlChart.Text = Lang.НетДанныхДляОтображения;
                            }
                        }
                    }
                }
            }

            (flpInformation.Controls[item.Name] as InfoPanelDiagram).Refresh();
        }

        /// <summary>
        /// Shows the panel's existing Chart, spanning two rows, and hides its labels. It then sets
        /// up series 0 and chart area 0 from the Diagram settings and binds the table. Errors are
        /// logged instead of thrown.
        /// </summary>
        private void BuildDiagram(Diagram Diagram, DataTable dt, InfoPanelDiagram infoPanelDiagram)
        {
            try
            {
                // Stays a detached chart unless the loop below finds a Chart inside the panel's
                // TableLayoutPanel.
                Chart chart = new Chart();

                foreach (Control control in infoPanelDiagram.Controls)
                {
                    if (control is TableLayoutPanel tlp)
                    {
                        foreach (Control controlChart in control.Controls)
                        {
                            if (controlChart is Chart chartCtrl)
                            {
                                tlp.SetRowSpan(chartCtrl, 2);
                                chartCtrl.Visible = true;

                                chart = (Chart)chartCtrl;
                            }
                            else if (controlChart is Label lbl)
                            {
                                controlChart.Visible = false;
                            }
                        }
                    }
                }


                // If the string does not parse, TryParse leaves the enum's zero value; the same
                // holds for the palette below.
                Enum.TryParse(Diagram.ChartType, out SeriesChartType chartType);

                chart.Series[0].Name = Diagram.LegendText;
                chart.Series[0].ChartType = chartType;

                // Only pie charts keep the series in the legend.
                if (chartType != SeriesChartType.Pie)
                    chart.Series[0].IsVisibleInLegend = false;

                chart.Series[0].XValueMember = Diagram.xValue;
                chart.Series[0].YValueMembers = Diagram.yValue;
                chart.Series[0].Label = String.Empty;
                chart.Series[0].ToolTip = Diagram.LabelText;

                Enum.TryParse(Diagram.Palette, out ChartColorPalette Palette);
                chart.Series[0].Palette = Palette;
                chart.Series[0]["AreaLabelStyle"] = "Disabled";
                chart.Series[0]["PieLabelStyle"] = "Disabled";

                // The x type is chosen from the first row only; a DBNull there leaves the default
                // x type.
                if (dt.Rows[0][Diagram.xValue].GetType() == typeof(DateTime))
                    chart.Series[0].XValueType = ChartValueType.Date;

                // An interval of 1 draws a label for every x value, and the -75 degree angle keeps
                // long labels from overlapping.
                chart.ChartAreas[0].AxisX.Interval = 1d;
                chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                chart.ChartAreas[0].AxisX.LabelStyle.Angle = -75;
                chart.ChartAreas[0].AxisX.IsMarginVisible = false;
                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
                chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
                chart.ChartAreas[0].AxisY.IsMarginVisible = false;

                chart.BackColor = Color.FromArgb(Diagram.BackColor);

                chart.ChartAreas[0].BackColor = Color.FromArgb(Diagram.ChartBackColor);
                chart.ChartAreas[0].Area3DStyle.Enable3D = Diagram.Enable3D;

                // Binding uses Diagram.xValue and Diagram.yValue as column names, so both must be
                // columns of the query result.
                chart.DataSource = dt;

                // Hands the configured chart back to the panel.
                infoPanelDiagram.ChartInfo = chart;
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, "", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Обновление данных для диаграмм
        /// </summary>
        /// <param name="Query"></param>
        /// <param name="dt"></param>
        private void GetDataDiagram(string Query, out DataTable dt)
        {
            // Runs on a background task from the refresh code. Only a SqlException is caught,
            // logged and turned into a null table; other exceptions reach the caller's task.
            try
            {
                dt = new DataTable("Quick");
                // The connection opens and the fill runs inside the scope from
                // TransactionBuilder.TransactionSuppress, and the scope is completed after the
                // fill.
                using (var scope = TransactionBuilder.TransactionSuppress())
                {
                    using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        connection.Open();

                        // The object id is inserted as text; for example, objectId 7 turns
                        // "[paramObject]" into "7".
                        Query = Query.Replace("[paramObject]", objectId.ToString());
                        SqlDataAdapter adapter = new SqlDataAdapter(Query, connection);
                        // A CommandTimeout of 0 lets the query run with no time limit.
                        adapter.SelectCommand.CommandTimeout = 0;
                        adapter.Fill(dt);
                    }

                    scope.Complete();
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "Обновление данных в быстрых отчётах с диаграммой", ELogStatus.Warning, false, false);
                // The out parameter must be assigned on every path; callers read null as "keep the
                // old display".
                dt = null;
            }
        }
       
        private void flpTutorial_SizeChanged(object sender, EventArgs e)
        {
            // Below 1047 pixels the fourth tutorial step, its icon and its label are hidden; for
            // example, a width of 1000 hides them and 1085 shows them.
            if (flpTutorial.Width < 1047)
            {
                lblStep4.Visible = false;
                pReports.Visible = false;
            }
            else
            {
                lblStep4.Visible = true;
                pReports.Visible = true;
            }
        }

        /// <summary>
        /// Loads partners, organizations and objects in that order. If any loader returns false,
        /// the method stops before the dialog opens.
        /// </summary>
        private void btnTelraTix_Click(object sender, EventArgs e)
        {
            // загружаем все контрагеты
            if (!Partner_v3.GetAll()) return;

            // загружаем все организации
            if (!Organization_v3.GetOrganizations()) return;

            // загружаем все объекты
            if (!Object_v3.GetObjects()) return;
            // The dialog is modal to this form and is disposed when it closes.
            using (var mc = new FTelraTix()) mc.ShowDialog(this);
        }

        /// <summary>
        /// Сериализация настроек
        /// </summary>
        private void Serializing()
        {
            try
            {
                // Saves the object id, decimal count and image path under this form's Name;
                // Deserializing reads the same key back.
                SerializationData data = new SerializationData();
                data.FormStartScreen = new FormStartScreen();
                data.FormStartScreen.ObjectID = objectId;
                data.FormStartScreen.NumberOfDecimal = numberOfDecimal;
                data.FormStartScreen.PathImage = pathImage;

                Serializing_v2.SaveCommon(Name, data);
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, "Ошибка сериализация формы [FStartScreen] приложения", ELogStatus.Error, false, true);
            }
        }

        private void Deserializing()
        {
            try
            {
                // If nothing is loaded, the default background is shown and the fields keep their
                // initial values.
                bool result = Serializing_v2.LoadCommon(Name, out var data);

                if (!result)
                {
                    ChangeImage();
                    return;
                }

                objectId = data.FormStartScreen.ObjectID;
                numberOfDecimal = data.FormStartScreen.NumberOfDecimal;
                // ChangeImage uses its argument, so the field can be set after it.
                ChangeImage(data.FormStartScreen.PathImage);
                pathImage = data.FormStartScreen.PathImage;
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, "Ошибка десериализация формы [FStartScreen] приложения.", ELogStatus.Error, false, true);
            }
        }

        private void InfoPanel_lblTopInfoDoubleClick(object sender, EventArgs e)
        {
            // Only a user with RoleID 1 can open the options by double-clicking a panel title.
            if (CurrentSettings_v2.ActiveUser.RoleID != 1) return;
            fStartScreenOptions fStart = new fStartScreenOptions(objectId, numberOfDecimal);

            // On OK, the new id and decimal count are saved, and panels use them on their next
            // refresh.
            if (fStart.ShowDialog() != DialogResult.OK) return;
            objectId = fStart.ObjectID;
            numberOfDecimal = fStart.NumberOfDecimal;
            Serializing();
        }

        private void FStartScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the background image when the form closes; a null image means none was ever
            // loaded.
            if (pCenter.BackgroundImage is null) return;

            pCenter.BackgroundImage.Dispose();
            pCenter.BackgroundImage = null;
        }

        private void tsmiChangeImage_Click(object sender, EventArgs e)
        {
            // A file that no longer exists after the dialog closes leaves the background and the
            // saved path unchanged.
            if (ofdMain.ShowDialog(this) != DialogResult.OK) return;

            FileInfo file = new FileInfo(ofdMain.FileName);
            if (!file.Exists) return;

            ChangeImage(file.FullName);
            pathImage = file.FullName;
            Serializing();
        }

        private void ChangeImage(string pathImage = null)
        {
            // A null or blank path falls back to Media/StartScreenBackground.jpg under the
            // application's base directory.
            pathImage = (string.IsNullOrWhiteSpace(pathImage)) ? AppDomain.CurrentDomain.BaseDirectory + "Media/StartScreenBackground.jpg" : pathImage;

            FileInfo file = new FileInfo(pathImage);
            if (!file.Exists) return;

            // A missing file returns before this line and keeps the current background. Otherwise
            // the loaded image is resized to the primary screen's bounds.
            pCenter.BackgroundImage = GlobalCommon.ResizeImage(Image.FromFile(file.FullName), Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        } 

        private void tsmiDefaultImage_Click(object sender, EventArgs e)
        {
            // Saving a null path makes the next start use the default background too.
            ChangeImage();
            pathImage = null;
            Serializing();
        }

        private void llTelegram_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the link through Process.Start.
            Process.Start("https://t.me/TeltaRexNews");
        }

        #endregion
    }
}
