using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Просмотр журналов приложения (папка Logs)
    /// </summary>
    public class FLogViewer : Form
    {
        private readonly ListBox lbFiles = new ListBox();
        private readonly TextBox tbLog = new TextBox();

        public FLogViewer()
        {
            Text = "Журнал событий";
            StartPosition = FormStartPosition.CenterParent;
            Width = 900;
            Height = 600;

            lbFiles.Dock = DockStyle.Left;
            lbFiles.Width = 200;
            lbFiles.SelectedIndexChanged += (s, e) =>
            {
                if (lbFiles.SelectedItem is string file)
                    tbLog.Text = File.ReadAllText(Path.Combine(LogsPath, file));
            };
            tbLog.Dock = DockStyle.Fill;
            tbLog.Multiline = true;
            tbLog.ReadOnly = true;
            tbLog.ScrollBars = ScrollBars.Both;
            tbLog.WordWrap = false;
            Controls.Add(tbLog);
            Controls.Add(lbFiles);

            Load += (s, e) =>
            {
                if (Directory.Exists(LogsPath))
                    lbFiles.Items.AddRange(Directory.GetFiles(LogsPath, "*.log").Select(Path.GetFileName).OrderByDescending(f => f).ToArray<object>());
            };
        }

        private static string LogsPath => Paths.PathDataApp + @"Logs\";
    }

    /// <summary>
    /// Горячие клавиши операций (HotKeysManager.xml)
    /// </summary>
    public class FHotKeyManager : Form
    {
        public FHotKeyManager()
        {
            Text = "Горячие клавиши";
            StartPosition = FormStartPosition.CenterParent;
            Width = 600;
            Height = 500;

            var dgvHotKeys = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, AllowUserToAddRows = false };
            var btnSave = new Button { Text = "Сохранить", Dock = DockStyle.Bottom, Height = 32 };
            btnSave.Click += (s, e) =>
            {
                Validate();
                CurrentSettings_v2.dsGlobalData.Tables["HotKeys"].WriteXml(Paths.PathDataApp + "HotKeysManager.xml");
                DialogResult = DialogResult.OK;
            };
            Controls.Add(dgvHotKeys);
            Controls.Add(btnSave);

            Load += (s, e) =>
            {
                AppSettings.GetHotKeys(CurrentSettings_v2.dsGlobalData);
                dgvHotKeys.DataSource = CurrentSettings_v2.dsGlobalData.Tables["HotKeys"];
            };
        }
    }

    /// <summary>
    /// Сведения о подключении к базе данных
    /// </summary>
    public class FDatabaseCheck : Form
    {
        public FDatabaseCheck()
        {
            Text = "База данных";
            StartPosition = FormStartPosition.CenterParent;
            Width = 600;
            Height = 300;

            var tbInfo = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };
            Controls.Add(tbInfo);

            Load += (s, e) =>
            {
                try
                {
                    using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        connection.Open();
                        tbInfo.Text = $"Сервер: {connection.DataSource}\r\nБаза данных: {connection.Database}\r\nВерсия сервера: {connection.ServerVersion}";
                    }
                }
                catch (Exception ex)
                {
                    tbInfo.Text = AppLogs.MessageLog(ex, "Method [FDatabaseCheck]", ELogStatus.Error, false, true);
                }
            };
        }
    }

    /// <summary>
    /// Установленные плагины
    /// </summary>
    public class FPluginInstaller : Form
    {
        /// <summary>
        /// Состав плагинов изменён - нужен перезапуск
        /// </summary>
        public bool NeedRestart { get; private set; }

        public FPluginInstaller(Dictionary<string, string> installedPlugins)
        {
            Text = "Плагины";
            StartPosition = FormStartPosition.CenterParent;
            Width = 500;
            Height = 400;

            var lvPlugins = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvPlugins.Columns.Add("Плагин", 300);
            lvPlugins.Columns.Add("Версия", 150);
            foreach (var plugin in installedPlugins)
                lvPlugins.Items.Add(new ListViewItem(new[] { plugin.Key, plugin.Value }));
            Controls.Add(lvPlugins);
        }
    }
}

namespace LormeVan.TeltaRex.FormsInformation
{
    /// <summary>
    /// О программе
    /// </summary>
    public class FAboutApp : Form
    {
        public FAboutApp()
        {
            Text = "О программе";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Width = 400;
            Height = 200;

            var assembly = Assembly.GetExecutingAssembly();
            string product = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).OfType<AssemblyProductAttribute>().FirstOrDefault()?.Product ?? assembly.GetName().Name;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = $"{product}\r\nВерсия {CurrentSettings_v2.SoftwareVersion}\r\nЛицензия: {LicenseInfo.Name} {LicenseInfo.Type}"
            });
        }
    }
}
