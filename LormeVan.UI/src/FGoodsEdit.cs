using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.UI
{
    /// <summary>
    /// Карточка товара: код, наименование, штрихкод, цены, единица измерения, подтип и тип. OK записывает товар в базу:
    /// Good_v2 из справочника (TypeChange 1/3 - AddGood, 2 - UpdateGood),
    /// Good_v3 (новая запись - Add, иначе Update).
    /// </summary>
    public class FGoodsEdit : Form
    {
        private readonly Good_v2 goodV2;
        private readonly Good_v3 goodV3;
        private readonly TableLayoutPanel tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
        /// <summary>
        /// Тип изменения (1 - создание, 2 - редакция, 3 - копирование)
        /// </summary>
        public int TypeChange = 0;

        public FGoodsEdit(Good_v2 good, BindingSource bsGoodsBarcodes, DataSet dsGlobalData) : this((object)good)
        {
            goodV2 = good;
        }

        public FGoodsEdit(Good_v3 good, TypesChanges typeChange) : this((object)good)
        {
            goodV3 = good;
            TypeChange = (int)typeChange;
        }

        /// <summary>Из отчёта: mode GoodFRMode.View открывает карточку только для просмотра</summary>
        public FGoodsEdit(Good_v3 good, TypesChanges typeChange, int page, int mode) : this(good, typeChange)
        {
            tlpMain.Enabled = mode != (int)GoodFRMode.View;
        }

        private FGoodsEdit(object good)
        {
            Text = "Товар";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 300);

            foreach (var (caption, property, isPrice) in new[] { ("Код", "Code", false), ("Наименование", "DisplayName", false),
                ("Наименование для печати", "PrintName", false), ("Штрихкод", "Barcode", false), ("Цена прихода", "PriceIn", true), ("Цена продажи", "PriceOut", true) })
            {
                Control control = isPrice ? new NumericUpDown { DecimalPlaces = 2, Maximum = 1000000000 } : (Control)new TextBox();
                control.Dock = DockStyle.Fill;
                control.DataBindings.Add(isPrice ? "Value" : "Text", good, property, false, DataSourceUpdateMode.OnPropertyChanged);
                tlpMain.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
                tlpMain.Controls.Add(control);
            }

            // Единица измерения (ShortName из [GoodsMeasure], можно ввести свою), подтип товара (свойство GoodType) и тип товара (TypeID)
            foreach (var (caption, property, items) in new[] {
                ("Единица измерения", "MeasureMain", null),
                ("Подтип товара", good is Good_v2 ? "GoodProperty.GoodType" : "Property.GoodType", Enum.GetValues(typeof(EGoodSubType)).Cast<EGoodSubType>()
                    .Select(t => new { Value = (object)((int)t).ToString(), Name = Lang.ResourceManager.GetString(t.ToString()) ?? t.ToString() }).ToList()),
                ("Тип товара", "TypeID", Enum.GetValues(typeof(EGoodType)).Cast<EGoodType>()
                    .Select(t => new { Value = (object)(int)t, Name = Lang.ResourceManager.GetString(t.ToString()) ?? t.ToString() }).ToList()) })
            {
                ComboBox control = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = items == null ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                if (items == null)
                    control.Items.AddRange(new Good_v2().Measures?.AsEnumerable().Select(r => (object)r["ShortName"].ToString()).ToArray() ?? new object[0]);
                else
                {
                    // The list is filled (and its first item selected) before the binding is added, so that selection is not
                    // written into the good: the binding then shows the good's own value.
                    control.BindingContext = new BindingContext();
                    control.DisplayMember = "Name";
                    control.ValueMember = "Value";
                    control.DataSource = items;
                }
                control.DataBindings.Add(items == null ? "Text" : "SelectedValue", good, property, false, DataSourceUpdateMode.OnPropertyChanged);
                tlpMain.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
                tlpMain.Controls.Add(control);
            }

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(tlpMain);
            Controls.Add(flpButtons);

            Load += (s, e) =>
            {
                if (goodV2 != null && TypeChange != 2 && string.IsNullOrWhiteSpace(goodV2.Code)) goodV2.Code = goodV2.GetMaxCode();
                foreach (Control control in tlpMain.Controls)
                {
                    foreach (Binding binding in control.DataBindings) binding.ReadValue();
                }
            };
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(goodV2 != null ? goodV2.DisplayName : goodV3.DisplayName))
            {
                AppLogs.MessageLog("Наименование товара не указано!", ELogStatus.Warning, true);
                return;
            }
            bool isSaved;
            if (goodV2 != null)
            {
                isSaved = (TypeChange == 2 ? goodV2.UpdateGood(true) : goodV2.AddGood(true)) != null;
            }
            else
            {
                isSaved = goodV3.ID > 0 ? goodV3.Update() : goodV3.Add();
            }
            if (!isSaved)
            {
                AppLogs.MessageLog("Сохранение товара завершилось не успешно. Возможна проблема с доступом к базе данных.", ELogStatus.Warning, true);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
