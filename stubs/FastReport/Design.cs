// Stand-in for the FastReport reporting library (namespaces FastReport.Design and
// FastReport.Design.StandardDesigner): the designer, here a text editor of the report's .frx XML
// with save, preview and close commands.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FastReport.Design
{
    /// <summary>A designer command that can be run from code.</summary>
    public class DesignerCommand
    {
        private readonly Action action;

        internal DesignerCommand(Action action)
        {
            this.action = action;
        }

        public bool Enabled { get; set; } = true;

        public void Invoke()
        {
            if (Enabled)
                action();
        }
    }

    public class Designer : UserControl
    {
        private readonly TextBox editor = new TextBox();
        private Report report;
        private bool modified;

        public Designer()
        {
            editor.Multiline = true;
            editor.ScrollBars = ScrollBars.Both;
            editor.WordWrap = false;
            editor.AcceptsTab = true;
            editor.AcceptsReturn = true;
            editor.Dock = DockStyle.Fill;
            editor.Font = new System.Drawing.Font("Courier New", 9f);
            editor.TextChanged += (s, e) => modified = true;

            cmdSave = new DesignerCommand(() => Save());
            cmdPreview = new DesignerCommand(Preview);

            var toolStrip = new ToolStrip();
            toolStrip.Items.Add("Сохранить", null, (s, e) => cmdSave.Invoke());
            toolStrip.Items.Add("Просмотр", null, (s, e) => cmdPreview.Invoke());
            Controls.Add(editor);
            Controls.Add(toolStrip);
        }

        public DesignerCommand cmdSave { get; }
        public DesignerCommand cmdPreview { get; }

        public Report Report
        {
            get { return report; }
            set
            {
                report = value;
                editor.Text = value?.Template.ToString() ?? "";
                modified = false;
            }
        }

        public bool Modified => modified;

        /// <summary>Takes the edited XML into the report and saves it: through the custom save
        /// dialog when the program set one, else to the report's file (asking for one if it has none).</summary>
        public bool Save()
        {
            if (report == null)
                return false;
            report.SetTemplate(XDocument.Parse(editor.Text));
            string fileName = report.FileName;
            if (EnvironmentSettings.HasCustomSaveDialog)
            {
                var e = new OpenSaveDialogEventArgs(this, fileName);
                EnvironmentSettings.OnCustomSaveDialog(this, e);
                if (e.Cancel)
                    return false;
                fileName = e.FileName;
            }
            else if (string.IsNullOrEmpty(fileName))
            {
                using (var dialog = new SaveFileDialog { Filter = "Report files (*.frx)|*.frx" })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return false;
                    fileName = dialog.FileName;
                }
            }
            if (string.IsNullOrEmpty(fileName))
                return false;
            report.Save(fileName);
            modified = false;
            return true;
        }

        private void Preview()
        {
            if (report == null)
                return;
            report.SetTemplate(XDocument.Parse(editor.Text));
            var keep = report.Preview;
            report.Preview = null;
            try
            {
                report.Show(true, FindForm());
            }
            finally
            {
                report.Preview = keep;
            }
        }

        /// <summary>Asks to save unsaved changes; false when the user cancels closing.</summary>
        public bool CloseAll()
        {
            if (!modified || report == null)
                return true;
            switch (MessageBox.Show(this, "Сохранить изменения в отчёте?", "Report", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return Save();
                case DialogResult.No:
                    modified = false;
                    return true;
                default:
                    return false;
            }
        }
    }
}

namespace FastReport.Design.StandardDesigner
{
    public class DesignerControl : FastReport.Design.Designer
    {
    }
}
