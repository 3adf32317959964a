/*
 * Start screen form that fills the left navigator page with quick-report panels, the right column
 * with a news feed, and the top bar with a title, an optional btnTelraTix and an optional support
 * pill. The constructor starts the RSS load in the background and restores saved settings: object
 * id, decimal count and news visibility. On Load it creates one panel per QuickReport and starts
 * tStartScreen, whose ticks refresh every panel in turn. Manual refresh buttons route back by
 * panel name to RefreshData or RefreshDataDiagram, and both paths read objectId and
 * numberOfDecimal. Settings are written back through Serializing when the options dialog is
 * confirmed or the news column is toggled.
 */
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.BusinesLogic.API;
using LormeVan.Components;
using LormeVan.Modules.TelraTix;
using LormeVan.TeltaRex.Modules.TelraTix;
using LormeVan.Resources;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Text;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;


namespace LormeVan
{
    public partial class FStartScreen_v2 : ThemeForm
    {
        /// <summary>
        /// Object id passed to QuickReport.GetData and substituted for [paramObject] in diagram
        /// queries; it stays zero until Deserializing or the options dialog sets it.
        /// </summary>
        int objectId;
        /// <summary>
        /// Decimal count passed to GetData and substituted for [paramNumberOfDecimal]; it stays 2
        /// when nothing is saved.
        /// </summary>
        int numberOfDecimal = 2;
        /// <summary>
        /// Set and cleared only by tStartScreen_Tick; the manual refresh handlers do not check it.
        /// </summary>
        bool isQuickReportsRefreshing; // защита от параллельного запуска обновления


        public FStartScreen_v2()
        {
            InitializeComponent();
            // LoadRssFeed returns at its first await, so the constructor goes on while the feed
            // downloads; the news panel is filled later, or left as it is when neither the network
            // nor the cache yields items.
            LoadRssFeed("https://news.example/rss-feed.xml");
            // Runs after InitializeComponent because it may call HideNews, which changes khgNews,
            // bshgHideNews and tlpMain.
            Deserializing();
            knMain.SelectedPage = kpMain;
            FormClosed += FStartScreen_v2_FormClosed;

        }

        /// <summary>
        /// Writes a fresh SerializationData holding only the FormStartScreen section under the
        /// form's Name. News visibility is read from khgNews.Collapsed, so this must run after
        /// HideNews or ShowNews has set it. Any exception is logged and swallowed.
        /// </summary>
        void Serializing()
        {
            try
            {
                SerializationData serializationData = new SerializationData();
                serializationData.FormStartScreen = new FormStartScreen();
                serializationData.FormStartScreen.ObjectID = objectId;
                serializationData.FormStartScreen.NumberOfDecimal = numberOfDecimal;
                serializationData.FormStartScreen.IsVisibleNews = !khgNews.Collapsed;

                Serializing_v2.SaveCommon(Name, serializationData);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализация формы [FStartScreen] приложения", ELogStatus.Error);
            }
        }

        /// <summary>
        /// When LoadCommon reports false the fields keep their defaults (objectId 0,
        /// numberOfDecimal 2) and the news stays open. If the FormStartScreen section is missing,
        /// the first read throws, the exception is logged, and the defaults also remain.
        /// </summary>
        void Deserializing()
        {
            try
            {
                if (!Serializing_v2.LoadCommon(Name, out SerializationData serializationData))
                    return;

                objectId = serializationData.FormStartScreen.ObjectID;
                numberOfDecimal = serializationData.FormStartScreen.NumberOfDecimal;

                if (!serializationData.FormStartScreen.IsVisibleNews)
                    HideNews();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализация формы [FStartScreen] приложения.", ELogStatus.Error);
            }
        }

