using System;
using System.Drawing;
using System.Windows.Forms;
using Console.RepairScript;

namespace Console
{
    /// <summary>
    /// Runs the repair script that a menu item of the service tab names by its Tag, after a backup of the
    /// database when the ribbon's backup toggle is on.
    /// </summary>
    public class fRepairDatabase : Form
    {
        private readonly string repair;
        private readonly Label lblParameter = new Label { AutoSize = true };
        private readonly TextBox tbParameter = new TextBox { Width = 200 };
        private readonly TextBox tbGroups = new TextBox { Width = 200 };
        private readonly Button btnRun = new Button { Text = "Выполнить", AutoSize = true };
        private readonly Label lblResult = new Label { AutoSize = true };
        private readonly Label lblCounter = new Label { AutoSize = true };
        private readonly TextBox tbScripts = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public fRepairDatabase(string repair)
        {
            this.repair = repair;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(lblParameter);
            panel.Controls.Add(tbParameter);
            panel.Controls.Add(new Label { AutoSize = true, Text = "Группы товаров (ID через запятую, пусто - все)" });
            panel.Controls.Add(tbGroups);
            panel.Controls.Add(btnRun);
            panel.Controls.Add(lblResult);
            panel.Controls.Add(lblCounter);
            Controls.Add(tbScripts);
            Controls.Add(panel);
            ClientSize = new Size(600, 400);
            btnRun.Click += (s, e) => Run();

            switch (repair)
            {
                case "cmsGoodStatus":
                    lblParameter.Text = "Статус: 1 - неактивный, 2 - активный, 3 - удаленный, 4 - удаленный с нулевым остатком";
                    break;
                case "cmsGoodVatGroup":
                    lblParameter.Text = "ID группы НДС";
                    break;
                case "cmsGoodMeasure":
                    lblParameter.Text = "Единица измерения (начните с + для второй единицы)";
                    break;
                case "cmsDateOperations":
                    lblParameter.Text = "1 - дата по времени ввода, 2 - время ввода по дате";
                    break;
                case "cmsGoodNoOperation":
                    lblParameter.Visible = tbParameter.Visible = false;
                    break;
                case "cmsGoodNoGroup":
                case "cmsDoubleRecipes":
                case "cmsRecipesNoIngredients":
                case "cmsGoodOtherFix":
                case "cmsDoubleVatGroup":
                    lblParameter.Visible = tbParameter.Visible = tbGroups.Visible = false;
                    break;
                default:
                    lblParameter.Text = "Для этого исправления нет скрипта";
                    tbParameter.Visible = tbGroups.Visible = btnRun.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Backs up the database when the backup toggle is on, then runs the repair chosen by the menu Tag.
        /// </summary>
        public void Run()
        {
            if (fConsole_v2.isBackUp)
            {
                lblResult.Text = "Резервное копирование";
                new ExecuteQuery().QueryNoResult(new TextQuery().TxtBackupDB());
            }

            NomenclatureOtrheRepair goods = new NomenclatureOtrheRepair();
            Subscribe(goods);
            string groups = tbGroups.Text;
            switch (repair)
            {
                case "cmsGoodNoGroup":
                    goods.UpdateGoodWithoutGroup();
                    break;
                case "cmsGoodNoOperation":
                    goods.DeleteGoodWithoutOperations(groups);
                    break;
                case "cmsGoodStatus":
                    goods.UpdateGoodStatus(Convert.ToInt32(tbParameter.Text), groups);
                    break;
                case "cmsGoodVatGroup":
                    goods.UpdateTaxGroup(Convert.ToInt32(tbParameter.Text), groups);
                    break;
                case "cmsGoodMeasure":
                    bool isMeasureAdv = tbParameter.Text.StartsWith("+");
                    goods.UpdateMeasure(tbParameter.Text.TrimStart('+'), isMeasureAdv, groups);
                    break;
                case "cmsDoubleRecipes":
                    goods.DeleteDuplicateRecipes();
                    break;
                case "cmsRecipesNoIngredients":
                    goods.UpdateRecipesWithoutIngredients();
                    break;
                case "cmsGoodOtherFix":
                    goods.UpdateEmptyName();
                    goods.UpdateEmptyMeasure();
                    goods.UpdateSymbolsName();
                    goods.UpdateSymbolsCode();
                    goods.UpdateRatio();
                    break;
                case "cmsDoubleVatGroup":
                    goods.DeleteDuplicateVAT();
                    break;
                case "cmsDateOperations":
                    OperationDate operationDate = new OperationDate();
                    Subscribe(operationDate);
                    operationDate.UpdateDate(Convert.ToInt32(tbParameter.Text));
                    break;
            }
        }

        private void Subscribe(Events events)
        {
            events.TextResult += text => lblResult.Text = text;
            events.TextScripts += text => tbScripts.AppendText(text + Environment.NewLine);
            events.TextCounter += text => lblCounter.Text = text;
        }
    }
}
