using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan
{
    /// <summary>
    /// Карточка задачи планировщика: название, описание, начало и окончание.
    /// OK записывает задачу в базу (новую - AddTask, существующую - UpdateTask).
    /// </summary>
    public class FTask : Form
    {
        private readonly Scheduler scheduler;
        private readonly TextBox tbName = new TextBox();
        private readonly TextBox tbDescription = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };

        public FTask(Scheduler scheduler, DataSet dsGlobalData)
        {
            this.scheduler = scheduler;

            Text = "Задача";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 260);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36));

            AddRow(layout, 0, "Название", tbName);
            AddRow(layout, 1, "Начало", dtpStart);
            AddRow(layout, 2, "Окончание", dtpEnd);
            AddRow(layout, 3, "Описание", tbDescription);

            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.None, Width = 90 };
            var btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Width = 90 };
            btnOK.Click += BtnOK_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            layout.Controls.Add(buttons, 0, 4);
            layout.SetColumnSpan(buttons, 2);

            Controls.Add(layout);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            tbName.Text = scheduler.Name;
            tbDescription.Text = scheduler.Description;
            dtpStart.Value = scheduler.StartDate < dtpStart.MinDate ? DateTime.Now : scheduler.StartDate;
            dtpEnd.Value = scheduler.EndDate < dtpEnd.MinDate ? dtpStart.Value.AddHours(1) : scheduler.EndDate;
        }

        private static void AddRow(TableLayoutPanel layout, int row, string caption, Control control)
        {
            layout.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, row);
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(control, 1, row);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                tbName.Focus();
                return;
            }

            scheduler.Name = tbName.Text;
            scheduler.Description = tbDescription.Text;
            scheduler.StartDate = dtpStart.Value;
            scheduler.EndDate = dtpEnd.Value;

            if (!(scheduler.ID == 0 ? scheduler.AddTask() : scheduler.UpdateTask()))
                return;

            DialogResult = DialogResult.OK;
        }
    }
}