        /// <summary>
        /// Loads partners, organizations and objects in that order, and opens FTelraTix modally
        /// only if all three report success; the first failure stops the chain. The designer hides
        /// the button, and only the second-hand branch of the Load handler shows it.
        /// </summary>
        void btnTelraTix_Click(object sender, EventArgs e)
        {
            if (!Partner_v3.GetAll())
                return;

            if (!Organization_v3.GetOrganizations())
                return;

            if (!Object_v3.GetObjects())
                return;

            using (FTelraTix fo = new FTelraTix())
                fo.ShowDialog(this);
        }

        // -------------------------------------------------------
        // Структура для безопасной передачи данных между потоками
        // -------------------------------------------------------
        private class CachedRssItem
        {
            /// <summary>
            /// Plain strings only, so the list can be built on the worker task and can also
            /// round-trip through the JSON cache file. Any of the three may be null.
            /// </summary>
            public string Title { get; set; }
            public string Summary { get; set; }
            public string Url { get; set; }
        }

        // -------------------------------------------------------
        // Основной метод
        // -------------------------------------------------------
        private async void LoadRssFeed(string url)
        {
            try
            {
                // FetchRssItems runs on a separate long-running task so the network read does not
                // block the form; after the await the code works on flpRSS directly.
                List<CachedRssItem> items = await Task.Factory.StartNew(() =>
                {
                    return FetchRssItems(url, "FStartScreen_v2_RssNews");
                }, TaskCreationOptions.LongRunning);

                // The form may have been closed while the feed downloaded. A null or empty result
                // leaves flpRSS as it was instead of clearing it.
                if (IsDisposed || items == null || items.Count == 0)
                    return;

                flpRSS.Controls.Clear();

                foreach (CachedRssItem item in items)
                {
                    // Each item adds two controls: a 230-pixel feed entry and a disabled 265-pixel
                    // separator, so six items give twelve children in flpRSS.
                    TeltaRexFeed feed = new TeltaRexFeed();
                    feed.Preparing(item.Title, item.Summary, item.Url);

                    feed.Width = 230;
                    flpRSS.Controls.Add(feed);
                    flpRSS.Controls.Add(new KryptonSeparator { Width = 265, Enabled = false });
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.LoadRssFeed]", ELogStatus.Error);
            }
        }

        // -------------------------------------------------------
        // Загрузка с сети + fallback на кэш
        // -------------------------------------------------------
        private static List<CachedRssItem> FetchRssItems(string url, string cacheName)
        {
            try
            {
                // XmlReader.Create with a URL string fetches the document itself, so any network,
                // XML or feed-format error lands in the catch below.
                using (XmlReader reader = XmlReader.Create(url))
                {
                    SyndicationFeed feed = SyndicationFeed.Load(reader);

                    // Items are sorted newest first by PublishDate, capped at six, then flattened
                    // to CachedRssItem.
                    List<CachedRssItem> items = feed.Items
                        .OrderByDescending(item => item.PublishDate)
                        .Take(6)
                        .Select(ToCachedRssItem)
                        .ToList();

                    // Each successful download overwrites the cache, so the fallback shows the
                    // last good feed.
                    SaveRssCache(cacheName, items);
                    return items;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.FetchRssItems] — загрузка с сети, пробуем кэш", ELogStatus.Error);
                // The cache may also be missing or unreadable; then null comes back and
                // LoadRssFeed adds nothing.
                return LoadRssCache(cacheName);
            }
        }

        // -------------------------------------------------------
        // Вспомогательные методы кэша
        // -------------------------------------------------------
        private static CachedRssItem ToCachedRssItem(SyndicationItem item)
        {
            // A missing title or summary becomes null, and an item with no links gets a null Url;
            // only the first link is kept.
            return new CachedRssItem
            {
                Title = item.Title?.Text,
                Summary = item.Summary?.Text,
                Url = item.Links.FirstOrDefault()?.Uri.ToString()
            };
        }

