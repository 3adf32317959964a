/*
 * Collects filter settings for a log report, keeps them in the shared Filters members, and shows
 * the matching rows in the grid. The constructor builds the status menu, binds the machine and
 * source lists, sets both dates to now, and then lets the saved JSON file override those defaults.
 * Control events copy each change into Filters as it happens. The status menu is the exception: it
 * rewrites Filters.Status only when it closes. Apply first saves the current state to the file,
 * then queries the log and binds the result to the grid.
 */
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxvaTo
{
    public partial class FServiceReportFilter : Form
    {
        /// <summary>
        /// Deserializing needs this order: the status items must exist so they can be re-checked by
        /// tag, and the combo lists must be bound so saved Text values can match an entry. Without
        /// the file, the dates stay at now and nothing else changes.
        /// </summary>
        public FServiceReportFilter()
        {
            InitializeComponent();

            AddKcmiStatus();

            kcbMachineName.DataSource = SreviceReportQueryManager.GetMachineName();
            kcbSource.DataSource = SreviceReportQueryManager.GetSource();

            dtpDateStart.Value = DateTime.Now;
            dtpDateEnd.Value = DateTime.Now;

            Deserializing();

            // Only the designer columns show, each filled through its DataPropertyName; this is
            // set before the first DataSource assignment in btnApply_Click.
            kdgvReport.AutoGenerateColumns = false;
        }

        #region'Status'

        /// <summary>
        /// Adds one checkable item per ELogStatus member, with the integer value in Tag. AutoClose
        /// false keeps the menu open, so several statuses can be ticked in one visit.
        /// </summary>
        void AddKcmiStatus()
        {
            foreach (LormeVan.BusinesLogic.ELogStatus s in Enum.GetValues(typeof(LormeVan.BusinesLogic.ELogStatus)))
            {
                KryptonContextMenuItem kcmi = new KryptonContextMenuItem();
                kcmi.AutoClose = false;
                kcmi.CheckOnClick = true;
                kcmi.Text = s.ToString();
                kcmi.Tag = (int)s;

                SHSTOCKICONINFO info = new SHSTOCKICONINFO();
                // The native call reads cbSize to learn the struct size, so it is set before any
                // call.
                info.cbSize = (uint)Marshal.SizeOf(typeof(SHSTOCKICONINFO));

                // Shell32's stock icons are Windows' own: elsewhere (Mono) the items go without an image.
                try
                {
                // Debug shares the info icon with Information, and Critical shares the error icon
                // with Error. A failing HRESULT becomes an exception, and only
                // DllNotFoundException is caught here.
                switch (s)
                {
                    case ELogStatus.Normal: Marshal.ThrowExceptionForHR(SHGetStockIconInfo(SHSTOCKICONID.SIID_INTERNET, SHGSI.SHGSI_ICON, ref info)); break;
                    case ELogStatus.Debug:
                    case ELogStatus.Information: Marshal.ThrowExceptionForHR(SHGetStockIconInfo(SHSTOCKICONID.SIID_INFO, SHGSI.SHGSI_ICON, ref info)); break;
                    case ELogStatus.Critical:
                    case ELogStatus.Error: Marshal.ThrowExceptionForHR(SHGetStockIconInfo(SHSTOCKICONID.SIID_ERROR, SHGSI.SHGSI_ICON, ref info)); break;
                    case ELogStatus.Warning: Marshal.ThrowExceptionForHR(SHGetStockIconInfo(SHSTOCKICONID.SIID_WARNING, SHGSI.SHGSI_ICON, ref info)); break;
                }
                }
                catch (DllNotFoundException)
                {
                }

                // The handle comes from a system stock icon, and ToBitmap copies it so the menu
                // image does not depend on that handle. An enum member with no case here leaves
                // hIcon zero, and the item has no image.
                if (info.hIcon != IntPtr.Zero)
                    kcmi.Image = Icon.FromHandle(info.hIcon).ToBitmap();

                kcmi.ShowShortcutKeys = false;
                kcmi.SplitSubMenu = true;
                kcmi.StateDisabled.ItemShortcutText.LongText.TextH = PaletteRelativeAlign.Near;
                kcmi.StateNormal.ItemShortcutText.LongText.TextV = PaletteRelativeAlign.Far;
                kcmi.StateNormal.ItemShortcutText.LongText.Trim = PaletteTextTrim.Inherit;

                // Keeps the drop button's text in step with the checks; the filter value itself is
                // built in kcmStatus_Closed.
                kcmi.CheckStateChanged += new EventHandler(Kcmi_CheckStateChanged);

                kcmMenuStatus.Items.Add(kcmi);
            }
        }

        /// <summary>
        /// The button text is a space-separated list of names in the order they were checked.
        /// Checking Error and then Warning gives "Error Warning "; unchecking Error removes "Error
        /// " and leaves "Warning ".
        /// </summary>
        private void Kcmi_CheckStateChanged(object sender, EventArgs e)
        {
            KryptonContextMenuItem kcmi = (KryptonContextMenuItem)sender;

            if (kcmi.Checked)
                kcbStatus.Text += kcmi.Text + " ";
            else
                kcbStatus.Text = kcbStatus.Text.Replace(kcmi.Text + " ", "");            
        }

        #endregion

        #region'ServiseData'

        /// <summary>
        /// Captures each filter control as a name/value entry keyed by control Name and writes
        /// indented JSON to a file named after the form. A failure is logged rather than thrown, so
        /// btnApply_Click still runs the query.
        /// </summary>
        void Serializing()
        {
            try
            {
                // ktbMessage has no change handler, so Filters.Message is set only here and when
                // the file is loaded.
                Filters.Message = ktbMessage.Text;

                SerializationData sData = new SerializationData();

                //Сохраняем параметры формы
                sData.FormServiceReport = new FormServiceReport();
                List<ListValue> lists = new List<ListValue>();

                // Dates are written with DateTime.ToString and read back with Convert.ToDateTime,
                // both using the current culture. IsVisible carries the picker's checkbox state.
                lists.Add(new ListValue() { Name = dtpDateStart.Name, Value = dtpDateStart.Value.ToString(), IsVisible = dtpDateStart.Checked });
                lists.Add(new ListValue() { Name = dtpDateEnd.Name, Value = dtpDateEnd.Value.ToString(), IsVisible = dtpDateEnd.Checked });
                lists.Add(new ListValue() { Name = kcbMachineName.Name, Value = kcbMachineName.Text });
                lists.Add(new ListValue() { Name = kcbSource.Name, Value = kcbSource.Text });
                // The comma-joined tag list is saved, not the button text, so loading can re-check
                // items by their enum value.
                lists.Add(new ListValue() { Name = kcbStatus.Name, Value = Filters.Status });
                lists.Add(new ListValue() { Name = ktbMessage.Name, Value = ktbMessage.Text });

                // Display names go in Value and the matching IDs in ValueAdv, both comma-joined in
                // the same order.
                lists.Add(new ListValue() { Name = ktbUserName.Name, Value = ktbUserName.Text, ValueAdv = Filters.usersID });

                sData.FormServiceReport.ListValues = lists;

                //Запись в файл
                string json = JsonConvert.SerializeObject(sData, Formatting.Indented);
                System.IO.File.WriteAllText(Paths.GetPathSerialization + this.Name, json);
            }
            catch (Exception ex) { LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Ошибка сериализация формы прeдпросмотра отчета.", ELogStatus.Information, false, true); }
        }

        /// <summary>
        /// Restores the saved state. If there is no file or the JSON gives null, it returns early
        /// and the constructor defaults stay. An entry applies only when tlpMain holds a control of
        /// that name. Any exception is logged, and entries already applied stay in place.
        /// </summary>
        void Deserializing()
        {
            try
            {
                string filepath = Paths.GetPathSerialization + this.Name;

                System.IO.FileInfo file = new System.IO.FileInfo(filepath);

                if (!file.Exists) return;

                //Чтения файла
                string json = System.IO.File.ReadAllText(filepath);
                SerializationData fromJSONData = JsonConvert.DeserializeObject<SerializationData>(json);

                if (fromJSONData == null) return;

                foreach (ListValue lv in fromJSONData.FormServiceReport.ListValues)
                {
                    if (tlpMain.Controls[lv.Name] != null)
                    {
                        switch (lv.Name)
                        {
                            case "ktbUserName":
                                ktbUserName.Text = lv.Value;
                                Filters.usersID = lv.ValueAdv;
                                break;

                            case "ktbMessage":
                                ktbMessage.Text = lv.Value;
                                Filters.Message = lv.Value;
                                break;

                            case "dtpDateStart":
                                // Assigning Value raises ValueChanged when the value differs, and
                                // that handler copies the date into Filters.
                                dtpDateStart.Value = Convert.ToDateTime(lv.Value);
                                dtpDateStart.Checked = lv.IsVisible;
                                break;

                            case "dtpDateEnd":
                                dtpDateEnd.Value = Convert.ToDateTime(lv.Value);
                                dtpDateEnd.Checked = lv.IsVisible;
                                break;
                            case "kcbMachineName":
                                kcbMachineName.Text = lv.Value.ToString();
                                // SelectionChangeCommitted fires only on user selection, not on a
                                // Text assignment, so Filters is set here directly.
                                Filters.MachineName = lv.Value;
                                break;

                            case "kcbSource":
                                kcbSource.Text = lv.Value;
                                Filters.Source = lv.Value;
                                break;

                            case "kcbStatus":
                                // A missing status entry leaves the current checks and button text
                                // as they are.
                                if (lv.Value == null) break;

                                foreach (KryptonContextMenuItem item in kcmMenuStatus.Items) item.Checked = false;

                                // For example, "2,4" checks the items tagged 2 and 4. A tag with
                                // no matching item is skipped. A non-numeric tag throws, and the
                                // outer catch logs it.
                                foreach (string statusTag in lv.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    var kcmi = kcmMenuStatus.Items.FirstOrDefault(x => (int)((KryptonContextMenuItem)x).Tag == Convert.ToInt32(statusTag));

                                    // Setting Checked raises Kcmi_CheckStateChanged, which appends
                                    // the name to the button text. Every item was unchecked above,
                                    // so a second call, as Cancel makes, starts from empty text.
                                    if (kcmi != null) ((KryptonContextMenuItem)kcmi).Checked = true;
                                }

                                // Filters.Status is taken straight from the file, not rebuilt from
                                // the checked items.
                                Filters.Status = lv.Value;
                                
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) { LormeVan.BusinesLogic.AppLogs.MessageLog(ex, "Ошибка десериализация формы прeдпросмотра отчета.", ELogStatus.Information, false, true); }
        }

        #endregion

        private void bsaSelectUser_Click(object sender, EventArgs e)
        {
            LormeVan.BusinesLogic.User_v3.GetUsers();

            using (FDictionary fd = new FDictionary("", "", false))
            {
                fd.TypeData = 1;
                fd.TypeChange = 5;
                
                // Cancelling the dialog leaves both the text and Filters.usersID unchanged.
                if (fd.ShowDialog(this) == DialogResult.OK)
                {                    
                    Filters.usersID = string.Join(",", fd.selectedItems.Select(o => o.ID));
                    ktbUserName.Text = string.Join(",", fd.selectedItems.Select(o => o.DisplayName));
                }
            }
        }

        /// <summary>
        /// Clears the shown names and the stored IDs together, so the two never disagree.
        /// </summary>
        private void bsaUserClear_Click(object sender, EventArgs e)
        {
            ktbUserName.Clear();
            Filters.usersID = string.Empty;
        }
        /// <summary>
        /// Rebuilds Filters.Status from the checked items in menu order as comma-joined tags. For
        /// example, items tagged 2 and 4 give "2,4", and no checks give an empty string. Changes
        /// made while the menu is open reach Filters only when it closes.
        /// </summary>
        private void kcmStatus_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            string[] status = new string[kcmMenuStatus.Items.Where(x => ((KryptonContextMenuItem)x).Checked).Count()];

            int i = 0;

            foreach (KryptonContextMenuItem kcmi in kcmMenuStatus.Items)
            {
                if (kcmi.Checked)
                {
                    status[i] = kcmi.Tag.ToString();
                    i++;
                }
            }

            Filters.Status = string.Join(",", status);
            
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Saving comes first, so the file always holds the filters behind the grid now shown.
            Serializing();
            // Only the two date checkbox flags are passed here; every other filter value has
            // already been placed in Filters.
            TeltaRexBindingList<Logs> bindingList = SreviceReportQueryManager.GetLog(dtpDateStart.Checked, dtpDateEnd.Checked);

            kdgvReport.DataSource = bindingList;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Reloads the file written by the last Apply, which reverts the controls and Filters
            // to that state.
            Deserializing();
        }

        private void dtpDateStart_ValueChanged(object sender, EventArgs e)
        {
            // Updates even while the picker is unchecked; whether the date applies is passed
            // separately when Apply runs.
            Filters.DateStart = dtpDateStart.Value;
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            Filters.DateEnd = dtpDateEnd.Value;
        }

        private void kcbMachineName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Filters.MachineName = kcbMachineName.Text;
        }

        private void kcbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires on changes made in code, such as binding the list or
            // loading the saved text, so Filters.Source follows those changes too.
            Filters.Source = kcbSource.Text;
        }

        #region'IconStatus'

        /// <summary>
        /// Flags for SHGetStockIconInfo. SHGSI_ICON makes the call fill hIcon; SHGSI_LARGEICON is
        /// zero, so large is the default size.
        /// </summary>
        [Flags]
        public enum SHGSI : uint
        {
            SHGSI_ICONLOCATION = 0,
            SHGSI_ICON = 0x000000100,
            SHGSI_SYSICONINDEX = 0x000004000,
            SHGSI_LINKOVERLAY = 0x000008000,
            SHGSI_SELECTED = 0x000010000,
            SHGSI_LARGEICON = 0x000000000,
            SHGSI_SMALLICON = 0x000000001,
            SHGSI_SHELLICONSIZE = 0x000000004
        }

        /// <summary>
        /// Holds only the stock icon IDs that AddKcmiStatus asks for.
        /// </summary>
        public enum SHSTOCKICONID : uint
        {
            SIID_INFO = 79,
            SIID_WARNING = 78,
            SIID_ERROR = 80,
            SIID_INTERNET = 104
        }

        /// <summary>
        /// Returns an HRESULT, which AddKcmiStatus turns into an exception through
        /// Marshal.ThrowExceptionForHR.
        /// </summary>
        [DllImport("Shell32.dll", SetLastError = false)]
        public static extern int SHGetStockIconInfo(SHSTOCKICONID siid, SHGSI uFlags, ref SHSTOCKICONINFO psii);

        /// <summary>
        /// Field order and types must match the native struct. szPath is a fixed 260-character
        /// inline Unicode buffer, which Marshal.SizeOf counts when cbSize is set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHSTOCKICONINFO
        {
            public UInt32 cbSize;
            public IntPtr hIcon;
            public Int32 iSysIconIndex;
            public Int32 iIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPath;
        }

        #endregion        
    }
}
