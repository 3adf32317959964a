using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Запрет продажи алкоголя по датам: в эти дни касса не продаёт алкогольную продукцию
    /// (MethodsOperations.CheckAlcoholSaleDates); даты хранит AlcoholSaleBan
    /// </summary>
    public class FAlcoholSaleBan : FModuleWindow
    {
        private readonly ListBox lbDates = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true, FormatString = "dd.MM.yyyy", Name = "lbDates" };
        private readonly DateTimePicker dtpDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Name = "dtpDate" };

        public FAlcoholSaleBan() : base("Запрет продажи алкоголя")
        {
            AlcoholSaleBan.Load(readFromDB: true).ForEach(d => lbDates.Items.Add(d));

            var tsMain = new ToolStrip();
            tsMain.Items.Add(new ToolStripControlHost(dtpDate));
            tsMain.Items.Add("Добавить", null, (s, e) => { if (!lbDates.Items.Contains(dtpDate.Value.Date)) lbDates.Items.Add(dtpDate.Value.Date); });
            tsMain.Items.Add("Удалить", null, (s, e) => { if (lbDates.SelectedItem != null) lbDates.Items.Remove(lbDates.SelectedItem); });
            tsMain.Items.Add("Сохранить", null, (s, e) => AlcoholSaleBan.Save(lbDates.Items.Cast<DateTime>()));
            Controls.Add(lbDates);
            Controls.Add(tsMain);
        }
    }
}