        private static void SaveRssCache(string cacheName, List<CachedRssItem> items)
        {
            try
            {
                // An empty list is not written, so an earlier non-empty cache survives a feed that
                // returned no items.
                if (items == null || items.Count == 0)
                    return;

                // Plain concatenation: no separator is inserted between the serialization folder
                // and the file name.
                string path = Paths.GetPathCommonSerialization + cacheName + ".json";
                string json = Serializing_v2.ToSerializeJson(items, Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(path, json);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.SaveRssCache]", ELogStatus.Error);
            }
        }

        private static List<CachedRssItem> LoadRssCache(string cacheName)
        {
            try
            {
                string path = Paths.GetPathCommonSerialization + cacheName + ".json";

                // When no cache file exists yet, for example before the first successful download,
                // this returns null rather than an empty list.
                if (!File.Exists(path))
                    return null;

                string json = File.ReadAllText(path);
                return Serializing_v2.ToDeSerializeJson<List<CachedRssItem>>(json);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.LoadRssCache]", ELogStatus.Error);
                return null;
            }
        }

        private void knMain_Selected(object sender, KryptonPageEventArgs e)
        {

        }

        /// <summary>
        /// Panels are created before the timer is enabled. The first tick, 5000 ms later per the
        /// designer interval, can then find every panel by name.
        /// </summary>
        void FStartScreen_v2_Load(object sender, EventArgs e)
        {
            AddInfoPanel();
            tStartScreen.Enabled = true;

            // Second-hand mode takes precedence over FrontMode. It is the only case that reveals
            // btnTelraTix, which LayoutSupportInfo then reserves room for.
            if (CurrentSettings_v2.IsSecondHand)
            {
                lblName.Text = "в Секонд Хенде";
                btnTelraTix.Visible = true;
            }
            else
            {
                // Any FrontMode value outside the three named cases falls to the default caption.
                switch ((EFrontMode)CurrentSettings_v2.FrontMode)
                {
                    case EFrontMode.Бар:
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

            // A non-blank AppNameSplashScreen setting overrides every caption chosen above. Both
            // the two-character sequence backslash-n and real newlines become spaces, so a value
            // such as A\nB shows as A B on the one-line label.
            string appNamePattern = CurrentSettings_v2.ToSetting("AppNameSplashScreen");
            appNamePattern = appNamePattern?.Replace("\\n", " ").Replace("\n", " ");
            if (!string.IsNullOrWhiteSpace(appNamePattern))
                lblName.Text = appNamePattern;

            // Only the month and day of aDate are compared, so the year never matters; on that day
            // the caption is shown reversed character by character.
            DateTime aDate = new DateTime(2020, 4, 1);
            if (DateTime.Now.Month == aDate.Month)
            {
                if (DateTime.Now.Day == aDate.Day)
                    lblName.Text = new string(lblName.Text.Reverse().ToArray());
            }

            // Runs last so that LayoutSupportInfo sees the final visibility of btnTelraTix.
            LoadSupportInfo();
        }

        /// <summary>
        /// Pill height in pixels; it is also the pill's minimum width and the lower bound of the
        /// available width.
        /// </summary>
        const int SupportPillHeight = 48;
        PictureBox pbSupportLogo;
        Label lblSupportInfo;
        KryptonGroup kgSupport;

        /// <summary>
        /// Builds the support pill only when the SupportInfo setting is non-blank; otherwise the
        /// fields stay null and LayoutSupportInfo does nothing. The nesting is group, then padded
        /// panel, then the label and an optional logo.
        /// </summary>
        void LoadSupportInfo()
        {
            try
            {
                string supportInfo = CurrentSettings_v2.ToSetting("SupportInfo");
                if (string.IsNullOrWhiteSpace(supportInfo))
                    return;

                kgSupport = new KryptonGroup
                {
                    Name = "kgSupportInfo",
                    AutoSize = false,
                    Height = SupportPillHeight,
                    Margin = new Padding(8, 0, 8, 0)
                };
                // Both the common and the normal state get a border on all sides, rounded to 4.
                ApplySupportBorder(kgSupport.StateCommon.Border);
                ApplySupportBorder(kgSupport.StateNormal.Border);

                Panel pillPanel = new Panel
                {
                    Dock = DockStyle.Fill,
                    BackColor = Color.Transparent,
                    Padding = new Padding(8, 2, 8, 2)
                };

                // UseMnemonic is off so that an ampersand in the support text shows as itself
                // instead of marking an access key.
                lblSupportInfo = new Label
                {
                    Name = "lblSupportInfo",
                    Dock = DockStyle.Fill,
                    AutoSize = false,
                    UseMnemonic = false,
                    Text = supportInfo,
                    Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 204),
                    ForeColor = Color.FromArgb(64, 64, 64),
                    TextAlign = ContentAlignment.MiddleLeft,
                    BackColor = Color.Transparent,
                    Padding = new Padding(6, 0, 0, 0)
                };

                pillPanel.Controls.Add(lblSupportInfo);

                // A missing or unreadable logo yields null, and the pill is then built with text
                // only.
                Image logo = TryLoadSupportLogo();
                if (logo != null)
                {
                    pbSupportLogo = new PictureBox
                    {
                        Name = "pbSupportLogo",
                        Dock = DockStyle.Left,
                        Width = 32,                  // под размер логотипа; при необходимости = 24
                        SizeMode = PictureBoxSizeMode.Zoom,
                        BackColor = Color.Transparent,
                        Margin = new Padding(0),
                        Image = logo
                    };

                    // Because it is added after the Fill label, the left-docked logo is laid out
                    // first and the label takes the space that remains to its right.
                    pillPanel.Controls.Add(pbSupportLogo);
                }

                kgSupport.Panel.Controls.Add(pillPanel);

                // With wrapping off and the RightToLeft flow, the pill sits on the same row, to
                // the left of btnTelraTix.
                flpTop.WrapContents = false;
                flpTop.Controls.Add(kgSupport);

                // The width is recomputed whenever flpTop resizes, and once now for the initial
                // size.
                flpTop.Resize += (_, __) => LayoutSupportInfo();
                LayoutSupportInfo();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.LoadSupportInfo]", ELogStatus.Error);
            }
        }

        static void ApplySupportBorder(PaletteBorder border)
        {
            border.DrawBorders = PaletteDrawBorders.All;
            border.Rounding = 4;
        }

        void LayoutSupportInfo()
        {
            // Синхронизируем ГАБАРИТЫ плашки (KryptonGroup).
            // Ширина берётся по фактическому тексту + зона иконки и ограничивается
            // свободным местом в flpTop.
            if (lblSupportInfo == null || kgSupport == null)
                return;

            // The logo width plus the fixed 28 pixels below make up the non-text chrome added to
            // the measured text.
            int logoZone = pbSupportLogo == null ? 0 : pbSupportLogo.Width;

            // Room taken by btnTelraTix, counted only when Load made it visible.
            int telraTixZone = btnTelraTix.Visible
                ? btnTelraTix.Width + btnTelraTix.Margin.Horizontal
                : 0;

            int chrome = logoZone + 28;

            // Доступно по ширине с учётом зоны приёмки и отступа плашки
            int available = Math.Max(SupportPillHeight, flpTop.ClientSize.Width - telraTixZone - kgSupport.Margin.Horizontal);

            // Сколько хочет текст одной строкой по содержимому
            int textNeeded = TextRenderer.MeasureText(
                lblSupportInfo.Text,
                lblSupportInfo.Font,
                new Size(int.MaxValue, SupportPillHeight),
                TextFormatFlags.SingleLine | TextFormatFlags.NoPadding).Width;

            // Worked case: flpTop is 344 wide, the visible button takes 168 with its margins, and
            // the pill margins are 16, so available = max(48, 344 - 168 - 16) = 160. A 200-pixel
            // text with a 32-pixel logo needs 200 + 60 = 260, and the pill gets min(160, 260) =
            // 160.
            kgSupport.Width = Math.Min(available, Math.Max(SupportPillHeight, textNeeded + chrome));
        }

        /// <summary>
        /// Reads the SupportLogoPath setting; a blank path, a missing file or any load error gives
        /// null. The file is opened for reading while others may still write to it, and the image
        /// is copied into a new Bitmap so the stream can be closed without the returned image
        /// depending on it.
        /// </summary>
        Image TryLoadSupportLogo()
        {
            try
            {
                string rawPath = CurrentSettings_v2.ToSetting("SupportLogoPath");
                if (string.IsNullOrWhiteSpace(rawPath))
                    return null;

                FileInfo file = new FileInfo(rawPath);
                if (!file.Exists)
                    return null;

                using (FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (Image temp = Image.FromStream(fs))
                    return new Bitmap(temp);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FStartScreen_v2.TryLoadSupportLogo]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Disposes the Bitmap created by TryLoadSupportLogo; nothing is done when no logo was
        /// loaded.
        /// </summary>
        private void FStartScreen_v2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // освобождаем картинку логотипа
            if (pbSupportLogo?.Image == null) return;

            pbSupportLogo.Image.Dispose();
            pbSupportLogo.Image = null;
        }

        void InfoPanel_btnRefreshClick(object sender, EventArgs e)
        {
            // The prefix matches the btnRefresh{0} format used in AddInfoPanel, so removing it
            // recovers the report name; btnRefreshSales gives Sales.
            string name = (sender as Button).Name.Replace("btnRefresh", "");
            RefreshData(name);
        }

        void InfoPanelDiagram_btnRefreshClick(object sender, EventArgs e)
        {
            // Same name recovery for chart panels, routed to RefreshDataDiagram.
            string name = (sender as Button).Name.Replace("btnRefresh", "");
            RefreshDataDiagram(name);
        }

        void InfoPanel_lblTopInfoDoubleClick(object sender, EventArgs e)
        {
            // Only users with RoleID 1 may open the options. On OK the new object id and decimal
            // count are stored and saved, and the panels pick them up at their next refresh.
            if (CurrentSettings_v2.ActiveUser.RoleID != 1)
                return;

            using (fStartScreenOptions fo = new fStartScreenOptions(objectId, numberOfDecimal))
            {
                if (fo.ShowDialog() != DialogResult.OK)
                    return;

                objectId = fo.ObjectID;
                numberOfDecimal = fo.NumberOfDecimal;

                Serializing();
            }
        }
        /// <summary>
        /// Заполнение информационных панелей
        /// </summary>
        void AddInfoPanel()
        {
            // Each panel is named after item.Name so later code can find it with
            // flpInformation.Controls[item.Name]. Reports without a Diagram get a text panel, and
            // all others get a chart panel. Every panel starts in the loading state until a
            // refresh fills it.
            foreach (QuickReport item in QuickReport.All)
            {
                if (item.Diagram == null)
                {
                    // Инфопанели без графика
                    LormeVan.Components.InfoPanel infoPanel = new Components.InfoPanel();
                    infoPanel.Name = item.Name;
                    infoPanel.ButtonRefreshName = string.Format("btnRefresh{0}", item.Name);
                    infoPanel.LabelTopInfo = item.DisplayName;
                    infoPanel.IsLoading = true;
                    infoPanel.btnRefreshClick += InfoPanel_btnRefreshClick;
                    infoPanel.lblTopInfoDoubleClick += InfoPanel_lblTopInfoDoubleClick;

                    flpInformation.Controls.Add(infoPanel);
                }
                else
                {
                    // Инфопанели с диаграммой
                    Components.InfoPanelDiagram infoPanel = new Components.InfoPanelDiagram();
                    infoPanel.Name = item.Name;
                    infoPanel.ButtonRefreshName = string.Format("btnRefresh{0}", item.Name);
                    infoPanel.LabelTopInfo = item.DisplayName;
                    infoPanel.IsLoading = true;
                    infoPanel.btnRefreshClick += InfoPanelDiagram_btnRefreshClick;
                    infoPanel.lblTopInfoDoubleClick += InfoPanel_lblTopInfoDoubleClick;

                    flpInformation.Controls.Add(infoPanel);
                }
            }
        }

        /// <summary>
        /// Обновление данных инфопанели
        /// </summary>
        async void RefreshData(string name)
        {
            // GetData receives data by ref on the worker task and may fill or replace the list;
            // the list is read only after the await.
            List<string> data = new List<string>();
            StringBuilder sb = new StringBuilder();

            // Only text reports match, so a chart report with the same name is ignored here.
            QuickReport item = QuickReport.All.FirstOrDefault(q => q.Name == name && q.Diagram == null);
            if (item == null)
                return;

            // Relies on AddInfoPanel having created a text InfoPanel under this name.
            InfoPanel infoPanel = flpInformation.Controls[item.Name] as InfoPanel;
            infoPanel.IsLoading = true;

            await Task.Factory.StartNew(() =>
            {
                item.GetData(objectId, numberOfDecimal, ref data);

            }, TaskCreationOptions.LongRunning);

            infoPanel.Preparing(data.ToArray());

            infoPanel.IsLoading = false;
            (flpInformation.Controls[item.Name] as InfoPanel).Refresh();

            // The panel title, followed by one line per value, is sent through
            // Telegram_api.SendMessage; the timer refresh path does not send anything.
            sb.AppendLine((flpInformation.Controls[item.Name] as InfoPanel).LabelTopInfo);
            foreach (string s in data)
                sb.AppendLine(s);

            Telegram_api.SendMessage(sb.ToString(), "", false, false);
        }

        async void RefreshDataDiagram(string name)
        {
            StringBuilder sb = new StringBuilder();

            // Only chart reports match here.
            QuickReport item = QuickReport.All.FirstOrDefault(q => q.Name == name && q.Diagram != null);
            if (item == null)
                return;

            // Запрашиваем данные и заполняем
            DataTable dt = new DataTable();
            await Task.Factory.StartNew(() =>
            {
                // GetDataDiagram sets dt to null on any query error, and the check below turns
                // that into a silent return with the panel unchanged.
                GetDataDiagram(item.QueryDefault, out dt);

            }, TaskCreationOptions.LongRunning);

            if (dt == null)
                return;

            InfoPanelDiagram infoPanelDiagram = flpInformation.Controls[item.Name] as InfoPanelDiagram;
            infoPanelDiagram.IsLoading = true;
            // When rows are present the chart is built; an empty result shows the no-data marker
            // instead.
            if (dt.Rows.Count != 0)
                BuildDiagram(item.Diagram, dt, infoPanelDiagram);
            else
                infoPanelDiagram.IsVisibleNoData = true;

            infoPanelDiagram.IsLoading = false;
            (flpInformation.Controls[item.Name] as InfoPanelDiagram).Refresh();
        }

        /// <summary>
        /// Обновление данных по таймеру
        /// </summary>
        async void tStartScreen_Tick(object sender, EventArgs e)
        {
            // A tick that arrives while a pass is still awaiting reports is dropped.
            if (isQuickReportsRefreshing)
                return;

            isQuickReportsRefreshing = true;
            tStartScreen.Enabled = false;
            // After the first tick the interval becomes RefreshQuickReports minutes in
            // milliseconds: 5 gives 5 * 60 * 1000 = 300000. The product fits in an int only up to
            // 35791 minutes.
            tStartScreen.Interval = CurrentSettings_v2.RefreshQuickReports * 60 * 1000;

            try
            {
                // Reports are refreshed one after another, and each query is awaited before the
                // next one starts.
                foreach (QuickReport item in QuickReport.All)
                {
                    if (item.Diagram == null)
                    {
                        // Графиков нет
                        List<string> data = new List<string>();

                        await Task.Factory.StartNew(() =>
                        {
                            item.GetData(objectId, numberOfDecimal, ref data);

                        }, TaskCreationOptions.LongRunning);

                        // A panel that is missing or of the other type is skipped rather than
                        // causing a failure.
                        if ((flpInformation.Controls[item.Name] as Components.InfoPanel) != null)
                        {
                            InfoPanel panel = flpInformation.Controls[item.Name] as InfoPanel;
                            panel.Preparing(data.ToArray());
                            panel.IsLoading = false;
                            (flpInformation.Controls[item.Name] as Components.InfoPanel).Refresh();
                        }
                    }
                    else
                    {
                        // Есть графики
                        DataTable dt = new DataTable();

                        await Task.Factory.StartNew(() =>
                        {
                            GetDataDiagram(item.QueryDefault, out dt);

                        }, TaskCreationOptions.LongRunning);

                        // A failed chart query skips only this report, and the loop goes on.
                        if (dt == null)
                            continue;

                        if ((flpInformation.Controls[item.Name] as Components.InfoPanelDiagram) != null)
                        {
                            InfoPanelDiagram infoPanelDiagram = flpInformation.Controls[item.Name] as InfoPanelDiagram;
                            infoPanelDiagram.IsLoading = true;
                            if (dt.Rows.Count != 0)
                                BuildDiagram(item.Diagram, dt, infoPanelDiagram);
                            else
                                infoPanelDiagram.IsVisibleNoData = true;

                            infoPanelDiagram.IsLoading = false;
                            (flpInformation.Controls[item.Name] as Components.InfoPanelDiagram).Refresh();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the pass for the remaining reports.
                AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах по времени", ELogStatus.Error);
            }
            finally
            {
                // The flag and the timer are restored whatever happened, so the next tick can run
                // after the new interval.
                isQuickReportsRefreshing = false;
                tStartScreen.Enabled = true;
            }
        }
        /// <summary>
        /// Построение графика
        /// </summary>
        void BuildDiagram(Diagram Diagram, DataTable dt, InfoPanelDiagram infoPanelDiagram)
        {
            try
            {
                // Only the first series and the first chart area of the panel's chart are
                // configured.
                Chart ch = infoPanelDiagram.chart1;
                SeriesChartType z;
                // An unknown ChartType name leaves z at the enum's default value rather than
                // failing.
                Enum.TryParse(Diagram.ChartType, out z);

                ch.Series[0].Name = Diagram.LegendText;

                ch.Series[0].ChartType = z;
                // Зачем отображать, когда отображается штуковина справа?
                if (z != SeriesChartType.Pie)
                    ch.Series[0].IsVisibleInLegend = false;

                ch.Series[0].XValueMember = Diagram.xValue;
                ch.Series[0].YValueMembers = Diagram.yValue;
                ch.Series[0].Label = string.Empty;
                ch.Series[0].ToolTip = Diagram.LabelText;
                ChartColorPalette ChartPattern;
                // The palette name is parsed the same way, so an unknown name also leaves the
                // default.
                Enum.TryParse(Diagram.Palette, out ChartPattern);
                ch.Series[0].Palette = ChartPattern;
                ch.Series[0]["AreaLabelStyle"] = "Disabled";
                ch.Series[0]["PieLabelStyle"] = "Disabled";

                // The first row decides the X value type, and the callers' non-empty check keeps
                // Rows[0] valid; a DateTime column switches the series to date values.
                if (dt.Rows[0][Diagram.xValue].GetType() == typeof(DateTime))
                {
                    //Если у данных тип как Datetime - указываем формат чтобы в диаграмме было всё хорошо
                    ch.Series[0].XValueType = ChartValueType.Date;
                }

                ch.ChartAreas[0].AxisX.Interval = 1;
                ch.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Auto;
                ch.ChartAreas[0].AxisX.LabelStyle.Angle = -75;
                ch.ChartAreas[0].AxisX.IsMarginVisible = false;
                ch.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.Gainsboro;
                ch.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.Gainsboro;
                ch.ChartAreas[0].AxisY.IsMarginVisible = false;

                // Colors are stored as packed ARGB integers.
                ch.BackColor = Color.FromArgb(Diagram.BackColor);
                ch.ChartAreas[0].BackColor = Color.FromArgb(Diagram.ChartBackColor);
                ch.ChartAreas[0].Area3DStyle.Enable3D = Diagram.Enable3D;

                // Binding happens last, after the series members and chart type are set. Any
                // exception is logged with an empty message, and the panel keeps its previous
                // chart.
                ch.DataSource = dt;
                ch.DataBind();

                infoPanelDiagram.ChartInfo = ch;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Error);
            }
        }

        void GetDataDiagram(string Query, out DataTable dt)
        {
            try
            {
                string query = string.Empty;

                // The object id and decimal count replace the two placeholders by plain text
                // substitution before the query runs.
                query = Query.Replace("[paramObject]", objectId.ToString());
                query = query.Replace("[paramNumberOfDecimal]", numberOfDecimal.ToString());

                dt = new DataTable("Quick");
                // The query runs inside the scope returned by
                // TransactionBuilder.TransactionSuppress, which is completed after the fill.
                using (TransactionScope ts = TransactionBuilder.TransactionSuppress())
                using (var qp = new QueryProvider())
                using (IDbCommand cmd = qp.CreateCommand(query, CommandType.Text))
                {
                    cmd.Fill(ref dt);
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Обновление данных в быстрых отчётах с диаграммой", ELogStatus.Error);
                // As an out parameter, dt must be assigned on every path. Null tells callers the
                // query failed, while an empty table means it returned no rows.
                dt = null;
            }
        }

        void pbLogo_Click(object sender, EventArgs e)
        {
            Program.PreparingTeltaRexTheme();
        }

        private void kllTelegram_LinkClicked(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://news.example/news");
        }

        private void bshgToTelegram_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://news.example/news");
        }

        private void bshgHideNews_Click(object sender, EventArgs e)
        {
            try
            {
                // The column width tells the state: above 40 the news is open, and at 40 or less
                // it is collapsed.
                if (tlpMain.ColumnStyles[1].Width > 40) // Открыты
                {
                    HideNews();
                }
                else
                {
                    ShowNews();
                }
            }
            finally
            {
                // The state is saved in finally so the visibility is persisted even if toggling
                // throws.
                Serializing();
            }
        }

        /// <summary>
        /// Collapses the news to a 40-pixel strip, turns its header to the right edge and flips the
        /// arrow to point left; ShowNews undoes each of these changes.
        /// </summary>
        private void HideNews()
        {
            bshgHideNews.Type = PaletteButtonSpecStyle.ArrowLeft;
            bshgHideNews.Edge = PaletteRelativeEdgeAlign.Near;

            khgNews.ValuesPrimary.Heading = "Лента новостей";
            khgNews.Collapsed = true;
            khgNews.HeaderPositionPrimary = VisualOrientation.Right;

            tlpMain.ColumnStyles[1].Width = 40;

            bshgToTelegram.HeaderLocation = HeaderLocation.PrimaryHeader;

            bshgToTelegram.Text = "Читать новости";

        }

        private void ShowNews()
        {
            // Restores the right-pointing arrow, the 300-pixel column that the designer sets, and
            // the top header.
            bshgHideNews.Type = PaletteButtonSpecStyle.ArrowRight;
            bshgHideNews.Edge = PaletteRelativeEdgeAlign.Far;

            tlpMain.ColumnStyles[1].Width = 300;

            khgNews.ValuesPrimary.Heading = "Новости";
            khgNews.Collapsed = false;
            khgNews.HeaderPositionPrimary = VisualOrientation.Top;

            bshgToTelegram.HeaderLocation = HeaderLocation.SecondaryHeader;

            bshgToTelegram.Text = "Читать все";
        }
    }
}
